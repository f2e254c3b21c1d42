/*
 * One page button of the server chooser: shows the page number; a click hands the page to the
 * callback.
 */
using System;
using UnityEngine;

public class ServerPageItem : MonoBehaviour
{
    public UILabel pageLab;

    protected int page;
    protected Action<int> callBack;

    /// <summary>
    /// Loads the Login/ServerPageItem GUI prefab and puts it under _parent at local origin with
    /// unit scale. If the prefab lacks the component, the component is added.
    /// </summary>
    public static ServerPageItem CreateNew(Transform _parent)
    {
        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Login/ServerPageItem");
        GameObject obj = Instantiate(prefab) as GameObject;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        ServerPageItem item = obj.GetComponent<ServerPageItem>();
        if (item == null)
        {
            item = obj.AddComponent<ServerPageItem>();
        }
        return item;
    }

    public void SetData(int _page, Action<int> _callBack)
    {
        page = _page;
        callBack = _callBack;
        if (pageLab != null)
        {
            pageLab.text = _page.ToString();
        }
        // Assigning onClick instead of adding to it means calling SetData again replaces the
        // handler rather than stacking a second one.
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    protected void OnClickItem(GameObject _go)
    {
        if (callBack != null)
        {
            // Hands back the page stored by the last SetData; a click before SetData does nothing
            // because callBack is null.
            callBack(page);
        }
    }
}
