// The start: plays the engine's part, with the player's input read from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.LoadScene("LoadingScene");
var player = Scenes.MakePlayer();
var title = Scenes.MakeTitle();
// Stays null until a valhalla command builds the scene, which the god, continue and wait commands
// and the detail lines below rely on.
Valhalla valhalla = null;
// Starts from an empty line, so the first pass runs no command and prints the start-up state; the
// loop ends when ReadLine returns null at end of input.
for (var line = ""; line != null; line = Console.ReadLine()) {
    // RemoveEmptyEntries drops repeated spaces, so "name  Bjorn   Ulf" gives the words name, Bjorn
    // and Ulf, and the name is rejoined as "Bjorn Ulf".
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Each arm only yields an Action, and the single call below runs it; an empty line makes
    // FirstOrDefault return null, which, like any unknown word, falls to the discard arm.
    Action command = words.FirstOrDefault() switch {
        "name" => () => title.NameEntered(string.Join(" ", words.Skip(1))),
        "adventure" => () => player.StartAdventure(),
        "valhalla" => () => {
            // The glory must be the second word, and the friendly gods may follow in any order:
            // "valhalla 25 odin loki" sets glory 25, makes Odin and Loki friendly and makes Thor
            // and Freya not.
            player.Glory = int.Parse(words[1]);
            player.OdinFriendly = words.Contains("odin");
            player.ThorFriendly = words.Contains("thor");
            player.FreyaFriendly = words.Contains("freya");
            player.LokiFriendly = words.Contains("loki");
            // The scene is built after the flags are set so that its start-up sees them; a later
            // valhalla command builds a new scene in place of this one.
            valhalla = Scenes.MakeValhalla();
        },
        "odin" => () => Scenes.Click(valhalla.OdinBubble, valhalla.OdinButton),
        "thor" => () => Scenes.Click(valhalla.ThorBubble, valhalla.ThorButton),
        "freya" => () => Scenes.Click(valhalla.FreyaBubble, valhalla.FreyaButton),
        "loki" => () => Scenes.Click(valhalla.LokiBubble, valhalla.LokiButton),
        "continue" => () => valhalla.ContinueButton(),
        "wait" => () => Scenes.Frame(valhalla, float.Parse(words[1])),
        _ => () => { }
    };
    command();
    Console.WriteLine($"{SceneManager.GetActiveScene().name}: {player.PlayerName}, strength {player.Strength}, endurance {player.Endurance}, intelligence {player.Intelligence}, willpower {player.Willpower}, glory {player.Glory}, difficulty {player.Difficulty}, {player.CurrentChallenge}");
    if (valhalla != null) {
        // The 0.## format prints at most two decimals, so 1 prints as 1 and 0.5 as 0.5.
        Console.WriteLine($"  {valhalla.AvailableText.text}, fade {valhalla.Fade.Overlay.alpha:0.##}");
        foreach (var bubble in new[] { valhalla.OdinBubble, valhalla.ThorBubble, valhalla.FreyaBubble, valhalla.LokiBubble }) {
            // Each bubble's parts are found by child name, so these names must match the ones that
            // bubble below creates.
            Console.WriteLine($"  {bubble.name}: {Scenes.TextOf(bubble, "Offer")}, {Scenes.TextOf(bubble, "Price")}, sale {bubble.transform.Find("Sale").gameObject.activeSelf}, enabled {Scenes.ButtonOf(bubble).interactable}");
        }
    }
}

// Each scene's objects, made and started as the engine would.
public static class Scenes {
    public static PlayerStats MakePlayer() {
        return start(new GameObject("PlayerStats").AddComponent<PlayerStats>());
    }

    public static TitleScreen MakeTitle() {
        var title = new GameObject("TitleScreen").AddComponent<TitleScreen>();
        // The input field is attached before start so the title's start-up can use it; the tests
        // expect it to be focused afterwards.
        title.field = title.gameObject.AddComponent<InputField>();
        return start(title);
    }

    public static Valhalla MakeValhalla() {
        // The scene becomes active before its objects start; every part goes on the one Valhalla
        // object before start, so Awake and Start find them and Frame reaches the fader as well.
        SceneManager.LoadScene("ValhallaScene");
        var valhalla = new GameObject("Valhalla").AddComponent<Valhalla>();
        valhalla.Fade = valhalla.gameObject.AddComponent<FadeInFadeOut>();
        valhalla.Fade.Overlay = valhalla.gameObject.AddComponent<CanvasGroup>();
        valhalla.AvailableText = valhalla.gameObject.AddComponent<Text>();
        valhalla.OdinBubble = bubble(valhalla, "OdinBubble");
        valhalla.ThorBubble = bubble(valhalla, "ThorBubble");
        valhalla.FreyaBubble = bubble(valhalla, "FreyaBubble");
        valhalla.LokiBubble = bubble(valhalla, "LokiBubble");
        return start(valhalla);
    }

    public static void Frame(Component scene, float seconds) {
        Time.deltaTime = seconds;
        // SendMessage reaches every component on the object, so Valhalla and its FadeInFadeOut
        // both update with the same deltaTime.
        scene.gameObject.SendMessage("Update");
    }

    // As in Unity, a click on a disabled button does nothing.
    public static void Click(GameObject bubble, Action onClick) {
        if (ButtonOf(bubble).interactable) {
            onClick();
        }
    }

    public static Button ButtonOf(GameObject bubble) => bubble.transform.Find("Button").GetComponent<Button>();
    public static string TextOf(GameObject bubble, string name) => bubble.transform.Find(name).GetComponent<Text>().text;

    static T start<T>(T script) where T : Component {
        script.gameObject.SendMessage("Awake");
        script.gameObject.SendMessage("Start");
        return script;
    }

    static GameObject bubble(Component parent, string name) {
        var bubble = child(parent, name);
        child(bubble.transform, "Button").AddComponent<Button>();
        child(bubble.transform, "Offer").AddComponent<Text>();
        child(bubble.transform, "Price").AddComponent<Text>();
        // Sale gets no component, because only its active flag is read.
        child(bubble.transform, "Sale");
        return bubble;
    }

    static GameObject child(Component parent, string name) {
        var gameObject = new GameObject(name);
        // SetParent adds the child to the parent's list, and that list is what lets Transform.Find
        // locate it by name.
        gameObject.transform.SetParent(parent.transform);
        return gameObject;
    }
}
