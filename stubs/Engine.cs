// Stands in for Unity's engine: GUI, input, time, screen and application, and Player, the frame loop
// with which a host plays Unity's part. GUI draws nothing: Player.Windows records the windows drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    public static class GUI {
        public delegate void WindowFunction(int id);

        public static GUISkin skin;
        public static Color color;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        static Vector2 windowPosition;

        public static bool Button(Rect position, Texture image, GUIStyle style = null) {
            return Released(position);
        }

        public static bool Button(Rect position, string text, GUIStyle style) {
            return Released(position);
        }

        public static void DrawTexture(Rect position, Texture image) {
        }

        public static void Label(Rect position, Texture image) {
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style = null) {
            Player.Windows.Add((id, text));
            windowPosition = new Vector2(clientRect.x, clientRect.y);
            func(id);
            windowPosition = new Vector2(0, 0);
            return clientRect;
        }

        // Whether the pointer is released in this frame inside the rect, in the coordinates of GUI.matrix
        // and of the window drawn, with the origin at the top left.
        static bool Released(Rect position) {
            Vector3 pointer = Input.mousePosition;
            Vector2 point = new Vector2((pointer.x - matrix.translation.x) / matrix.scale.x - windowPosition.x,
                (Screen.height - pointer.y - matrix.translation.y) / matrix.scale.y - windowPosition.y);
            return Input.GetMouseButtonUp(0) && position.Contains(point);
        }
    }

    public sealed class GUILayoutOption {
    }

    public static class GUILayout {

        // Nothing is ever scrolled here: the view keeps its position.
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) {
            return scrollPosition;
        }

        public static void EndScrollView() {
        }

        public static GUILayoutOption Width(float width) {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height) {
            return new GUILayoutOption();
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Screen {
        /// <summary>
        /// The screen is fixed at 800 by 480 here, unlike Unity, which reports the real size of the
        /// display.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public static class Time {
        public static float time { get; internal set; }
        /// <summary>
        /// This is always 0.02 here, unlike Unity, where it is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Application {
        internal static int levelToLoad = -1;

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) {
            levelToLoad = index;
        }

        public static void Quit() {
            Player.HasQuit = true;
        }
    }

    public static class Input {
        internal static bool down, up;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button) {
            return button == 0 && up;
        }
    }

    // The frame loop of this stand-in: the host registers its SceneBuilder, loads a level, plays frames
    // and hands on the pointer.
    public static class Player {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        public static readonly List<(int id, string title)> Windows = new List<(int id, string title)>();
        public static Action<int> SceneBuilder;
        public static bool HasQuit;

        // Destroys the objects of the scene, then builds the level's.
        public static void Load(int level) {
            foreach (GameObject gameObject in scene) {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => component.destroyed = true);
            }
            scene.Clear();
            Application.levelToLoad = -1;
            Application.loadedLevel = level;
            SceneBuilder(level);
        }

        // Plays one frame: Start on the enabled behaviours not yet started, then Update, FixedUpdate and
        // OnGUI on the started ones; a level asked for is loaded at its end.
        public static void Frame() {
            Windows.Clear();
            // FixedUpdate and OnGUI run once per frame here. Unity runs FixedUpdate on its fixed
            // timestep, zero or more times a frame, and may call OnGUI several times a frame.
            foreach (string message in new[] { "Start", "Update", "FixedUpdate", "OnGUI" }) {
                foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
                    if (behaviour.enabled && behaviour.started == (message != "Start")) {
                        behaviour.started = true;
                        GUI.matrix = Matrix4x4.identity;
                        behaviour.Call(message);
                    }
                }
            }
            Time.time += Time.deltaTime;
            Input.down = Input.up = false;
            if (Application.levelToLoad >= 0) {
                Load(Application.levelToLoad);
            }
        }

        // Presses the pointer at a screen pixel (origin at the bottom left) in one frame, and releases it
        // at another in the next.
        public static void Pointer(Vector2 from, Vector2 to) {
            Input.mousePosition = new Vector3(from.x, from.y, 0);
            Input.down = true;
            Frame();
            Input.mousePosition = new Vector3(to.x, to.y, 0);
            Input.up = true;
            Frame();
        }
    }
}
