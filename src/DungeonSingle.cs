/*
 * One dungeon group in the dungeon window's list: its name and icon. A click on it (or the OnClick
 * message the window sends to pick a group) puts the group on the clicked object's listener as its
 * parameter and calls the window back.
 */
using UnityEngine;

public class DungeonSingle : MonoBehaviour
{
    public UILabel nameLabel;
    public UISprite icon;
    public GameObject dungeonObj;

    protected DungeonGroupRef refData;
    protected UIEventListener.VoidDelegate callback;

    public void SetData(DungeonGroupRef _refData, UIEventListener.VoidDelegate _callback)
    {
        refData = _refData;
        callback = _callback;
        if (nameLabel != null)
        {
            nameLabel.text = _refData.name;
        }
        if (icon != null)
        {
            icon.spriteName = _refData.icon;
        }
        UIEventListener.Get(dungeonObj).onClick = OnClick;
    }

    /// <summary>
    /// 点击副本组：把副本组放到点击物体的监听器上，回调界面
    /// </summary>
    void OnClick(GameObject _go)
    {
        UIEventListener.Get(_go).parameter = refData;
        if (callback != null)
        {
            callback(_go);
        }
    }

    public static DungeonSingle CreateNew(DungeonGroupRef _refData, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject obj = UIUtil.CreateGameObject(_parent.gameObject, exResources.GetResource(ResourceType.GUI, "Dungeon/Single_group") as GameObject);
        obj.SetActive(true);
        DungeonSingle single = obj.GetComponent<DungeonSingle>();
        single.SetData(_refData, _callback);
        return single;
    }
}
