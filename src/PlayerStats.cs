/*
 * Holds the player's name, stats, Glory and per-run counters in one object that survives scene
 * loads, reached by other scripts through the static Instance. Awake marks it persistent and
 * publishes it. Start sends a game launched in LoadingScene on to TitleScene. StartAdventure
 * clears the run counters through ResetStats, lowers the difficulty, rolls a country and a
 * challenge, and loads AdventuringScene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerStats : MonoBehaviour {
    public string PlayerName = string.Empty;

    public int Strength;
    public int Endurance;
    public int Intelligence;
    public int Willpower;

    public int Glory;

    public int Rounds;
    public int TrollsBeaten;
    public int OrcHordesWithstood;
    public int MonstersOutsmarted;
    public int MaidensResisted;
    public bool DiedDishonorably;

    public int Difficulty = 1;

    public ContinueOption Country;
    public ChallengeType CurrentChallenge;

    public int NumberOfChallenges;

    public bool OdinFriendly;
    public bool ThorFriendly;
    public bool FreyaFriendly;
    public bool LokiFriendly;

    /// <summary>
    /// Points at whichever PlayerStats ran Awake most recently.
    /// </summary>
    public static PlayerStats Instance { get; set; }

    public void Awake() {
        DontDestroyOnLoad(transform.gameObject);
        Instance = this;
    }

    void Start() {
        if (SceneManager.GetActiveScene().name == "LoadingScene") {
            SceneManager.LoadScene("TitleScene");
        }
    }

    /// <summary>
    /// Leaves the four stats, Rounds, Difficulty and PlayerName untouched, so those carry over into
    /// the next adventure.
    /// </summary>
    public void ResetStats() {
        TrollsBeaten = 0;
        OrcHordesWithstood = 0;
        MonstersOutsmarted = 0;
        MaidensResisted = 0;
        Glory = 0;
        DiedDishonorably = false;
        NumberOfChallenges = 0;
        OdinFriendly = false;
        ThorFriendly = false;
        FreyaFriendly = false;
        LokiFriendly = false;
    }

    public void StartAdventure() {
        ResetStats();
        // Halves the difficulty with integer division and keeps it at least 1: 5 becomes 2, 3
        // becomes 1, and 1 stays 1.
        Difficulty = Math.Max(1, Difficulty / 2);
        Country = ContinueOption.GetRandomOption();
        CurrentChallenge = Country.GetRandomChallengeType();
        SceneManager.LoadScene("AdventuringScene");
    }

    /// <summary>
    /// Index 0 to 2 gives Strength, Endurance or Intelligence; any other value, negative ones
    /// included, falls through to Willpower.
    /// </summary>
    public int GetStat(int index) {
        switch (index) {
            case 0:
                return Strength;
            case 1:
                return Endurance;
            case 2:
                return Intelligence;
            default:
                return Willpower;
        }
    }
}
