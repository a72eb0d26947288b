// The host's part: builds in code the scene that Unity would load, with the root objects the
// scripts look for, their components, children named as the code finds them and the serialized
// references set. The tests build the same scene through this code.
using System;
using System.Reflection;
using UnityEngine;

public static class Scene
{
    public static void Build()
    {
        Engine.BeginScene();

        GameObject gamePlayCtrl = new GameObject("GamePlayCtrl");
        gamePlayCtrl.AddComponent<GamePlayCtrl>();

        new GameObject("GameMainCtrl").AddComponent<GameMainCtrl>();
        new GameObject("GameEventDealer").AddComponent<GameEventDealer>();

        GameObject canvas = new GameObject("UICanvas", typeof(RectTransform));
        UICanvas uiCanvas = Wire(canvas.AddComponent<UICanvas>());
        uiCanvas.AchGotTipCtrl.TipTemplate.gameObject.SetActive(false);
        uiCanvas.UnlockTips.gameObject.SetActive(false);

        Engine.EndScene();
    }

    /// <summary>
    /// Fills each null GameObject or component field of c with a child named after the field,
    /// wiring the components it adds in turn. Fields named in skip stay as they are.
    /// </summary>
    public static T Wire<T>(T c, params string[] skip) where T : Component
    {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                bool isObject = f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType);
                if (!serialized || !isObject || f.FieldType.IsAbstract || Array.IndexOf(skip, f.Name) >= 0 || f.GetValue(c) != null)
                {
                    continue;
                }
                GameObject child = Child(c.transform, f.Name);
                if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(c, child);
                }
                else if (typeof(Transform).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(c, child.transform);
                }
                else
                {
                    Component added = child.AddComponent(f.FieldType);
                    f.SetValue(c, added is MonoBehaviour ? Wire(added) : added);
                }
            }
        }
        return c;
    }

    /// <summary>A new child; under a UI object it is a UI object too.</summary>
    public static GameObject Child(Transform parent, string name)
    {
        GameObject child = parent is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        child.transform.SetParent(parent, false);
        return child;
    }
}
