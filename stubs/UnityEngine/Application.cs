// Stand-in for Unity's Application: Quit only marks the game as ended, for the engine's loop to stop.
namespace UnityEngine
{
    public static class Application
    {
        public static bool HasQuit;

        public static void Quit()
        {
            HasQuit = true;
        }
    }
}
