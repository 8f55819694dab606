// Stand-in for Unity's HideInInspector: keeps a public field out of the editor.
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
