/*
 * Runs the game scripts through the example's Scenes helpers and checks the active scene, the
 * player's stats and the Valhalla shop's texts and buttons. Every test begins with load, so scene
 * checks start from LoadingScene and a newly started player. assertBubble recomputes the expected
 * price from whichever stat a bubble offers.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, as the engine's state is static.
public class GameTests {
    static string scene => SceneManager.GetActiveScene().name;

    static PlayerStats load() {
        SceneManager.LoadScene("LoadingScene");
        return Scenes.MakePlayer();
    }

    [Fact]
    public void StartUpOpensTheTitleWhichKeepsAName() {
        var player = load();
        Assert.Same(player, PlayerStats.Instance);
        var title = Scenes.MakeTitle();
        Assert.True(title.field.isFocused);
        title.NameEntered("");
        Assert.Equal(("", "TitleScene"), (player.PlayerName, scene));
        title.NameEntered("Bjorn");
        Assert.Equal(("Bjorn", "LeaveScene"), (player.PlayerName, scene));
        // Starting a second player leaves the scene as it was.
        Scenes.MakePlayer();
        Assert.Equal("LeaveScene", scene);
    }

    [Fact]
    public void AdventureResetsThePlayerAndPicksACountry() {
        var player = load();
        // Every counter is set to 5 so that the reset to 0 is visible.
        player.TrollsBeaten = player.OrcHordesWithstood = player.MonstersOutsmarted = player.MaidensResisted = player.Glory = player.NumberOfChallenges = player.Difficulty = 5;
        player.DiedDishonorably = player.OdinFriendly = player.ThorFriendly = player.FreyaFriendly = player.LokiFriendly = true;
        player.StartAdventure();
        Assert.Equal(0, player.TrollsBeaten + player.OrcHordesWithstood + player.MonstersOutsmarted + player.MaidensResisted + player.Glory + player.NumberOfChallenges);
        Assert.False(player.DiedDishonorably || player.OdinFriendly || player.ThorFriendly || player.FreyaFriendly || player.LokiFriendly);
        Assert.Equal((2, "AdventuringScene"), (player.Difficulty, scene));
        player.StartAdventure();
        player.StartAdventure();
        Assert.Equal(1, player.Difficulty);
    }

    // prices: the god's base price of each stat, in ChallengeType's order.
    static int assertBubble(GameObject bubble, bool friendly, params int[] prices) {
        var player = PlayerStats.Instance;
        // Drops the first three characters of the offer text and parses the rest as a
        // ChallengeType name; the enum's number indexes prices and is the stat passed to GetStat.
        var offer = (int)Enum.Parse<ChallengeType>(Scenes.TextOf(bubble, "Offer")[3..]);
        // Price is the base times (stat + 1), times 0.9 for a friendly god, truncated to an int: a
        // friendly Odin offering stat 1 at level 0 gives 10 × 1 × 0.9 = 9.
        var price = (int)(prices[offer] * (player.GetStat(offer) + 1) * (friendly ? 0.9 : 1));
        Assert.Equal($"{price} Glory", Scenes.TextOf(bubble, "Price"));
        Assert.Equal(friendly, bubble.transform.Find("Sale").gameObject.activeSelf);
        // The button is enabled exactly when the player's glory covers the price.
        Assert.Equal(player.Glory >= price, Scenes.ButtonOf(bubble).interactable);
        return price;
    }

    [Fact]
    public void ValhallaSellsStatsForGloryBetweenFades() {
        var player = load();
        player.Glory = 25;
        player.OdinFriendly = true;
        var valhalla = Scenes.MakeValhalla();
        var overlay = valhalla.Fade.Overlay;
        Assert.Equal("Available Glory: 25", valhalla.AvailableText.text);
        assertBubble(valhalla.OdinBubble, true, 15, 10, 20, 25);
        var price = assertBubble(valhalla.ThorBubble, false, 10, 20, 25, 15);
        valhalla.ThorButton();
        // A purchase spends its price and raises one stat from 0 to 1.
        Assert.Equal((25 - price, 1), (player.Glory, player.Strength + player.Endurance + player.Intelligence + player.Willpower));
        Assert.True(assertBubble(valhalla.ThorBubble, false, 10, 20, 25, 15) > price);
        // After 1.5 seconds the overlay is at 0.5, and the 5-second frame clamps alpha at 0 rather
        // than letting it go below.
        Scenes.Frame(valhalla, 1.5f);
        Assert.Equal(0.5f, overlay.alpha);
        Scenes.Frame(valhalla, 5);
        Assert.Equal(0f, overlay.alpha);
        // After Continue, a long frame brings the overlay back to full alpha, clamped at 1, and
        // the active scene becomes LeaveScene.
        valhalla.ContinueButton();
        Scenes.Frame(valhalla, 5);
        Assert.Equal((1f, "LeaveScene"), (overlay.alpha, scene));
    }
}
