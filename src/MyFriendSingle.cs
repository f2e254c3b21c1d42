/*
 * Fills one row of the recommendation or enemy list. The ReconmendSetData overloads (MyFriendsInfo
 * or RecommendData) show name, level, head icon and the config entry's name, show the add button,
 * hide the praise count, and wire the add button to send a friend request unless the list is full.
 * The EnemySetData overloads (MyFriendsInfo or EnemyData) grey the icon by state, show either the
 * scene name or the show label, hide the add button and wire the row click to the caller's
 * callback. The static creators clone the Single_AddFriend or Single_Enemy prefab under a parent
 * and call the matching fill.
 */
using System;
using UnityEngine;

public class MyFriendSingle : MonoBehaviour
{
    public UISpriteEx icon;
    public UISpriteEx nameBase;
    public UILabel personname;
    public UILabel lv;
    public UILabel prop;
	public UILabel praiseNum;
    public UILabel show;
    public UIButton addBtn;
    public UISpriteEx praisePic; //赞它的SPRITE

    public GameObject friendsObj;
    protected int mainplayerpraiseNum = 10; //现在赞最大数等级是10个位置

    public void ReconmendSetData(MyFriendsInfo info)
    {

        if (personname != null)
        {
            personname.text = "[b]" + info.RecommendFriendsName;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.RecommendFriendsLev.ToString();
        }
        // Here prop shows the PlayerConfig entry's name rather than a scene; when the lookup fails
        // both the icon and that text stay unchanged.
        PlayerConfig player = ConfigMng.Instance.GetPlayerConfig(info.RecommendFriendsProp);
        if (player != null)
        {
            if (icon != null)
            {
                icon.spriteName = player.res_head_Icon;
            }
			
            if (prop != null)
            {
                prop.text = "[b]" + player.name;
            }
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.RecommendFriendsProp + " 的配置");
        }

        if (addBtn != null)
        {
            addBtn.gameObject.SetActive(true);
        }

        // The shared layout has a praise count, which recommendation rows hide.
        if (praiseNum != null)
        {
            praiseNum.gameObject.SetActive(false);
        }

