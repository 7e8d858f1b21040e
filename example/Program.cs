using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game. It loads the first scene, then runs the commands
/// read from standard input, one a line, and prints what each changes.
/// </summary>
public static class Program {

    // The triggers the player is inside of.
    private static readonly List<GameObject> _inside = new List<GameObject>();

    public static void Main() {
        Scenes.Register();
        Run("load Video");
        string line;
        while ((line = Console.ReadLine()) != null) {
            Run(line);
        }
    }

    public static void Run(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return;
        }
        var before = State();
        try {
            Execute(words);
        } catch (Exception e) {
            Console.WriteLine(e.Message);
        }
        var after = State();
        if (after[0] == before[0]) {
            before.Except(after).ToList().ForEach(it => Console.WriteLine("- " + it));
        }
        after.Except(before).ToList().ForEach(it => Console.WriteLine("+ " + it));
    }

    private static void Execute(string[] words) {
        switch (words[0]) {
            case "load":
                _inside.Clear();
                SceneHelper.ChangeScene(words[1]);
                Step();
                break;
            case "frames":
                for (var i = int.Parse(words[1]); i > 0; i--) {
                    Step();
                }
                break;
            case "click":
                var button = Find(words[1]).SelectMany(it => it.GetComponentsInChildren<Button>()).ElementAt(words.Length > 2 ? int.Parse(words[2]) - 1 : 0);
                if (!button.enabled) {
                    throw new InvalidOperationException("the button is disabled");
                }
                button.onClick.Invoke();
                Step();
                break;
            case "move":
                var movement = new Vector2(Number(words[1]), Number(words[2]));
                for (var i = 0; i < int.Parse(words[3]); i++) {
                    Player().GetComponent<PlayerObject>().HandlePlayerMovement(movement, i);
                    Step();
                }
                break;
            case "touch":
                var trigger = Find(words[1]).First();
                _inside.Add(trigger);
                Contact(trigger, "OnTriggerEnter2D");
                Step();
                break;
            case "leave":
                _inside.RemoveAll(it => it.name == words[1]);
                Contact(Find(words[1]).First(), "OnTriggerExit2D");
                Step();
                break;
            case "hit":
                var collision = new Collision2D { gameObject = Find(words[1]).First(), relativeVelocity = new Vector2(Number(words[2]), Number(words[3])) };
                Player().SendMessage("OnCollisionEnter2D", collision);
                Step();
                break;
            case "wait":
                Thread.Sleep(TimeSpan.FromSeconds(Number(words[1])));
                break;
            case "show":
                State().ForEach(Console.WriteLine);
                break;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
    }

    /// <summary>
    /// One frame, then OnTriggerStay2D for each trigger the player is still inside of.
    /// </summary>
    private static void Step() {
        Engine.Frame();
        _inside.RemoveAll(it => it == null);
        _inside.ToList().ForEach(it => Contact(it, "OnTriggerStay2D"));
    }

    /// <summary>
    /// The message goes to the player with the trigger's collider, then to the trigger with the
    /// player's.
    /// </summary>
    private static void Contact(GameObject trigger, string message) {
        var player = Player();
        player.SendMessage(message, trigger.GetComponent<Collider2D>());
        trigger.SendMessage(message, player.GetComponent<Collider2D>());
    }

    private static GameObject Player() {
        var player = UnityEngine.Object.FindObjectOfType<PlayerObject>();
        return player == null ? throw new InvalidOperationException("no player in this scene") : player.gameObject;
    }

    private static List<GameObject> Find(string name) {
        var found = Engine.Objects.Where(it => it.name == name).ToList();
        return found.Count > 0 ? found : throw new ArgumentException("no object named " + name);
    }

    private static float Number(string word) {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The scene, then a line for each live object with what it shows.
    /// </summary>
    private static List<string> State() {
        var lines = new List<string> { "scene " + Engine.Scene + ", " + Screen.orientation };
        foreach (var gameObject in Engine.Objects) {
            var parts = new List<string> { gameObject.tag == "Untagged" ? gameObject.name : gameObject.name + " [" + gameObject.tag + "]" };
            Describe<Text>(parts, gameObject, it => it.enabled ? "text \"" + it.text?.Replace("\n", " | ") + "\"" : "text hidden");
            Describe<Image>(parts, gameObject, it => it.enabled ? "image " + it.sprite?.name : "image hidden");
            Describe<Button>(parts, gameObject, it => it.enabled ? "button" : "button disabled");
            Describe<SpriteRenderer>(parts, gameObject, it => "sprite " + it.sprite?.name);
            Describe<ParticleSystem>(parts, gameObject, it => it.enableEmission ? "emitting" : "not emitting");
            Describe<Animator>(parts, gameObject, it => (it.enabled ? "animating " : "animator off ") + string.Join(" ", it.Parameters.Select(p => p.Key + "=" + p.Value)));
            Describe<PlayerObject>(parts, gameObject, it => string.Format(CultureInfo.InvariantCulture, "health {0:0.##}, fuel {1:0.##}, at {2}, facing {3}",
                PlayerObject.HealthLevel?.Health, FuelLevel.Amount, it.transform.position, PlayerObject.FacingDirection));
            lines.Add(string.Join(", ", parts));
        }
        return lines;
    }

    private static void Describe<T>(List<string> parts, GameObject gameObject, Func<T, string> describe) {
        var component = gameObject.GetComponent<T>();
        if (component != null) {
            parts.Add(describe(component));
        }
    }
}
