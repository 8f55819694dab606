// Stand-in for Unity's GameObject: a named holder of components that can be switched off.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static List<GameObject> Scene = new List<GameObject>();
        List<Component> m_Components = new List<Component>();

        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Scene.Add(this);
        }

        internal static List<Component> ActiveComponents()
        {
            return Scene.Where(g => g.activeSelf).SelectMany(g => g.m_Components).ToList();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Once the scene is loaded a new component wakes at once.
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_Components.Add(component);
            // Awake is sent even when this GameObject is inactive, unlike Unity, which waits until
            // the object becomes active.
            if (Engine.Loaded)
                Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }
    }
}
