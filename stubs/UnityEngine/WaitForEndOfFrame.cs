// Stand-in for Unity's WaitForEndOfFrame: a coroutine yields it to wait one frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
