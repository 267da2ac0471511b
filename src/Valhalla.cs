/*
 * Runs a shop where four gods each sell one stat boost for Glory taken from the shared
 * PlayerStats. Start rolls each god's offer once from that god's odds table. updateUI then prices
 * every offer, fills the speech bubbles and enables only the buttons the player can afford. Each
 * purchase calls updateUI again, so the same offer stays on sale at a higher price. Continuing
 * fades out and loads LeaveScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Valhalla : MonoBehaviour {
    /// <summary>
    /// Each table is indexed by offer 0 to 3, matching the offerTexts order and GetStat's indexes.
    /// </summary>
    private static string[] offerTexts = new[] { "Strength", "Endurance", "Intelligence", "Willpower" };
    private static int[] odinPrices = new[] { 15, 10, 20, 25 };
    private static int[] thorPrices = new[] { 10, 20, 25, 15 };
    private static int[] freyaPrices = new[] { 20, 25, 15, 10 };
    private static int[] lokiPrices = new[] { 20, 20, 10, 20 };
    /// <summary>
    /// Each god's odds add up to 1.0, so every one favours a single stat at 0.4.
    /// </summary>
    private static double[] odinOdds = new[] { 0.2, 0.4, 0.2, 0.2 };
    private static double[] thorOdds = new[] { 0.4, 0.2, 0.2, 0.2 };
    private static double[] freyaOdds = new[] { 0.2, 0.2, 0.2, 0.4 };
    private static double[] lokiOdds = new[] { 0.2, 0.2, 0.4, 0.2 };

    public FadeInFadeOut Fade;

    public Text AvailableText;

    public GameObject OdinBubble;
    public GameObject ThorBubble;
    public GameObject FreyaBubble;
    public GameObject LokiBubble;

    private int odinOffer;
    private int thorOffer;
    private int freyaOffer;
    private int lokiOffer;

    /// <summary>
    /// Prices cached by updateUI so the button handlers charge exactly what the bubbles show.
    /// </summary>
    private int odinPrice;
    private int thorPrice;
    private int freyaPrice;
    private int lokiPrice;

    private void Start() {
        odinOffer = selectOffer(odinOdds);
        thorOffer = selectOffer(thorOdds);
        freyaOffer = selectOffer(freyaOdds);
        lokiOffer = selectOffer(lokiOdds);
        updateUI();
        Fade.FadeIn(3);
    }

    private void Update() {
    }

    /// <summary>
    /// Does not check Glory itself; the button interactable flags set in updateUI keep Glory from
    /// going negative.
    /// </summary>
    private void acceptOffer(int offer, int cost) {
        var player = PlayerStats.Instance;
        player.Glory -= cost;
        switch (offer) {
            case 0:
                player.Strength++;
                break;
            case 1:
                player.Endurance++;
                break;

            case 2:
                player.Intelligence++;
                break;
            case 3:
                player.Willpower++;
                break;
        }
        updateUI();
    }

    void updateUI() {
        var player = PlayerStats.Instance;
        // Price is the base price times the current stat plus one, cut by 10% for a friendly god
        // and truncated. For Odin offering Endurance (base 10) at Endurance 2: 10 × 3 = 30, or 27
        // when friendly.
        odinPrice = (int)(odinPrices[odinOffer] * (player.GetStat(odinOffer) + 1) * (player.OdinFriendly ? 0.9 : 1));
        thorPrice = (int)(thorPrices[thorOffer] * (player.GetStat(thorOffer) + 1) * (player.ThorFriendly ? 0.9 : 1));
        freyaPrice = (int)(freyaPrices[freyaOffer] * (player.GetStat(freyaOffer) + 1) * (player.FreyaFriendly ? 0.9 : 1));
        lokiPrice = (int)(lokiPrices[lokiOffer] * (player.GetStat(lokiOffer) + 1) * (player.LokiFriendly ? 0.9 : 1));

        updateBubble(odinOffer, odinPrice, player.OdinFriendly, OdinBubble);
        updateBubble(thorOffer, thorPrice, player.ThorFriendly, ThorBubble);
        updateBubble(freyaOffer, freyaPrice, player.FreyaFriendly, FreyaBubble);
        updateBubble(lokiOffer, lokiPrice, player.LokiFriendly, LokiBubble);

        AvailableText.text = string.Format("Available Glory: {0:d}", player.Glory);
        // Each bubble needs a child named Button; the price check uses the prices just computed
        // above.
        OdinBubble.transform.Find("Button").GetComponent<Button>().interactable = player.Glory >= odinPrice;
        ThorBubble.transform.Find("Button").GetComponent<Button>().interactable = player.Glory >= thorPrice;
        FreyaBubble.transform.Find("Button").GetComponent<Button>().interactable = player.Glory >= freyaPrice;
        LokiBubble.transform.Find("Button").GetComponent<Button>().interactable = player.Glory >= lokiPrice;
    }

    /// <summary>
    /// Expects the bubble to have children named Offer, Price and Sale; the Sale marker shows only
    /// for a friendly god.
    /// </summary>
    void updateBubble(int offer, int cost, bool appeased, GameObject bubble) {
        bubble.transform.Find("Offer").GetComponent<Text>().text = string.Format("+1 {0}", offerTexts[offer]);
        bubble.transform.Find("Price").GetComponent<Text>().text = string.Format("{0:d} Glory", cost);
        bubble.transform.Find("Sale").gameObject.SetActive(appeased);
    }

    /// <summary>
    /// Picks an index by walking the cumulative odds until the sum passes a uniform roll. With
    /// odinOdds and a roll of 0.5, the sums are 0.2 and then 0.6, so it returns 1 (Endurance). If
    /// the sums never pass the roll, for example on a roll of 1.0, it falls back to 0.
    /// </summary>
    int selectOffer(double[] dist) {
        double choice = Random.value;
        double sum = 0;
        for (int i = 0; i < dist.Length; i++) {
            sum += dist[i];
            if (sum > choice) {
                return i;
            }
        }
        return 0;
    }

    public void OdinButton() {
        acceptOffer(odinOffer, odinPrice);
    }
    public void ThorButton() {
        acceptOffer(thorOffer, thorPrice);
    }
    public void LokiButton() {
        acceptOffer(lokiOffer, lokiPrice);
    }
    public void FreyaButton() {
        acceptOffer(freyaOffer, freyaPrice);
    }

    public void ContinueButton() {
        StartCoroutine(Continue());
    }

    /// <summary>
    /// Waits the same three seconds the fade-out takes, so the scene changes only after the screen
    /// is dark.
    /// </summary>
    IEnumerator Continue() {
        Fade.FadeOut(3);
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("LeaveScene");
    }

}
