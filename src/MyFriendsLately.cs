/*
 * Builds a clickable row from the Single_friend prefab: CreateNewRecently clones it under a
 * parent, resets its local placement and attaches this component if absent, and RecentlySetData
 * only wires the caller's callback with the MyFriendsInfo record as parameter. Labels, sprites and
 * the other fields are never written here, so the row shows the prefab's own content.
 */
using System;
using UnityEngine;

public class MyFriendsLately : MonoBehaviour
{
    public UISpriteEx icon;
    public UISpriteEx nameBase;
    public UILabel personname;
    public UILabel lv;
    public UILabel prop;
    public UILabel praiseNum;
    public UILabel show; //是否赞过他的文字
    public UIButton addBtn;
    public UISpriteEx praisePic; //赞它的SPRITE

    public GameObject friendsObj;
    protected int mainplayerpraiseNum = 100;

	 public void RecentlySetData(MyFriendsInfo info, UIEventListener.VoidDelegate _callback)
    {
        // Removing first keeps repeated calls from registering the callback twice on the same row.
        UIEventListener.Get(friendsObj).onClick -= _callback;
        UIEventListener.Get(friendsObj).onClick += _callback;
        UIEventListener.Get(friendsObj).parameter = info;

        
    }

    public static MyFriendsLately CreateNewRecently(MyFriendsInfo info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject obj = null; 
		UnityEngine.Object Resource = exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_friend") ;
		obj = Instantiate( Resource ) as GameObject; 
		Resource = null;
		obj.transform.parent = _parent;
		obj.SetActive(true);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one; 
        MyFriendsLately MyFriendsLately = obj.GetComponent<MyFriendsLately>(); 
		if (MyFriendsLately == null) 
		{ 
			MyFriendsLately = obj.AddComponent<MyFriendsLately>(); 
		} 
        MyFriendsLately.RecentlySetData(info, _callback);
        return MyFriendsLately;
    }
}
