// A plain stand-in for the Corgi Engine: characters, abilities, items, points and levels.
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine
{
    /// <summary>
    /// Character has an empty body here. The Corgi Engine's Character is the component that runs a
    /// character's abilities and movement.
    /// </summary>
    public class Character : MonoBehaviour
    {
    }

    public class AIWalk : MonoBehaviour
    {
    }

    public class AIShootOnSight : MonoBehaviour
    {
    }

    public class CharacterHandleWeapon : MonoBehaviour
    {
        public bool AbilityPermitted = true;
    }

    public class DialogueZone : MonoBehaviour
    {
        public string[] Dialogue;
    }

    public class Health : MonoBehaviour
    {
        public int CurrentHealth;
        public int MaximumHealth;

        /// <summary>
        /// Adds health, never past the maximum.
        /// </summary>
        public void GetHealth(int health, GameObject instigator)
        {
            CurrentHealth = System.Math.Min(CurrentHealth + health, MaximumHealth);
        }
    }

    public class PickableItem : MonoBehaviour
    {
        protected GameObject _collider;

        /// <summary>
        /// Taken when a picker touches the item: it is picked, then goes away.
        /// </summary>
        public void PickItem(GameObject picker)
        {
            _collider = picker;
            Pick();
            gameObject.SetActive(false);
        }

        protected virtual void Pick()
        {
        }
    }

    public enum PointsMethods
    {
        Add,
        Set
    }

    public struct CorgiEnginePointsEvent
    {
        public PointsMethods PointsMethod;
        public int Points;

        public CorgiEnginePointsEvent(PointsMethods pointsMethod, int points)
        {
            PointsMethod = pointsMethod;
            Points = points;
        }
    }

    /// <summary>
    /// Made on first use on a new game object and kept across scene loads; holds the score.
    /// </summary>
    public class GameManager : MonoBehaviour, MMEventListener<CorgiEnginePointsEvent>
    {
        private static GameManager instance;

        public int Points;

        public static GameManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject().AddComponent<GameManager>();
                    DontDestroyOnLoad(instance);
                    MMEventManager.AddListener(instance);
                }
                return instance;
            }
        }

        public void SetPoints(int points)
        {
            Points = points;
        }

        public void OnMMEvent(CorgiEnginePointsEvent pointsEvent)
        {
            Points = pointsEvent.PointsMethod == PointsMethods.Add ? Points + pointsEvent.Points : pointsEvent.Points;
        }
    }

    /// <summary>
    /// Spawns the level's heroes from its prefabs.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public Character[] PlayerPrefabs;
        public List<Character> Players = new List<Character>();

        protected virtual void Awake()
        {
            _ = GameManager.Instance;
            foreach (Character prefab in PlayerPrefabs)
            {
                Players.Add(Instantiate(prefab.gameObject, transform.position, transform.rotation).GetComponent<Character>());
            }
        }
    }

    public class LevelSelector : MonoBehaviour
    {
        public string LevelName;

        public void SetLevelName(string levelName)
        {
            LevelName = levelName;
        }

        public void GoToLevel()
        {
            SceneManager.LoadScene(LevelName);
        }
    }
}
