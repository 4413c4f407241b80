// A plain stand-in for the Unity engine, not Unity: the UnityEngine members that src/Assets/Scripts call,
// and Player, the frame loop that a Unity player runs for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute
    {
    }

    public enum KeyCode
    {
        LeftArrow, RightArrow, P, Escape
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        // Unity turns about z, then x, then y: the order of roll, pitch and yaw.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };
    }

    public static class Mathf
    {
        public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    // The keys let go in this frame, which were held in it too.
    public static class Input
    {
        internal static KeyCode[] keys;

        public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
        public static bool GetKey(string name) => keys.Contains(Enum.Parse<KeyCode>(name, true));
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;
    }

    public record WaitForSeconds(float seconds);

    public class Object
    {
        /// <summary>
        /// Only whole GameObjects leave the scene, at the end of Player.Step; a destroyed component
        /// stays on its object and keeps running in this stub, unlike Unity, which removes it at
        /// the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Player.destroyed.Add(obj);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // The clone is active even when the original is not, and its Awake waits for the next
            // Player.Step; Unity keeps the original's inactive state and calls Awake during
            // Instantiate.
            foreach (var component in original.components.Skip(1))
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        internal List<Component> components = new();

        public GameObject()
        {
            AddComponent<Transform>();
            Player.scene.Add(this);
        }

        public bool activeInHierarchy { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Only a flag here: no OnEnable or OnDisable is sent, as Unity would send.
        /// </summary>
        public void SetActive(bool value) => activeInHierarchy = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        // Nothing has a parent here, so local is world.
        public Vector3 localPosition => position;

        public void Translate(Vector3 translation)
        {
            var t = N.Vector3.Transform(new N.Vector3(translation.x, translation.y, translation.z), rotation.q);
            position = new Vector3(position.x + t.X, position.y + t.Y, position.z + t.Z);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName) => Player.Resume((IEnumerator)Player.Send(this, methodName));
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> bools = new();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        public Material material = new();
    }

    public class SpriteRenderer : Renderer
    {
    }

    // A box of its size around its object.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    // Reset starts the player on an empty scene; Step plays one frame of the seconds given, with the keys let go in it.
    public static class Player
    {
        internal static List<GameObject> scene = new();
        internal static List<Object> destroyed = new();
        private static List<(float time, IEnumerator routine)> waiting = new();
        private static HashSet<MonoBehaviour> started = new();
        private static HashSet<(Collider2D, Collider2D)> contacts = new();

        public static void Reset()
        {
            scene.Clear();
            waiting.Clear();
            started.Clear();
            contacts.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Application.hasQuit = false;
        }

        public static void Step(float seconds, params KeyCode[] keys)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.keys = keys;
            var fresh = Active<MonoBehaviour>().Where(started.Add).ToList();
            fresh.ForEach(b => Send(b, "Awake"));
            // Start goes to disabled behaviours as well in this stub, whereas Unity waits until
            // the behaviour is enabled.
            fresh.ForEach(b => Send(b, "Start"));
            foreach (var b in Active<MonoBehaviour>().Where(m => m.enabled && m.gameObject.activeInHierarchy))
            {
                Send(b, "Update");
            }
            // Disabled colliders still touch here; Unity ignores them.
            var colliders = Active<Collider2D>();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders)
            {
                foreach (var b in colliders)
                {
                    Vector2 d = a.transform.position, e = b.transform.position;
                    if (a != b && Math.Abs(d.x - e.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y - e.y) * 2 < a.size.y + b.size.y
                        && touching.Add((a, b)) && !contacts.Contains((a, b)))
                    {
                        a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, "OnTriggerEnter2D", b));
                    }
                }
            }
            contacts = touching;
            foreach (var w in waiting.Where(w => w.time <= Time.time).ToList())
            {
                waiting.Remove(w);
                Resume(w.routine);
            }
            scene.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        private static List<T> Active<T>() => scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        // Messages are found by name, private ones included, as Unity does.
        internal static object Send(MonoBehaviour behaviour, string message, params object[] args) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Only WaitForSeconds can be yielded here; yield return null fails this cast,
                // where Unity waits one frame.
                waiting.Add((Time.time + ((WaitForSeconds)routine.Current).seconds, routine));
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}
