// A plain stand-in for the Unity engine: time, input, the application, physics bodies and UI groups.
using System;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 s.
        /// </summary>
        public const float deltaTime = 0.02f;

        public static float time
        {
            get { return Simulation.frame * deltaTime; }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Simulation.keyDown == key;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Simulation.QuitAsked = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Debug
    {
        internal static object lastMessage;

        /// <summary>
        /// Writes to standard output; a message repeated frame after frame shows once, as in the
        /// Console's Collapse mode.
        /// </summary>
        public static void Log(object message)
        {
            if (!Equals(message, lastMessage))
            {
                Console.WriteLine(message);
            }
            lastMessage = message;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Time is never scaled here, so it waits as WaitForSeconds does.
    /// </summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }
    }

    public class Camera : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// An impulse changes the velocity by force / mass, with a mass of 1.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class MultilineAttribute : Attribute
    {
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName)
        {
        }
    }
}
