/*
 * One row of the friends window's blacklist: the blocked player's name, level and head icon; a
 * click on it selects the player (the callback gets the row's MyFriendsInfo as its parameter).
 */
using UnityEngine;

public class BlackListSingle : MonoBehaviour
{
    public UISprite icon;
    public UILabel personname;
    public UILabel lv;

    public GameObject blackListObj;

    public void BlackListSetData(MyFriendsInfo info, UIEventListener.VoidDelegate _callback)
    {
        if (personname != null)
        {
            personname.text = "[b]" + info.BlackListName;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.BlackListLev.ToString();
        }
        PlayerConfig player = ConfigMng.Instance.GetPlayerConfig(info.BlackListProp);
        if (player != null && icon != null)
        {
            icon.spriteName = player.res_head_Icon;
        }
        UIEventListener.Get(blackListObj).onClick -= _callback;
        UIEventListener.Get(blackListObj).onClick += _callback;
        UIEventListener.Get(blackListObj).parameter = info;
    }

    public static BlackListSingle CreateNewBlackList(MyFriendsInfo info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject obj = Instantiate(exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_BlackList")) as GameObject;
        obj.transform.parent = _parent;
        obj.SetActive(true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        BlackListSingle blackListSingle = obj.GetComponent<BlackListSingle>();
        blackListSingle.BlackListSetData(info, _callback);
        return blackListSingle;
    }
}
