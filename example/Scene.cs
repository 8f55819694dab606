using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The scene the engine would load, built in code, and the frames it runs.
public static class Scene
{
    static List<IMenu> m_Menus = new List<IMenu>();

    public static T Get<T>() where T : IMenu
    {
        return m_Menus.OfType<T>().First();
    }

    // A fresh scene and no saved data: each menu on its own panel, then the run, the environment,
    // the audio and the manager.
    public static void Build()
    {
        Engine.Reset();
        AVMsgBox.Dismiss();
        GameData.GameState = GameState.MainMenu;
        m_Menus.Clear();
        foreach (Type type in typeof(IMenu).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(IMenu))))
        {
            GameObject go = new GameObject(type.Name);
            IMenu menu = (IMenu)Wire(go.AddComponent(type));
            go.AddComponent<UIPanel>();
            menu.ShouldPlayMusic = !(menu is MenuPause);
            m_Menus.Add(menu);
        }
        Get<MenuMain>().RequiresPaintSplat = Get<MenuMain2>().RequiresPaintSplat = true;
        Get<MenuPause>().RequiresShadowBackground = Get<MenuPause>().RequiresAudioFilter = true;

        new GameObject("csGranRun").AddComponent<csGranRun>();
        new GameObject("Environment").AddComponent<BMXEnvironmentManager>().Pieces = new[] { new GameObject("Ramp") };
        Wire(new GameObject("Audio").AddComponent<GameAudioController>());
        NMenuManager manager = (NMenuManager)Wire(new GameObject("NMenuManager").AddComponent<NMenuManager>());
        manager.ResurrectionWhiteBack.AddComponent<tk2dSprite>();
    }

    // Awake, then the first frame, which starts every behaviour.
    public static NMenuManager Load()
    {
        Engine.Load();
        Engine.Frame();
        return NMenuManager.Manager;
    }

    // The keys are pressed in the first frame.
    public static void Run(float seconds, params KeyCode[] keys)
    {
        Engine.Frame(keys);
        for (float t = Time.deltaTime; t < seconds; t += Time.deltaTime)
            Engine.Frame();
    }

    public static string Report()
    {
        UIPanel[] showing = UnityEngine.Object.FindObjectsOfType(typeof(UIPanel)) as UIPanel[];
        return "top: " + NMenuManager.Manager.MenuStack.Peek().GetType().Name
            + " showing: " + string.Join(" ", showing.Select(p => p.gameObject.name))
            + " state: " + GameData.GameState;
    }

    // As the editor would, fills each empty object field but the menus with an object of its name.
    static Component Wire(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.GetValue(component) != null || typeof(IMenu).IsAssignableFrom(field.FieldType))
                continue;
            if (field.FieldType == typeof(GameObject))
                field.SetValue(component, new GameObject(field.Name));
            else if (field.FieldType.IsSubclassOf(typeof(Component)))
                field.SetValue(component, new GameObject(field.Name).AddComponent(field.FieldType));
        }
        return component;
    }
}
