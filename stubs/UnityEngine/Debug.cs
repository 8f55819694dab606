// Stand-in for Unity's Debug: a build is not a debug build unless set.
namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild;

        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
