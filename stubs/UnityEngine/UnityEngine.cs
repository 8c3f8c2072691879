// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts and its
// start call, box physics without rotation, friction or bounce, and text labels in place of drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only five key codes exist here, far fewer than in Unity's KeyCode, so Main rejects any other
    /// key name as unknown.
    /// </summary>
    public enum KeyCode { None, W, R, Space, Escape }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    // Nothing is drawn, so a label's place is not kept.
    public struct Rect
    {
        /// <summary>
        /// This stub drops all four arguments, while Unity's Rect keeps its position and size.
        /// </summary>
        public Rect(float x, float y, float width, float height) {
        }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject() {
            scene.Add(this);
            AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() {
            // This stub only attaches the component. Unity's AddComponent also calls a script's
            // Awake at once, and nothing here ever calls Awake.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.GetComponent<Transform>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector2 position;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;

        public void AddForce(Vector2 force) {
            this.force.x += force.x;
            this.force.y += force.y;
        }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        // How far the two boxes overlap along x and y; both are at least 0 while they overlap or touch.
        internal Vector2 Overlap(BoxCollider2D other) {
            Vector2 a = transform.position, b = other.transform.position;
            return new Vector2((size.x + other.size.x) / 2 - Math.Abs(a.x - b.x), (size.y + other.size.y) / 2 - Math.Abs(a.y - b.y));
        }

        /// <summary>
        /// Unity checks contacts with colliders on the layers of a mask argument. This stub takes
        /// no mask and reports any overlap within 0.001 with a collider on an object that has a
        /// Rigidbody2D.
        /// </summary>
        public bool IsTouchingLayers() {
            return GameObject.scene.Where(o => o != gameObject && o.GetComponent<Rigidbody2D>() != null).Select(o => o.GetComponent<BoxCollider2D>())
                .Any(other => other != null && Overlap(other).x > -0.001f && Overlap(other).y > -0.001f);
        }
    }

    // An orthographic camera at the origin, 5 world units from the centre of the screen to its top.
    public class Camera : Component
    {
        public Vector2 ScreenToWorldPoint(Vector2 position) {
            float halfWidth = 5f * Screen.width / Screen.height;
            return new Vector2((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * 5f);
        }
    }

    public class SpriteRenderer : Component
    {
        public int sortingLayerID;
    }

    public static class SortingLayer
    {
        private static readonly List<string> names = new List<string> { "Default" };

        public static int NameToID(string name) {
            if (!names.Contains(name)) {
                names.Add(name);
            }
            return names.IndexOf(name);
        }

        public static string IDToName(int id) => names[id];
    }

    public class GUISkin
    {
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text) => labels.Add(text);
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; }

        /// <summary>
        /// Here Quit only clears isPlaying, which ends Main's loop and its frame batches. Unity's
        /// Quit closes the player and is ignored in the editor.
        /// </summary>
        public static void Quit() => isPlaying = false;
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        internal static void Hold(IEnumerable<KeyCode> keys) {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }
    }

    // Does the engine's part: a scene is every GameObject made since NewScene, and Frame plays one frame of it.
    public static class Engine
    {
        private const float deltaTime = 0.02f, gravity = -9.81f;

        public static void NewScene() {
            GameObject.scene.Clear();
            Screen.SetResolution(1024, 768, false, 60);
            Application.isPlaying = true;
        }

        public static void Frame(IEnumerable<KeyCode> held) {
            Input.Hold(held);
            List<GameObject> objects = GameObject.scene.ToList();
            List<BoxCollider2D> walls = objects.Where(o => o.GetComponent<Rigidbody2D>() == null).Select(o => o.GetComponent<BoxCollider2D>()).Where(c => c != null).ToList();
            foreach (Rigidbody2D body in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
                Step(body, body.GetComponent<BoxCollider2D>(), walls);
            }
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
                script.started = true;
                Call(script, "Start");
            }
            scripts.ForEach(s => Call(s, "Update"));
            GUI.labels.Clear();
            scripts.ForEach(s => Call(s, "OnGUI"));
        }

        // Moves the body by one physics step, then pushes it out of each wall along the shorter overlap,
        // taking that part of its velocity.
        private static void Step(Rigidbody2D body, BoxCollider2D box, List<BoxCollider2D> walls) {
            body.velocity.x += body.force.x * deltaTime;
            body.velocity.y += (body.force.y + gravity) * deltaTime;
            body.force = new Vector2(0, 0);
            Transform t = body.transform;
            t.position.x += body.velocity.x * deltaTime;
            t.position.y += body.velocity.y * deltaTime;
            foreach (BoxCollider2D wall in walls) {
                Vector2 overlap = box.Overlap(wall);
                if (overlap.x <= 0 || overlap.y <= 0) {
                    continue;
                }
                if (overlap.x < overlap.y) {
                    t.position.x += t.position.x < wall.transform.position.x ? -overlap.x : overlap.x;
                    body.velocity.x = 0;
                }
                else {
                    t.position.y += t.position.y < wall.transform.position.y ? -overlap.y : overlap.y;
                    body.velocity.y = 0;
                }
            }
        }

        private static void Call(MonoBehaviour script, string message) {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}
