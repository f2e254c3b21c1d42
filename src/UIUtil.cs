/*
 * Small helpers for building UI.
 */
using UnityEngine;

public class UIUtil
{
    /// <summary>
    /// 在_parent下实例化_prefab（位置归零、缩放为1）
    /// </summary>
    public static GameObject CreateGameObject(GameObject _parent, GameObject _prefab)
    {
        GameObject go = Object.Instantiate(_prefab) as GameObject;
        // Assigning parent keeps the world transform, so the local position and scale are reset
        // afterwards to zero and one.
        go.transform.parent = _parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
