// A plain stand-in for the Unity engine: the frame loop, coroutines and prefabs; these are the
// stand-in's own calls for the example and the tests, not Unity's.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Simulation
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
            public bool stopped;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static KeyCode? keyDown;

        /// <summary>
        /// Set by Application.Quit, as nothing here can close.
        /// </summary>
        public static bool QuitAsked { get; internal set; }

        /// <summary>
        /// The name of the scene SceneManager.LoadScene loaded last.
        /// </summary>
        public static string SceneLoaded { get; internal set; }

        /// <summary>
        /// Runs frames of 0.02 s until that many seconds have passed.
        /// </summary>
        public static void RunSeconds(float seconds)
        {
            for (int i = 0; i < System.Math.Round(seconds / Time.deltaTime); i++)
            {
                RunFrame();
            }
        }

        /// <summary>
        /// Holds the key down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keyDown = key;
        }

        /// <summary>
        /// Keeps the object out of the scene: not found, not updated, not destroyed by a scene load,
        /// only copied in by Instantiate.
        /// </summary>
        public static void MakePrefab(GameObject gameObject)
        {
            gameObject.isPrefab = true;
        }

        /// <summary>
        /// Destroys every object, prefabs and kept ones too, and forgets the quit and the scene.
        /// </summary>
        public static void Clear()
        {
            objects.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
            keyDown = null;
            QuitAsked = false;
            SceneLoaded = null;
            Debug.lastMessage = null;
        }

        internal static void StopInactiveCoroutines()
        {
            coroutines.ForEach(c => c.stopped |= c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.stopped = true;
                return;
            }
            // Even a zero wait resumes on a later frame.
            object wait = coroutine.routine.Current;
            float seconds = wait is WaitForSeconds w ? w.seconds : 0f;
            coroutine.resumeAt = Time.time + System.Math.Max(seconds, Time.deltaTime);
            if (!coroutines.Contains(coroutine))
            {
                coroutines.Add(coroutine);
            }
        }

        internal static void Awaken()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList().Where(b => !b.awoken && Live(b, false)))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        private static void RunFrame()
        {
            frame++;
            Awaken();
            List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Live(b, true)))
            {
                behaviour.started = true;
                if (Call(behaviour, "Start") is IEnumerator routine)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            foreach (string method in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Live(b, true)))
                {
                    Call(behaviour, method);
                }
            }
            foreach (Component body in components.Where(c => Live(c, false)).ToList())
            {
                Vector3 velocity = body is Rigidbody2D body2D ? (Vector3)body2D.velocity : body is Rigidbody body3D ? body3D.velocity : new Vector3();
                body.transform.position = body.transform.position + velocity * Time.deltaTime;
            }
            foreach (Coroutine coroutine in coroutines.ToList().Where(c => !c.stopped && Time.time >= c.resumeAt - 0.001f))
            {
                Resume(coroutine);
            }
            coroutines.RemoveAll(c => c.stopped);
            keyDown = null;
        }

        private static bool Live(Component component, bool mustBeEnabled)
        {
            bool enabled = !(component is Behaviour behaviour) || behaviour.enabled || !mustBeEnabled;
            return !component.destroyed && component.gameObject.InScene() && enabled;
        }

        /// <summary>
        /// Calls a script's message by name, private or not, as Unity does.
        /// </summary>
        private static object Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return info?.Invoke(behaviour, null);
        }
    }
}
