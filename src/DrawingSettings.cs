using UnityEngine;

public static class DrawingSettings
{
    // Art is drawn for a 160 dpi screen and scaled by this factor.
    public static float DrawingFactor = 1f;

    public static void DetectDimensions()
    {
        DrawingFactor = Screen.dpi / 160f;
    }
}
