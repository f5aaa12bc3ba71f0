// Plays Unity's part for the scripts in src/Assets/Scripts/Floor: builds their scenes in code, as their
// scene files would set them up, then plays frames and hands on the pointer as standard input asks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {

    public static void Main() {
        // Player.Load calls SceneBuilder, so it must be set before the first Load.
        Player.SceneBuilder = BuildScene;
        Player.Load(0);
        string line;
        // HasQuit is tested before ReadLine, so once Application.Quit has run, no further line is
        // read.
        while (!Player.HasQuit && (line = Console.ReadLine()) != null) {
            try {
                // An empty or blank line gives an empty array; words[0] then throws
                // IndexOutOfRangeException, which is reported below like a missing argument.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
                // Only these two exceptions are reported and skipped. Example: "frames x" makes
                // int.Parse throw FormatException, and "frames" alone indexes past the array. Any
                // other exception ends Main.
                Console.WriteLine("error: can't read '" + line + "': " + e.Message);
            }
        }
        if (Player.HasQuit) {
            Console.WriteLine("The game quit.");
        }
    }

    // Level 0 is the splash, level 1 the room, level 2 the room with the gesture slider.
    public static void BuildScene(int level) {
        // Level 0 holds only the splash object.
        if (level == 0) {
            new GameObject("Splash").AddComponent<SplashScreenChange>();
            return;
        }
        // Levels 1 and 2 share four control behaviours: MouseLook on the camera, then MouseLook,
        // FPSInputController and CharacterMotor on the controller. Controls() finds these, and the
        // tests expect four.
        new GameObject("Main Camera").AddComponent<MouseLook>();
        GameObject controller = new GameObject("First Person Controller");
        controller.AddComponent<MouseLook>();
        controller.AddComponent<FPSInputController>();
        controller.AddComponent<CharacterMotor>();
        if (level == 2) {
            new GameObject("Menu").AddComponent<MenuScripts2>();
            // The GUITexture is added first because AddComponent calls Awake at once, so it is
            // already on the object when GestureHandler wakes.
            AddGUITexture("Slider", 300, 200, null).gameObject.AddComponent<GestureHandler>();
            return;
        }
        new GameObject("Menu").AddComponent<MenuScripts>();
        // Wall3 is the only unlinked switcher. GameTests expects a switch on Wall1 to reach Wall2
        // but to leave Wall3 alone.
        AddSwitcher("Wall1", MaterialTypes.Wall, true);
        AddSwitcher("Wall2", MaterialTypes.Wall, true);
        AddSwitcher("Wall3", MaterialTypes.Wall, false);
        AddSwitcher("Chair1", MaterialTypes.Chair, true);
        AddSwitcher("Chair2", MaterialTypes.Chair, true);
        // The slide-out menu, right of the "Materiales" window and below the menu button
        MenuGestureHandler menu = new GameObject("Slide-out Menu").AddComponent<MenuGestureHandler>();
        // The four blank textures are named so that Show and the tests can tell which state a
        // button is showing.
        menu.estratiEnabled = Blank("estratiEnabled");
        menu.estratiDisabled = Blank("estratiDisabled");
        menu.conductEnabled = Blank("conductEnabled");
        menu.conductDisabled = Blank("conductDisabled");
        menu.mainMenuButton = AddGUITexture("MainMenuButton", 600, 20, null);
        // The estrati and conduct buttons start on their disabled textures.
        menu.estratiButton = AddGUITexture("EstratiButton", 500, 100, menu.estratiDisabled);
        menu.conductButton = AddGUITexture("ConductButton", 500, 180, menu.conductDisabled);
    }

    public static IEnumerable<Behaviour> Controls() {
        // Each GameObject has its own components, so the two MouseLooks are counted separately.
        return Object.FindObjectsOfType<Behaviour>().Where(b => b is MouseLook || b is FPSInputController || b is CharacterMotor);
    }

    static void AddSwitcher(string name, MaterialTypes type, bool linked) {
        GameObject gameObject = new GameObject(name);
        // The Renderer's sharedMaterial starts as null, which Show prints as "none".
        gameObject.AddComponent<Renderer>();
        MaterialSwitcher switcher = gameObject.AddComponent<MaterialSwitcher>();
        switcher.Type = type;
        switcher.Linked = linked;
    }

    static GUITexture AddGUITexture(string name, float x, float y, Texture texture) {
        GUITexture guiTexture = new GameObject(name).AddComponent<GUITexture>();
        // Every texture is 64 by 64 pixels at (x, y), and GetScreenRect gives this rect unchanged.
        guiTexture.pixelInset = new Rect(x, y, 64, 64);
        guiTexture.texture = texture;
        return guiTexture;
    }

    static Texture Blank(string name) {
        return new Texture2D(1, 1) { name = name };
    }

    static void Run(string[] words) {
        switch (words[0]) {
            case "frames":
                // This counts down, so zero or a negative count plays no frame.
                for (int i = int.Parse(words[1]); i > 0; i--) {
                    Player.Frame();
                }
                break;
            case "click":
                // A click presses and releases at the same point, which takes two frames. A swipe
                // reads x1 y1 x2 y2.
                Player.Pointer(Point(words, 1), Point(words, 1));
                break;
            case "swipe":
                Player.Pointer(Point(words, 1), Point(words, 3));
                break;
            case "tap":
                // The remaining words are joined back with spaces, so names such as "Main Camera"
                // can be tapped. OnMouseDown is sent directly, without playing a frame.
                GameObject touched = GameObject.Find(string.Join(" ", words.Skip(1)));
                if (touched == null) {
                    throw new FormatException("no such object");
                }
                touched.SendMessage("OnMouseDown");
                break;
            case "load":
                int level = int.Parse(words[1]);
                // BuildScene treats any level other than 0 and 2 as the room, so other numbers are
                // rejected here.
                if (level < 0 || level > 2) {
                    throw new FormatException("no such level");
                }
                Player.Load(level);
                break;
            case "show":
                Show();
                break;
            default:
                throw new FormatException("no such command");
        }
    }

    static Vector2 Point(string[] words, int first) {
        // The invariant culture makes "1.5" parse the same way under any locale.
        return new Vector2(float.Parse(words[first], CultureInfo.InvariantCulture), float.Parse(words[first + 1], CultureInfo.InvariantCulture));
    }

    static void Show() {
        // The windows listed are those drawn in the last frame, because Frame clears
        // Player.Windows when it starts.
        Console.WriteLine("level " + Application.loadedLevel);
        foreach (Renderer renderer in Object.FindObjectsOfType<Renderer>()) {
            Console.WriteLine(renderer.gameObject.name + ": material " + NameOf(renderer.sharedMaterial));
        }
        foreach (GUITexture guiTexture in Object.FindObjectsOfType<GUITexture>()) {
            Console.WriteLine(guiTexture.gameObject.name + ": " + guiTexture.pixelInset + ", texture " + NameOf(guiTexture.texture));
        }
        foreach (Behaviour control in Controls()) {
            Console.WriteLine(control.gameObject.name + ": " + control.GetType().Name + (control.enabled ? " enabled" : " disabled"));
        }
        foreach ((int id, string title) in Player.Windows) {
            Console.WriteLine("window " + id + " \"" + title + "\"");
        }
    }

    static string NameOf(Object asset) {
        // The implicit bool is false for null and for destroyed objects, so both print "none".
        return asset ? asset.name : "none";
    }
}
