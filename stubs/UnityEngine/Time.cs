// Stand-in for Unity's Time: 32 frames a second, a step exact in binary.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 1f / 32;
    }
}
