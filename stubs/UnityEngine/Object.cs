// Stand-in for Unity's Object: the names and finders of the scene's objects.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        // Only components on active GameObjects are found, in an array of the type asked for.
        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = GameObject.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
            Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return typed;
        }

        // Copies the name and state; the pieces cloned here carry no components.
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }
}
