// Stand-in for 2D Toolkit's tk2dSprite: keeps its scale and colour, and draws nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Vector3 scale = new Vector3 { x = 1, y = 1, z = 1 };
    public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
}
