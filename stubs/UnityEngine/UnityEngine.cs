// A stand-in for the Unity engine: only the members that the game's scripts call. It draws,
// simulates and plays nothing; the scene and its messages, coroutines and frames are real.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Destruction happens at once here: the object leaves the scene and compares equal to null
        /// immediately, and no OnDestroy is sent. Unity delays destruction until after the current
        /// Update loop. A destroyed component also stays in its object's component list here.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    go.Activate(false);
                }
                go.transform.SetParent(null);
                go.Remove();
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// Only the object's own components are copied, not its children, and the clone gets no
        /// Awake or OnEnable. Its copied components therefore receive no Start or Update until it
        /// is activated anew. Unity clones the whole hierarchy and awakens an active clone at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.activeSelf = original.activeSelf;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in original.components.Skip(1))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awake = clone.live = clone.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Host.loading)
            {
                Activate(value);
            }
        }

        // Sends Awake, OnEnable or OnDisable to this object and to its children that are active.
        internal void Activate(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                c.SetLive(on);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Activate(on);
                }
            }
        }

        internal void Remove()
        {
            Host.objects.Remove(this);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ForEach(t => t.gameObject.Remove());
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (!Host.loading && activeInHierarchy)
            {
                c.SetLive(true);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A message that no component has a method for is skipped silently, whereas Unity's
        /// default options log an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                c.Send(methodName, value);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, live, started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void SetLive(bool on)
        {
            if (on && !awake)
            {
                awake = true;
                Send("Awake");
            }
            if (on != live)
            {
                live = on;
                Send(on ? "OnEnable" : "OnDisable");
            }
        }

        // Calls the named message, private ones too, converting a typed argument to its parameter's type.
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            ParameterInfo[] ps = method.GetParameters();
            method.Invoke(this, ps.Select((p, i) => p.ParameterType.IsInstanceOfType(args[i]) ? args[i] : System.Convert.ChangeType(args[i], p.ParameterType)).ToArray());
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine, frame = Host.frame };
            Host.coroutines.Add(c);
            c.Next();
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.coroutines.RemoveAll(c => c.routine == routine);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Invoked(methodName, time));
        }

        IEnumerator Invoked(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Send(methodName);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
        internal int frame;

        internal void Step()
        {
            if (!owner.live)
            {
                Host.coroutines.Remove(this);
            }
            else if (frame != Host.frame && (wait -= Time.deltaTime) < 0.001f)
            {
                Next();
            }
        }

        internal void Next()
        {
            if (!routine.MoveNext())
            {
                Host.coroutines.Remove(this);
                return;
            }
            WaitForSeconds w = routine.Current as WaitForSeconds;
            wait = w == null ? 0 : w.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        /// <summary>
        /// Local and world position are the same field here, so moving a parent does not move its
        /// children, unlike Unity, where local values are relative to the parent.
        /// </summary>
        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3();

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static readonly Quaternion identity = new Quaternion { w = 1 };

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            double r = System.Math.PI / 360;
            double sx = System.Math.Sin(x * r), cx = System.Math.Cos(x * r);
            double sy = System.Math.Sin(y * r), cy = System.Math.Cos(y * r);
            double sz = System.Math.Sin(z * r), cz = System.Math.Cos(z * r);
            return new Quaternion
            {
                x = (float)(sx * cy * cz + cx * sy * sz),
                y = (float)(cx * sy * cz - sx * cy * sz),
                z = (float)(cx * cy * sz - sx * sy * cz),
                w = (float)(cx * cy * cz + sx * sy * sz)
            };
        }

        public Vector3 eulerAngles
        {
            get
            {
                double ex = System.Math.Asin(System.Math.Clamp(2 * (w * x - y * z), -1, 1));
                double ey = System.Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                double ez = System.Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians)
        {
            return (float)((radians * 180 / System.Math.PI + 360) % 360);
        }
    }

    public struct Color
    {
        public static readonly Color black;
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            System.Console.WriteLine("movie: " + path);
        }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        /// <summary>
        /// Only the flag changes: nothing is heard, and isPlaying stays true until Stop, whereas in
        /// Unity it turns false when a clip that does not loop ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clip]
        {
            get { return states[clip]; }
        }

        public void AddClip(string clip)
        {
            states[clip] = new AnimationState();
        }

        /// <summary>
        /// Play does nothing here, unlike Unity, which starts the named clip.
        /// </summary>
        public void Play(string clip)
        {
        }
    }

    public class Collider : Component
    {
    }

    public static class Application
    {
        // Ends the current scene and builds the named one through the builder the host registered.
        public static void LoadLevel(string name)
        {
            foreach (GameObject go in Host.objects.Where(g => g.transform.parent == null).ToArray())
            {
                Object.Destroy(go);
            }
            Host.loading = true;
            Host.scenes[name]();
            Host.loading = false;
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    go.components.ForEach(c => c.SetLive(true));
                }
            }
        }
    }

    // Not Unity's: the host's part, which registers the scene builders and runs the frames.
    public static class Host
    {
        public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loading;
        internal static int frame;

        // Runs the scene for the given seconds at 30 frames a second: Start, Update, then coroutines.
        public static void Run(float seconds)
        {
            // Time moves in fixed steps of timeScale/30 per frame, unlike Unity, whose deltaTime
            // follows real frame time. For example, Run(1) at time scale 0.6 is 30 frames of 0.02
            // seconds, so a WaitForSeconds(1) started at its beginning is not over by its end. At
            // time scale 0 Update still runs, but no wait counts down.
            for (int i = 0; i < System.Math.Round(seconds * 30); i++)
            {
                frame++;
                Time.deltaTime = Time.timeScale / 30;
                Time.time += Time.deltaTime;
                foreach (Component c in objects.SelectMany(g => g.components).ToArray())
                {
                    if (c.live && !c.started)
                    {
                        c.started = true;
                        c.Send("Start");
                    }
                    if (c.live)
                    {
                        c.Send("Update");
                    }
                }
                foreach (Coroutine c in coroutines.ToArray())
                {
                    c.Step();
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile = new PostProcessingProfile();
    }

    public class PostProcessingProfile
    {
        public ChromaticAberrationModel chromaticAberration = new ChromaticAberrationModel();
    }

    public class ChromaticAberrationModel
    {
        public bool enabled;
    }
}
