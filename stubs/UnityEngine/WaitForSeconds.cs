// Stand-in for Unity's WaitForSeconds: a coroutine yields it to wait that much frame time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float remaining;

        public WaitForSeconds(float seconds)
        {
            remaining = seconds;
        }
    }
}
