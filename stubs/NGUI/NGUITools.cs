// Stands in for NGUI's NGUITools: AddChild makes a new child object carrying a component.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// Makes a new object under parent (a root object when parent is null) and adds T to it.
    /// </summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go.AddComponent<T>();
    }
}
