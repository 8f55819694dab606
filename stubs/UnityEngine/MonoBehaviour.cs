// Stand-in for Unity's MonoBehaviour: a script that the engine starts, updates and runs coroutines for.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs to the first yield now, then a step a frame (see Engine.Frame).
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.Routines.Add(routine);
        }
    }
}
