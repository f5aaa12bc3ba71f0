// Stands in for Unity's engine: the objects, components and resources that the scripts use.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        // As in Unity, an object destroyed with its scene tests false and compares equal to null.
        public static implicit operator bool(Object exists) {
            return (object)exists != null && !exists.destroyed;
        }

        public static bool operator ==(Object a, Object b) {
            return a ? (object)a == b : !b;
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return Player.scene.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            Player.scene.Add(this);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public static GameObject Find(string name) {
            return Player.scene.Find(o => o.name == name);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A message that no component handles is silently dropped here, whereas Unity by default
        /// logs an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName) {
            foreach (Component component in components.ToArray()) {
                component.Call(methodName);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Renderer renderer { get { return gameObject.renderer; } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }

        // Calls this component's method of that name, if it has one, as Unity sends its messages.
        internal void Call(string message) {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;
    }

    public class Renderer : Component {
        public Material sharedMaterial;
    }

    public class GUITexture : Behaviour {
        public Rect pixelInset;
        public Texture texture;

        // The scenes here leave the object at the screen's origin: its screen rect is its pixel inset.
        public Rect GetScreenRect() {
            return pixelInset;
        }
    }

    public class Texture : Object {
    }

    public class Texture2D : Texture {
        readonly int width;
        readonly Color[] pixels;

        public Texture2D(int width, int height) {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) {
            pixels[y * width + x] = color;
        }

        // Nothing to upload: there is no graphics card here.
        public void Apply() {
        }
    }

    public class Material : Object {
    }

    public class GUISkin : Object {
    }

    public class GUIStyle {
    }

    public static class Resources {

        // Loads Assets/Resources/<path>, copied beside the program by the build: a Texture2D of the size
        // of a .png file, or a Material from a .mat file, named as its file; null where there is none.
        public static T Load<T>(string path) where T : Object {
            string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
            Object asset = null;
            if (typeof(T) == typeof(Texture2D) && File.Exists(file + ".png")) {
                byte[] png = File.ReadAllBytes(file + ".png");
                asset = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
            }
            else if (typeof(T) == typeof(Material) && File.Exists(file + ".mat")) {
                asset = new Material();
            }
            if (asset) {
                asset.name = Path.GetFileName(path);
            }
            return (T)asset;
        }
    }
}
