// Stand-in for the Unity engine, not the engine: the members that src/ calls, and Host, through which a
// program sets up a scene in code, steps it frame by frame and reads what happened. Scenes are not
// written; loading one only unloads the objects of the current one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 up => new Vector3(0, 1);
        public static Vector3 down => new Vector3(0, -1);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    // Held as Euler angles in degrees: enough for the turns about z that src/ makes.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum Space { World, Self }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Object
    {
        public string name;

        // Calling it again does not put the removal off.
        public static void Destroy(GameObject obj, float t = 0) => obj.removeAt = Math.Min(obj.removeAt, Host.time + t);

        public static GameObject Instantiate(GameObject original) => original.Copy();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = original.Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal double removeAt = double.PositiveInfinity;

        // A prefab is kept out of the scene; Instantiate puts copies of it in.
        public GameObject(string name = "GameObject", bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab) Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            // As after the engine loads a scene, a public UnityEvent is never null.
            foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(UnityEvent)))
                field.SetValue(component, new UnityEvent());
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal GameObject Copy()
        {
            // Copies keep the original's name, whereas Unity appends "(Clone)" to the name of an
            // instantiated object.
            var copy = new GameObject(name) { tag = tag, layer = layer };
            copy.components.Clear();
            foreach (var component in components) copy.components.Add(component.CopyTo(copy));
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = Vector3.one;
        public Quaternion rotation;

        // As in the engine, moves along the object's own axes, turned by its rotation about z, unless told World.
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            double turn = relativeTo == Space.Self ? rotation.eulerAngles.z * Math.PI / 180 : 0;
            float cos = (float)Math.Cos(turn), sin = (float)Math.Sin(turn);
            position += new Vector3(translation.x * cos - translation.y * sin, translation.x * sin + translation.y * cos, translation.z);
        }

        public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// This writes to standard output, whereas Unity's print goes through Debug.Log to the log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Repeat { script = this, method = methodName, next = Host.time + time, rate = repeatRate });
    }

    public class Canvas : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// This only records the clip in played and ignores volumeScale; unlike Unity, nothing is
        /// heard.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    // Mass 1, no gravity and no collision response: a force changes the velocity, which moves the object.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // A box of its size around the object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// This returns the first matching box in the order of Host.objects, not the closest hit
        /// that Unity returns. Distance is measured in multiples of direction's length, which
        /// matches Unity only for a unit direction.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = Host.Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Reaches(origin, direction, distance, c));
            return new RaycastHit2D { collider = hit };
        }

        // The stretch of the segment within the box's x range and the one within its y range must meet.
        static bool Reaches(Vector2 origin, Vector2 direction, float distance, BoxCollider2D box)
        {
            Vector2 center = box.transform.position;
            float[] from = { origin.x, origin.y }, along = { direction.x, direction.y };
            float[] middle = { center.x, center.y }, half = { box.size.x / 2, box.size.y / 2 };
            float enter = 0, leave = distance;
            for (int i = 0; i < 2; i++)
            {
                if (along[i] == 0)
                {
                    if (Math.Abs(from[i] - middle[i]) > half[i]) return false;
                    continue;
                }
                float a = (middle[i] - half[i] - from[i]) / along[i], b = (middle[i] + half[i] - from[i]) / along[i];
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
            }
            return enter <= leave;
        }

        internal static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }
    }

    // The host's part: the objects of the active scene, and the frame step that runs them.
    public static class Host
    {
        internal class Repeat
        {
            public MonoBehaviour script;
            public string method;
            public double next;
            public float rate;
        }

        const double Slack = 1e-6;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static double time;
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            // Awake runs at an object's first step, just before its Start. Unity calls Awake as
            // soon as the object is created or loaded.
            var fresh = Live<MonoBehaviour>().Where(started.Add).ToList();
            fresh.ForEach(s => Send(s, "Awake"));
            fresh.ForEach(s => Send(s, "Start"));
            Live<MonoBehaviour>().ForEach(s => Send(s, "FixedUpdate"));
            foreach (var body in Live<Rigidbody2D>()) body.transform.Translate(body.velocity * deltaTime);
            // Trigger messages are sent without any Rigidbody2D, whereas Unity requires one on at
            // least one of the two colliders.
            Triggers();
            Live<MonoBehaviour>().ForEach(s => Send(s, "Update"));
            foreach (var repeat in invokes.ToList())
                while (repeat.next <= time + Slack && objects.Contains(repeat.script.gameObject))
                {
                    repeat.next += repeat.rate;
                    Send(repeat.script, repeat.method);
                }
            objects.RemoveAll(o => o.removeAt <= time + Slack);
        }

        internal static void Clear()
        {
            objects.Clear();
            invokes.Clear();
        }

        internal static List<BoxCollider2D> Colliders() => Live<BoxCollider2D>().Where(c => c.enabled).ToList();

        static List<T> Live<T>() => objects.ToList().SelectMany(o => o.components.OfType<T>()).ToList();

        // A script on a removed object gets no more calls.
        static void Send(MonoBehaviour script, string method, params object[] args)
        {
            // The script's enabled flag is not checked here, so a disabled script still gets
            // Start, FixedUpdate and Update, which Unity skips for a disabled script.
            if (objects.Contains(script.gameObject))
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }

        // Each pair of colliders that has begun to overlap, one of them a trigger, tells the scripts on both.
        static void Triggers()
        {
            var now = new HashSet<(Collider2D, Collider2D)>();
            var colliders = Colliders();
            foreach (var a in colliders)
                foreach (var b in colliders)
                    if (a != b && (a.isTrigger || b.isTrigger) && Physics2D.Overlap(a, b)) now.Add((a, b));
            foreach (var (a, b) in now.Except(contacts).ToList())
                foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Send(script, "OnTriggerEnter2D", b);
            contacts = now;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string activeScene;

        public static void LoadScene(string sceneName)
        {
            // The load takes effect at the call, so when it happens during a step, the rest of
            // that step's calls go to nothing. Unity finishes a LoadScene in a later frame.
            Host.Clear();
            activeScene = sceneName;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button { }
}
