/*
 * One server of the server chooser: shows the server's name; a click hands its data to the
 * callback.
 */
using System;
using UnityEngine;

public class ServerChoiceItem : MonoBehaviour
{
    public UILabel nameLab;

    protected ServerChoiceData data;
    protected Action<ServerChoiceData> callBack;

    /// <summary>
    /// Loads the Login/ServerChoiceItem GUI prefab and puts it under _parent at local origin with
    /// unit scale. If the prefab lacks the component, the component is added.
    /// </summary>
    public static ServerChoiceItem CreateNew(Transform _parent)
    {
        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Login/ServerChoiceItem");
        GameObject obj = Instantiate(prefab) as GameObject;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        ServerChoiceItem item = obj.GetComponent<ServerChoiceItem>();
        if (item == null)
        {
            item = obj.AddComponent<ServerChoiceItem>();
        }
        return item;
    }

    public void SetData(ServerChoiceData _data, Action<ServerChoiceData> _callBack)
    {
        data = _data;
        callBack = _callBack;
        if (nameLab != null)
        {
            nameLab.text = _data.serverName;
        }
        // Assigning onClick instead of adding to it means calling SetData again replaces the
        // handler rather than stacking a second one.
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    protected void OnClickItem(GameObject _go)
    {
        if (callBack != null)
        {
            // Hands back the data stored by the last SetData; a click before SetData does nothing
            // because callBack is null.
            callBack(data);
        }
    }
}
