// Stand-in for Unity's AudioLowPassFilter: muffles the sound while enabled.
namespace UnityEngine
{
    public class AudioLowPassFilter : Behaviour
    {
    }
}
