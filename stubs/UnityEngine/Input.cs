// Stand-in for Unity's Input: the keys the engine presses in the current frame.
namespace UnityEngine
{
    public static class Input
    {
        internal static KeyCode[] Pressed = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return System.Array.IndexOf(Pressed, key) >= 0;
        }
    }
}
