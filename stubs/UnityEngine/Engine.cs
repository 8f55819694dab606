// Stand-in for the Unity engine's own loop, which the example drives: it wakes the scene, runs its
// frames (Start, Update, coroutine steps) and sends it focus messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static bool Loaded;
        internal static List<IEnumerator> Routines = new List<IEnumerator>();

        // An empty scene, no saved data, no quit.
        public static void Reset()
        {
            GameObject.Scene.Clear();
            Routines.Clear();
            PlayerPrefs.DeleteAll();
            Loaded = false;
            Application.HasQuit = false;
            Debug.isDebugBuild = false;
        }

        public static void Load()
        {
            Loaded = true;
            foreach (Component component in GameObject.ActiveComponents())
                Send(component, "Awake");
        }

        public static void Frame(params KeyCode[] keys)
        {
            Input.Pressed = keys;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
                Send(behaviour, "Update");
            Input.Pressed = new KeyCode[0];

            // A routine started during this frame's Update is stepped here in the same frame, so
            // one yielding null resumes before the frame ends, unlike Unity, which resumes it next
            // frame.
            foreach (IEnumerator routine in Routines.ToList())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                if (wait != null && (wait.remaining -= Time.deltaTime) > 0)
                    continue;
                if (!routine.MoveNext())
                    Routines.Remove(routine);
            }
        }

        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                Send(behaviour, "OnApplicationFocus", focus);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.ActiveComponents().OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Send(Component component, string message, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
