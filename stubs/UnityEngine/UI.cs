// A plain stand-in for the Unity engine: the UI texts and buttons, and scene loading.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys every scene object that DontDestroyOnLoad did not keep; prefabs stay.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in Simulation.objects.ToArray())
            {
                if (!gameObject.keptOnLoad && !gameObject.isPrefab)
                {
                    Object.Destroy(gameObject);
                }
            }
            Simulation.SceneLoaded = sceneName;
        }
    }
}
