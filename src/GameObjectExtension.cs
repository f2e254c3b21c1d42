/*
 * GameObject helpers.
 */
using UnityEngine;

public static class GameObjectExtension
{
    /// <summary>
    /// 设置物体及其所有子物体的层
    /// </summary>
    public static void SetMaskLayer(this GameObject _go, int _layer)
    {
        // Recurses depth-first over every child, active or not, since a Transform's enumeration
        // includes inactive children.
        _go.layer = _layer;
        foreach (Transform child in _go.transform)
        {
            child.gameObject.SetMaskLayer(_layer);
        }
    }

    /// <summary>
    /// 物体自己或其子物体上的组件T（_includeInactive为也找未激活的）
    /// </summary>
    public static T GetComponentInChildrenFast<T>(this GameObject _go, bool _includeInactive) where T : Component
    {
        // Only forwards to Unity's GetComponentInChildren with the same flag.
        return _go.GetComponentInChildren<T>(_includeInactive);
    }
}
