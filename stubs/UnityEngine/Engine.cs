// Stands in for the Unity engine: the frame loop, time, input, screen, data folder and coroutines.
// The setters and Engine itself are the stand-in's own, for the host program in place of a device.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only, no Unity member: the live objects and the frame loop that the host runs.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static List<IEnumerator> waitingForNextFrame = new List<IEnumerator>();
        private static List<IEnumerator> waitingForEndOfFrame = new List<IEnumerator>();

        /// <summary>
        /// One frame of deltaTime seconds: Start once for each behaviour on an active object that
        /// has not started, in the order they were added, then Update for the started ones, then
        /// the coroutines, those after WaitForEndOfFrame last, then the destroyed objects go.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<IEnumerator> resumedNow = waitingForNextFrame;
            waitingForNextFrame = new List<IEnumerator>();
            // Behaviours added during Start are not in the list: they start next frame.
            List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.gameObject.activeInHierarchy && started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.gameObject.activeInHierarchy && started.Contains(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            resumedNow.ForEach(Resume);
            List<IEnumerator> endOfFrame = waitingForEndOfFrame;
            waitingForEndOfFrame = new List<IEnumerator>();
            endOfFrame.ForEach(Resume);
            foreach (GameObject gameObject in destroyed)
            {
                objects.Remove(gameObject);
                components.RemoveAll(c => c.gameObject == gameObject);
                gameObject.transform.SetParent(null);
            }
            destroyed.Clear();
            Input.SetScrollWheel(0);
        }

        /// <summary>
        /// An empty scene, with no button held and the pointer over no UI.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            destroyed.Clear();
            started.Clear();
            waitingForNextFrame.Clear();
            waitingForEndOfFrame.Clear();
            Input.mousePosition = new Vector3();
            for (int button = 0; button < 3; button++)
            {
                Input.SetMouseButton(button, false);
            }
            Input.SetScrollWheel(0);
            EventSystem.current = new EventSystem();
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                (routine.Current is WaitForEndOfFrame ? waitingForEndOfFrame : waitingForNextFrame).Add(routine);
            }
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        private static readonly bool[] mouseButtons = new bool[3];
        private static float scrollWheel;

        /// <summary>
        /// Pixels from the screen's bottom left. The setter is the stand-in's own.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button];
        }

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse ScrollWheel" ? scrollWheel : 0;
        }

        /// <summary>
        /// Stand-in only: button 0 is left, 1 right, 2 middle; held until set again.
        /// </summary>
        public static void SetMouseButton(int button, bool isHeld)
        {
            mouseButtons[button] = isHeld;
        }

        /// <summary>
        /// Stand-in only: the wheel's value for the next frame, back to 0 after it.
        /// </summary>
        public static void SetScrollWheel(float value)
        {
            scrollWheel = value;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Pixels; the setters are the stand-in's own.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in");

        /// <summary>
        /// A folder that exists, under the system's temp folder unless the host sets another.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }
    }
}
