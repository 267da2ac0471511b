/*
 * Focuses the name field on load; a non-empty entered name goes to PlayerStats, then LeaveScene
 * loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleScreen : MonoBehaviour {

    public InputField field;

    void Start() {
        field.ActivateInputField();
    }

    public void NameEntered(string name) {
        if (name == string.Empty) {
            return;
        }
        PlayerStats.Instance.PlayerName = name;
        SceneManager.LoadScene("LeaveScene");
    }
}
