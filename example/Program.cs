// The start: loads the menu, then reads input lines from standard input and runs frames, until the
// input ends or the game quits. The commands are listed in README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs one command per script line against the live objects. Between commands no frames pass, so
/// only wait advances the game, at 0.02 s per frame.
/// </summary>
static class Program
{
    /// <summary>
    /// Set through Application.quitting and read both between lines and inside each wait, so a quit
    /// during a long wait stops it at once.
    /// </summary>
    static bool quit;

    static void Main()
    {
        Application.quitting += () => quit = true;
        Scenes.Load(Scenes.Menu);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Everything after a '#' is a comment, so "wait 1.5 # let aliens spawn" becomes "wait
            // 1.5"; blank and comment-only lines are skipped and not echoed.
            line = line.Split('#')[0].Trim();
            if (line == "") continue;
            Console.WriteLine("> " + line);
            try
            {
                // At most three words, so the last keeps its spaces: "type deployinput 12 aliens"
                // sets the text "12 aliens".
                Run(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Click calls through reflection, which wraps the game's exception; unwrapping
                // prints the real one. Any failing command, such as a missing argument, only
                // prints and the loop goes on.
                if (e is TargetInvocationException) e = e.InnerException;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Invariant culture makes "0.5" parse under any locale; "wait 1" runs 50 frames.
                Scenes.Wait(float.Parse(words[1], CultureInfo.InvariantCulture), () => quit);
                break;
            case "key":
                // KeyCode here defines only Escape, so any other name throws and is printed.
                EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "axis":
                EngineHost.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "click":
                Scenes.Click(words[1], words[2]);
                break;
            case "type":
                // A missing third word types an empty string, clearing the text.
                Scenes.Type(words[1], words.Length > 2 ? words[2] : "");
                break;
            case "touch":
            case "leave":
                Scenes.Touch(words[1], words[0] == "touch");
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>The screen, as far as the scripts show it.</summary>
    static void Show()
    {
        Console.WriteLine("  scene " + SceneManager.GetActiveScene().buildIndex);
        GameObject ship = GameObject.FindWithTag("Player");
        if (ship != null)
            Console.WriteLine("  ship at " + ship.transform.position + ", rotation " + ship.transform.rotation.eulerAngles);
        foreach (Text text in Object.FindObjectsOfType<Text>())
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
        // Null in the menu scenes, which have no BarScript; the bar then shows "-".
        Image bar = Object.FindObjectOfType<BarScript>()?.bar;
        Console.WriteLine("  bar " + (bar == null ? "-" : bar.fillAmount.ToString("F2", CultureInfo.InvariantCulture))
            + ", cargo " + aliens.nbaliens + ", score " + score.scorecount
            + ", position in game " + playerMovement.positionInGame + ", paused " + PauseMenu.GameIsPaused);
        // Collider objects named with "(Clone)" were spawned by Instantiate; they are counted per
        // name, as "Alien 2, Asteroid 3".
        var spawned = Object.FindObjectsOfType<Collider>().Select(c => c.gameObject.name).Where(n => n.EndsWith("(Clone)"))
            .GroupBy(n => n).Select(g => g.Key.Replace("(Clone)", "") + " " + g.Count());
        Console.WriteLine("  spawned: " + string.Join(", ", spawned));
        Console.WriteLine("  photon: " + (PhotonNetwork.IsConnected ? "connected" : "disconnected")
            + (PhotonNetwork.InRoom ? ", room " + PhotonNetwork.CurrentRoom.Name + " (" + PhotonNetwork.CurrentRoom.PlayerCount + " of " + PhotonNetwork.CurrentRoom.MaxPlayers + ")" : ""));
    }
}
