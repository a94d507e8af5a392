// A plain stand-in for the Unity engine: components, behaviours and transforms.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script: the frame loop calls its Awake, Start, FixedUpdate and Update by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the frames resume it after that.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Simulation.Resume(new Simulation.Coroutine { owner = this, routine = routine });
        }

        public void StopAllCoroutines()
        {
            Simulation.coroutines.ForEach(c => c.stopped |= c.owner == this);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    /// <summary>
    /// A UI object's Transform; its anchored position is its position in the plane.
    /// </summary>
    public class RectTransform : Transform
    {
        public Rect rect;

        public Vector2 anchoredPosition
        {
            get { return position; }
            set { position = value; }
        }
    }
}
