// Does the engine's part for this game: makes each scene's objects with their scripts, starts them and
// runs one frame for each typed line. There are no scenes or art; only the objects the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Turns each typed line into one frame for the scripts of the current scene. The constructor asks
/// for main and then calls EndFrame so the load finishes and the first status line is printed
/// before any input is read.
/// </summary>
public class Game
{
    readonly TextWriter output;
    /// <summary>
    /// Every object made for the current scene, in creation order, which is also the order the
    /// status line lists them; cleared whenever a new scene is made.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Only objects made through Button are keys here, so clicking any other shown object reports
    /// that no button is shown.
    /// </summary>
    readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
    /// <summary>
    /// Replaced in each MakeScene; EndFrame reads it to print the music as playing or paused.
    /// </summary>
    AudioSource music;
    /// <summary>
    /// Set by EndFrame when a quit was asked for; Main stops reading lines once it is true.
    /// </summary>
    public bool quit;

    public Game(TextWriter output)
    {
        this.output = output;
        SceneManager.LoadScene("main");
        EndFrame();
    }

    GameObject Make(string name)
    {
        GameObject gameObject = new GameObject(name);
        objects.Add(gameObject);
        return gameObject;
    }

    GameObject Button(string name, Action onClick)
    {
        GameObject button = Make(name);
        clicks[button] = onClick;
        return button;
    }

    /// <summary>
    /// Clears the previous scene first. Any name other than main and Levels gets the level layout,
    /// so scene1 to scene24 share it. Music is added in every scene, and Start is sent last so each
    /// script already has its fields set.
    /// </summary>
    void MakeScene(string scene)
    {
        objects.Clear();
        clicks.Clear();
        if (scene == "main")
        {
            mainScript menu = Make("menu").AddComponent<mainScript>();
            // The button shown while the sound is on turns it off, and the other way round.
            menu.btnTurnSoundOn = Button("btnTurnSoundOn", menu.turnSoundOff);
            menu.btnTurnSoundOff = Button("btnTurnSoundOff", menu.turnSoundOn);
            Button("newGame", menu.newGame);
            Button("more", menu.more);
            Button("exit", menu.exit);
        }
        else if (scene == "Levels")
        {
            levelsScript levels = Make("levels").AddComponent<levelsScript>();
            levels.buttons = new GameObject[24];
            for (int i = 0; i < 24; i++)
            {
                // A copy made in each pass, so each lambda keeps its own number; capturing i would
                // give every button the value i has after the loop ends.
                int num = i + 1;
                levels.buttons[i] = Button("level" + num, () => levels.chooseLevel(num));
            }
            levels.txtLevelsCompleted = Make("txtLevelsCompleted");
        }
        else
        {
            destinationScript door = Make("door").AddComponent<destinationScript>();
            door.balls = new[] { Make("ball1"), Make("ball2") };
            foreach (GameObject ball in door.balls)
            {
                // These colliders are what enter and leave lines hand to the door.
                ball.AddComponent<Collider2D>();
            }
            Make("board").AddComponent<movementScript>();
        }
        music = Make("music").AddComponent<AudioSource>();
        music.gameObject.AddComponent<audioScript>().music = music;
        Send("Start");
    }

    void Send(string message)
    {
        // Loops over a copy, so the list can change during a message without breaking the loop.
        foreach (GameObject gameObject in objects.ToArray())
        {
            if (gameObject.activeSelf)
            {
                gameObject.SendMessage(message);
            }
        }
    }

    GameObject Find(string name)
    {
        // Hidden objects count as absent, so a hidden level button can't be clicked; returns null
        // when nothing matches.
        return objects.Find(o => o.name == name && o.activeSelf);
    }

    /// <summary>
    /// Applies at most one input from the line, then sends Update and FixedUpdate to every shown
    /// object, clears the key and ends the frame, even for an empty line.
    /// </summary>
    public void Frame(string line)
    {
        // RemoveEmptyEntries lets repeated spaces separate words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string name = words.Length > 1 ? words[1] : "";
        if (verb == "click" && Find(name) is GameObject button && clicks.ContainsKey(button))
        {
            clicks[button]();
        }
        else if (verb == "click")
        {
            output.WriteLine("no button " + name + " is shown");
        }
        else if (verb == "back")
        {
            // The key lasts only for this frame's Update and FixedUpdate and is reset to None
            // right after them.
            Input.keyDown = KeyCode.Escape;
        }
        else if (verb == "tilt" && words.Length == 3)
        {
            // The invariant culture makes "0.5" parse the same under any locale; "tilt 0.5 -1"
            // sets the acceleration to (0.5, -1).
            Input.acceleration.x = float.Parse(words[1], CultureInfo.InvariantCulture);
            Input.acceleration.y = float.Parse(words[2], CultureInfo.InvariantCulture);
        }
        else if ((verb == "enter" || verb == "leave") && Find("door") is GameObject door
            && Find(name)?.GetComponent<Collider2D>() is Collider2D other)
        {
            // Needs a shown door and a shown object with a Collider2D, which only the balls have;
            // otherwise the line falls through to the "can't do" message.
            door.SendMessage(verb == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
        }
        else if (verb != "")
        {
            output.WriteLine("can't do: " + line);
        }
        Send("Update");
        Send("FixedUpdate");
        Input.keyDown = KeyCode.None;
        EndFrame();
    }

    /// <summary>
    /// A quit returns before any pending load and before the status line, so "quit" is the last
    /// thing printed.
    /// </summary>
    void EndFrame()
    {
        if (Application.urlToOpen != null)
        {
            output.WriteLine("open " + Application.urlToOpen);
            Application.urlToOpen = null;
        }
        if (Application.quitRequested)
        {
            Application.quitRequested = false;
            quit = true;
            output.WriteLine("quit");
            return;
        }
        // A load asked for during this frame happens only here, after Update, so the old scene's
        // scripts finish the frame first.
        string loaded = SceneManager.FinishLoad();
        if (loaded != null)
        {
            MakeScene(loaded);
        }
        List<string> shown = new List<string>();
        foreach (GameObject gameObject in objects.FindAll(o => o.activeSelf))
        {
            shown.Add(gameObject == music.gameObject ? (music.isPlaying ? "music(playing)" : "music(paused)") : gameObject.name);
        }
        string scene = SceneManager.GetActiveScene().name;
        string status = scene + ": " + string.Join(" ", shown);
        // Only level scenes get gravity appended, for example " gravity (5, -10)" after a tilt of
        // 0.5 and -1.
        if (scene.StartsWith("scene"))
        {
            status += string.Format(CultureInfo.InvariantCulture, " gravity ({0}, {1})", Physics2D.gravity.x, Physics2D.gravity.y);
        }
        output.WriteLine(status);
    }
}

static class Program
{
    static void Main()
    {
        Game game = new Game(Console.Out);
        string line;
        // Stops on a quit or at the end of input.
        while (!game.quit && (line = Console.ReadLine()) != null)
        {
            game.Frame(line);
        }
    }
}
