// The start: does the engine's part on a console. It builds each scene's objects in code (engine
// scenes are not written), turns typed commands into clicks and keys, runs a frame after each and
// prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Board side. Build lays stones at x and z from 0 to size - 1 and starts Player2 at (size - 1,
    /// 0, size - 1). Screen prints rows z = size - 1 down to 0, though its footer's column labels
    /// are written out for 5.
    /// </summary>
    const int size = 5;
    public static bool quit;
    /// <summary>The scene's buttons with what their click calls.</summary>
    static readonly List<(GameObject button, Action click)> buttons = new List<(GameObject, Action)>();

    /// <summary>
    /// Runs before Main or any test first uses Game. It lets Engine build each loaded scene through
    /// Build, and it makes a quitting application set quit, which ends Main's loop.
    /// </summary>
    static Game()
    {
        Engine.buildScene = Build;
        Application.quitting += () => quit = true;
    }

    public static void Main(string[] args)
    {
        // An optional first argument replaces the folder in Application.dataPath.
        if (args.Length > 0)
            Application.dataPath = args[0];
        Console.WriteLine(Load("menu"));
        string line;
        // Stops on the quit flag, at end of input (where ReadLine gives null), or on a line that
        // trims to quit.
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.WriteLine(Command(line));
    }

    public static string Load(string scene)
    {
        // LoadScene only queues the scene; the frame that Run starts builds it at its end.
        SceneManager.LoadScene(scene);
        return Run(KeyCode.None, "");
    }

    /// <summary>One command, then a frame (and a loaded scene's first frame); returns the screen.</summary>
    public static string Command(string line)
    {
        // Splits into at most two parts, so a button name with spaces stays whole: "click Pause
        // button" gives "click" and "Pause button".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        string said = "";
        KeyCode key = KeyCode.None;
        if (words[0] == "name")
        {
            // Typed into the input field's Text, then its end of edit.
            string[] typed = rest.Split(' ', 2);
            GameObject field = GameObject.Find("player" + typed[0] + " name");
            if (field == null)
                said = "no name field " + typed[0] + " here\n";
            else
            {
                field.GetComponent<Text>().text = typed.Length > 1 ? typed[1] : "";
                field.GetComponent<playername>().updateName();
            }
        }
        else if (words[0] == "click")
        {
            // With no active button of that name, FirstOrDefault gives a default tuple whose click
            // is null.
            Action click = buttons.FirstOrDefault(b => b.button.activeInHierarchy && b.button.name == rest).click;
            if (click == null)
                said = "no button " + rest + " here\n";
            else
                click();
        }
        else if (words[0] == "tile")
        {
            // A stone matches when its x and z print as the typed text: "tile 1 1" finds the stone
            // at (1, 0, 1). Stones that are not active in the hierarchy are not found.
            GameObject stone = GameObject.FindGameObjectsWithTag("stone").FirstOrDefault(s => rest == s.transform.position.x + " " + s.transform.position.z);
            if (stone == null)
                said = "no stone at " + rest + "\n";
            else
                Engine.Click(stone);
        }
        else if (line.Trim() == "key space")
            key = KeyCode.Space;
        else
            said = "commands: name 1|2 NAME, click BUTTON, tile X Z, key space, quit\n";
        return Run(key, said);
    }

    static string Run(KeyCode key, string said)
    {
        // Frame returns true when a queued scene was built at its end. The second frame runs the
        // new scene's Start and Update, so the printed screen already shows their effects.
        if (Engine.Frame(key))
            Engine.Frame();
        return said + Screen();
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        // Lists only texts whose objects are active in the hierarchy, in the order those objects
        // were made; texts under an inactive parent drop out.
        foreach (Text text in Resources.FindObjectsOfTypeAll(typeof(Text)))
            if (text.gameObject.activeInHierarchy)
                screen.Append(text.gameObject.name + ": " + text.text + "\n");
        screen.Append("buttons: " + string.Join(", ", buttons.Where(b => b.button.activeInHierarchy).Select(b => b.button.name)) + "\n");
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        // Outside the game scene there is no camera, and music reads off.
        bool music = camera != null && camera.GetComponent<AudioSource>().isPlaying;
        screen.Append("music " + (music ? "on" : "off") + ", time scale " + Time.timeScale + "\n");
        // Inactive stones are included, so a removed square prints as a dot. With no stones, as
        // outside the game scene, no grid is printed.
        Destroy1[] stones = (Destroy1[])Resources.FindObjectsOfTypeAll(typeof(Destroy1));
        if (stones.Length == 0)
            return screen.ToString();
        for (int z = size - 1; z >= 0; z--)
        {
            screen.Append(z + " ");
            foreach (Destroy1 stone in stones.Where(s => s.transform.position.z == z).OrderBy(s => s.transform.position.x))
            {
                Vector3 at = stone.transform.position;
                // A piece standing on a square is printed in place of the stone's state. Positions
                // compare with the approximate Vector3 equality.
                screen.Append(at == stone.player1.transform.position ? " 1" : at == stone.player2.transform.position ? " 2" : stone.gameObject.activeSelf ? " o" : " .");
            }
            screen.Append("\n");
        }
        return screen.Append("   0 1 2 3 4  (x across, z up; o stone, . removed, 1 and 2 the pieces)\n").ToString();
    }

    static void Build(string scene)
    {
        buttons.Clear();
        // Stays null outside the game scene. The Quit button made at the end is therefore a root
        // object there, and a child of the pause panel in the game.
        GameObject panel = null;
        if (scene == "menu")
        {
            for (int i = 1; i <= 2; i++)
            {
                // The name field is a child of its input object. It is named "player1 name" or
                // "player2 name", which is what the name command looks up.
                GameObject field = Make("player" + i + " name", Make("player" + i + " input"));
                field.AddComponent<playername>().name1 = field.AddComponent<Text>();
            }
            Button<UIButtonLevelLoad>("Play", b => b.loadLevel).LevelToLoad = "game";
        }
        else if (scene == "game")
        {
            GameObject camera = Make("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<AudioSource>();
            // Player1 keeps the default position (0, 0, 0), the corner opposite Player2.
            GameObject player1 = Make("Player1"), player2 = Make("Player2");
            player2.transform.position = new Vector3(size - 1, 0, size - 1);
            AudioClip clip1 = new AudioClip { name = "move" }, clip2 = new AudioClip { name = "remove" };
            // Makes 25 stones, one per square. Each is named "stone x z" and tagged stone, and all
            // of them share the two pieces and the two clips.
            for (int x = 0; x < size; x++)
                for (int z = 0; z < size; z++)
                {
                    GameObject stone = Make("stone " + x + " " + z);
                    stone.tag = "stone";
                    stone.transform.position = new Vector3(x, 0, z);
                    Destroy1 tile = stone.AddComponent<Destroy1>();
                    tile.player1 = player1;
                    tile.player2 = player2;
                    tile.clip1 = clip1;
                    tile.clip2 = clip2;
                }
            GameObject canvas = Make("Canvas");
            displayplayer names = canvas.AddComponent<displayplayer>();
            names.name1 = Make("Player1 Text").AddComponent<Text>();
            names.name2 = Make("Player2 Text").AddComponent<Text>();
            canvas.AddComponent<InstrScript>().t = Make("Instruction").AddComponent<Text>();
            canvas.AddComponent<ScreenShot>();
            Make("Image (1)");
            Make("Image");
            Make("Instbg");
            Undo1 undo = Button<Undo1>("Undo", u => u.UpdateUndo);
            undo.player1 = player1;
            undo.player2 = player2;
            Pause pause = canvas.AddComponent<Pause>();
            // Added directly, because its click is the canvas's Pause and not a component on the
            // button's own object.
            buttons.Add((Make("Pause button"), pause.onPause));
            // Resume, Restart, Settings and the later Quit button are children of this panel. They
            // are listed and clickable only while the panel is active.
            pause.pPanel = panel = Make("Pause Panel");
            buttons.Add((Make("Resume", panel), pause.onUnPause));
            Button<Restart>("Restart", r => r.UpdateRes, panel);
            Sett settings = Button<Sett>("Settings", s => s.onSett, panel);
            settings.t = Make("Settings label", settings.gameObject).AddComponent<Text>();
            settings.t.text = "Audio ON";
        }
        else
        {
            // Any scene name other than menu and game builds the end screen.
            Make("Canvas").AddComponent<gameOver>().t1 = Make("Result").AddComponent<Text>();
            Button<UIButtonLevelLoad>("Play Again", b => b.loadLevel).LevelToLoad = "game";
            Button<UIButtonLevelLoad>("Main Menu", b => b.loadLevel).LevelToLoad = "menu";
        }
        Button<Quit>("Quit", q => q.onQuit, panel);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        return made;
    }

    static T Button<T>(string name, Func<T, Action> click, GameObject parent = null) where T : Component, new()
    {
        // The click delegate is taken from this script instance, so each button calls its own
        // component.
        T script = Make(name, parent).AddComponent<T>();
        buttons.Add((script.gameObject, click(script)));
        return script;
    }
}
