// Stand-in for the ad network: no video is ever available here, so nothing is rewarded.
using UnityEngine;

public class AVAdColonyManager
{
    public static AVAdColonyManager Instance = new AVAdColonyManager();

    public void AttemptShowVideo(int zone)
    {
        Debug.Log("No video is available for zone " + zone + "; nothing is rewarded.");
    }
}