        // The size check runs at click time, so it sees the list as it is then: with 49 friends
        // the request is sent, at 50 or more client message 80 is shown instead. Assignment
        // replaces any earlier handler, so a refill targets the new ID.
        UIEventListener.Get(addBtn.gameObject).onClick = delegate(GameObject x)
        {
            if (GameCenter.myFriendMng.myFriendsList.Count < 50) //添加好友上限是50
            {
                GameCenter.myFriendMng.C2S_RequestAddFriend(info.RecommendFriendsID);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(80);
            }
        };
    }
    public void EnemySetData(MyFriendsInfo info, UIEventListener.VoidDelegate _callback)
    {

        // State only changes the icon colour; nameBase is left as it is.
        if (info.EnemyState)
        {
            if (icon != null)
            {
                icon.IsGray = UISpriteEx.ColorGray.normal;
            }
        }
        else
        {
            if (icon != null)
            {
                icon.IsGray = UISpriteEx.ColorGray.Gray;
            }
        }

        if (personname != null)
        {
            personname.text = "[b]" + info.EnemyName;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.EnemyLev.ToString();
        }

		        
        PlayerConfig player = ConfigMng.Instance.GetPlayerConfig(info.EnemyProp);
        if (player != null)
        {
            if (icon != null)
            {
                icon.spriteName = player.res_head_Icon;
            }
            
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.EnemyProp + " 的配置");
        }

        // A found scene shows its name in prop and hides show; without one the two swap, so show
        // is the fallback text.
        SceneRef scene = ConfigMng.Instance.GetSceneRef(info.EnemySceneID);
        if (scene != null)
        {
            if (prop != null)
            {
                prop.gameObject.SetActive(true);
                prop.text = "[b]" + scene.name;
            }
            if (show != null)
            {
                show.gameObject.SetActive(false);
            }
        }
        else
        {
            if (show != null)
            {
                show.gameObject.SetActive(true);
            }
            if (prop != null)
            {
                prop.gameObject.SetActive(false);
            }
        }



        // Enemy rows never offer adding.
        if (addBtn != null)
        {
            addBtn.gameObject.SetActive(false);
        }




        // Remove-then-add keeps one copy of the callback per row across repeated fills; parameter
        // hands the MyFriendsInfo record to it.
        UIEventListener.Get(friendsObj).onClick -= _callback;
        UIEventListener.Get(friendsObj).onClick += _callback;
        UIEventListener.Get(friendsObj).parameter = info;
    }

    /// <summary>
    /// Same steps as the MyFriendsInfo overload on EnemyData's fields; here the click parameter is
    /// the EnemyData record.
    /// </summary>
    public void EnemySetData(EnemyData info, UIEventListener.VoidDelegate _callback)
    {

        if (info.enemyState)
        {
            if (icon != null)
            {
                icon.IsGray = UISpriteEx.ColorGray.normal;
            }
        }
        else
        {
            if (icon != null)
            {
                icon.IsGray = UISpriteEx.ColorGray.Gray;
            }
        }

        if (personname != null)
        {
            personname.text = "[b]" + info.enemyName;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.enemyLev.ToString();
        }

        PlayerConfig player = ConfigMng.Instance.GetPlayerConfig(info.enemyProp);
        if (player != null)
        {
            if (icon != null)
            {
                icon.spriteName = player.res_head_Icon;
            }
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.enemyProp + " 的配置");
        }

        SceneRef scene = ConfigMng.Instance.GetSceneRef(info.enemySceneID);
        if (scene != null)
        {
            if (prop != null)
            {
                prop.gameObject.SetActive(true);
                prop.text = "[b]" + scene.name;
            }
            if (show != null)
            {
                show.gameObject.SetActive(false);
            }
        }
        else
        {
            if (show != null)
            {
                show.gameObject.SetActive(true);
            }
            if (prop != null)
            {
                prop.gameObject.SetActive(false);
            }
        }

        if (addBtn != null)
        {
            addBtn.gameObject.SetActive(false);
        }

        UIEventListener.Get(friendsObj).onClick -= _callback;
        UIEventListener.Get(friendsObj).onClick += _callback;
        UIEventListener.Get(friendsObj).parameter = info;
    }

    /// <summary>
    /// Reparenting keeps the world transform, so local position and scale are reset; the component
    /// is added if missing and filled as a recommendation. No click callback is taken because the
    /// add button wires its own handler.
    /// </summary>
    public static MyFriendSingle CreateNewReconmend(MyFriendsInfo info, Transform _parent)
    {
        GameObject obj = null;
		UnityEngine.Object Resource = exResources.GetResource (ResourceType.GUI, "Friend_pane/Single_AddFriend") ;
		obj = Instantiate( Resource ) as GameObject; 
		Resource = null;
		obj.transform.parent = _parent;
		obj.SetActive(true);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		MyFriendSingle MyFriendSingle = obj.GetComponent<MyFriendSingle>(); 
		if (MyFriendSingle == null) 
		{ 
			MyFriendSingle = obj.AddComponent<MyFriendSingle>(); 
		}
        MyFriendSingle.ReconmendSetData(info);
        return MyFriendSingle;
    }
    /// <summary>
    /// Same creation steps with the Single_Enemy prefab, filled through the MyFriendsInfo enemy
    /// overload.
    /// </summary>
    public static MyFriendSingle CreateNewEnemy(MyFriendsInfo info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject obj = null;
        UnityEngine.Object Resource = exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_Enemy") ;
		obj = Instantiate( Resource ) as GameObject; 
		Resource = null;
		obj.transform.parent = _parent;
		obj.SetActive(true);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one; 
		MyFriendSingle myFriendSingle = obj.GetComponent<MyFriendSingle>(); 
		if (myFriendSingle == null) 
		{ 
			myFriendSingle = obj.AddComponent<MyFriendSingle>(); 
		} 
		myFriendSingle.EnemySetData(info, _callback);
        return myFriendSingle;
    }
	
	/// <summary>
	/// RecommendData version of the fill; its add handler checks the size of
	/// GameCenter.newMyFriendMng.myFriendsList, while the request still goes through
	/// GameCenter.myFriendMng.
	/// </summary>
	public void ReconmendSetData(RecommendData info)
	{
		
		if (personname != null)
		{
			personname.text = "[b]" + info.recommendFriendsName;
		}
		if (lv != null)
		{
			lv.text = "[b]" + info.recommendFriendsLev.ToString();
		}
		PlayerConfig player = ConfigMng.Instance.GetPlayerConfig(info.recommendFriendsProp);
		if (player != null)
		{
			if (icon != null)
			{
				icon.spriteName = player.res_head_Icon;
			}
			
			if (prop != null)
			{
				prop.text = "[b]" + player.name;
			}
		}
		else
		{
			Debug.LogError("角色表中找不到id为：" + info.recommendFriendsProp + " 的配置");
		}
		
		if (addBtn != null)
		{
			addBtn.gameObject.SetActive(true);
		}
		
		if (praiseNum != null)
		{
			praiseNum.gameObject.SetActive(false);
		}
		
		UIEventListener.Get(addBtn.gameObject).onClick = delegate(GameObject x)
		{
			if (GameCenter.newMyFriendMng.myFriendsList.Count < 50) //添加好友上限是50
			{
				GameCenter.myFriendMng.C2S_RequestAddFriend(info.recommendFriendsID); 
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(80);
			}
		};
	}

    /// <summary>
    /// RecommendData counterpart of the creator above, with the same prefab and placement steps.
    /// </summary>
    public static MyFriendSingle CreateNewReconmend(RecommendData info, Transform _parent)
    {
        GameObject obj = null;
		UnityEngine.Object Resource = exResources.GetResource (ResourceType.GUI, "Friend_pane/Single_AddFriend") ;
		obj = Instantiate( Resource ) as GameObject; 
		Resource = null;
		obj.transform.parent = _parent;
		obj.SetActive(true);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		MyFriendSingle MyFriendSingle = obj.GetComponent<MyFriendSingle>(); 
		if (MyFriendSingle == null) 
		{ 
			MyFriendSingle = obj.AddComponent<MyFriendSingle>(); 
		}
        MyFriendSingle.ReconmendSetData(info);
        return MyFriendSingle;
    }
}
