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
        _go.layer = _layer;
        foreach (Transform child in _go.transform)
        {
            child.gameObject.SetMaskLayer(_layer);
        }
    }
}
