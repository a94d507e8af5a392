// A plain stand-in for the Corgi Engine's tools: events, fades and the base scripts the game extends.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.Tools
{
    public interface MMEventListener<T>
    {
        void OnMMEvent(T eventType);
    }

    /// <summary>
    /// Hands each event to every listener registered for its type.
    /// </summary>
    public static class MMEventManager
    {
        private static readonly Dictionary<System.Type, List<object>> listeners = new Dictionary<System.Type, List<object>>();

        public static void AddListener<T>(MMEventListener<T> listener)
        {
            listeners.TryAdd(typeof(T), new List<object>());
            listeners[typeof(T)].Add(listener);
        }

        public static void TriggerEvent<T>(T newEvent)
        {
            if (listeners.TryGetValue(typeof(T), out List<object> registered))
            {
                foreach (MMEventListener<T> listener in registered.ToArray())
                {
                    listener.OnMMEvent(newEvent);
                }
            }
        }
    }

    public static class MMFade
    {
        /// <summary>
        /// Moves the group's alpha from where it is to targetAlpha over duration seconds.
        /// </summary>
        public static IEnumerator FadeCanvasGroup(CanvasGroup target, float duration, float targetAlpha)
        {
            float startAlpha = target.alpha;
            for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                target.alpha = Mathf.Lerp(startAlpha, targetAlpha, elapsed / duration);
                yield return null;
            }
            target.alpha = targetAlpha;
        }
    }

    public class ObjectPooler : MonoBehaviour
    {
    }

    public class PathMovement : MonoBehaviour
    {
    }
}
