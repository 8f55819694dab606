// Stand-in for NGUI's UIPanel: the panel a menu is drawn on; it shows while its GameObject is active.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
