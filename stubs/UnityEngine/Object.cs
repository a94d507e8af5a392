// A plain stand-in for the Unity engine: scene objects, components and their lookups.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything in a scene. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only the object's own components are copied, each shallowly with MemberwiseClone, and
        /// its children are left behind. Unity's Instantiate clones the whole hierarchy beneath the
        /// object.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            foreach (Component component in original.components)
            {
                copy.Attach((Component)component.MemberwiseClone());
            }
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Destruction here takes effect at once, whereas Unity's Destroy waits until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                foreach (GameObject child in gameObject.Children().ToList())
                {
                    Destroy(child);
                }
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                    Simulation.components.Remove(component);
                }
                Simulation.objects.Remove(gameObject);
            }
            obj.destroyed = true;
            Simulation.StopInactiveCoroutines();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.keptOnLoad = true;
        }

        /// <summary>
        /// Active components of type T on the scene's active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>()
        {
            return Simulation.objects.Where(o => o.InScene()).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        private static bool Alive(Object obj)
        {
            return !(obj is null) && !obj.destroyed;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool isPrefab;
        private bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Simulation.objects.Add(this);
            AddComponent<Transform>();
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Simulation.StopInactiveCoroutines();
            if (value)
            {
                Simulation.Awaken();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Looks on this object first, then down through its children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            return Children().Select(c => c.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// Only an exact name matches here. Unity's Find also treats a name containing '/' as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Simulation.objects.FirstOrDefault(o => o.InScene() && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Simulation.objects.FirstOrDefault(o => o.InScene() && o.tag == tag);
        }

        /// <summary>
        /// A Transform added replaces the object's Transform, as a RectTransform does in Unity.
        /// </summary>
        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                Simulation.components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            Simulation.components.Add(component);
        }

        internal IEnumerable<GameObject> Children()
        {
            return Simulation.objects.Where(o => ReferenceEquals(o.transform.parent, transform));
        }

        /// <summary>
        /// True for an active object of the scene, not a prefab and not under an inactive parent.
        /// </summary>
        internal bool InScene()
        {
            return !isPrefab && activeInHierarchy;
        }
    }
}
