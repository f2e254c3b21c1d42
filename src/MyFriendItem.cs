/*
 * Fills one row of the friends list from either a MyFriendsInfo or a FriendsData record; the two
 * FriendsSetData overloads run the same steps on differently named fields. CreateNewMyFriend
 * clones the Single_friend GUI prefab under a parent, makes sure it carries this component, and
 * fills it through the MyFriendsInfo overload. Each fill toggles the praise button against the
 * already-praised text, greys the row by state, lets praising through only while the player's
 * count in GameCenter.myFriendMng is under the cap, writes labels, and wires click handlers that
 * hand the record back.
 */
using System;
using UnityEngine;

public class MyFriendItem : MonoBehaviour
{
    public UISpriteEx icon;
    public UISpriteEx nameBase;
    public UILabel personname;
    public UILabel lv;
    public UILabel prop;
	public GameObject unline;
    public UILabel praiseNum;
    public UILabel show; //是否赞过他的文字
    public UIButton praiseBtn;
    public UISpriteEx praisePic; //赞它的SPRITE
	
	
    public GameObject friendsObj;
    /// <summary>
    /// Cap that GameCenter.myFriendMng.MyPraiseNum is subtracted from; the praise button works only
    /// while the difference is positive.
    /// </summary>
    protected int mainplayerpraiseNum = 10; //现在赞最大数等级是10个位置
    public void FriendsSetData(MyFriendsInfo info, UIEventListener.VoidDelegate _callback)
    {

        // The button and the show label are always switched opposite each other, so a praised
        // friend shows text instead of a button.
        if (info.FriendsPraise)  //是否被赞过
        {
            if (praiseBtn != null)
            {
                praiseBtn.gameObject.SetActive(false);               
            }
            if (show != null)
            {
                show.gameObject.SetActive(true);
            }
            
        }
        else
        {
            if (praiseBtn != null)
            {
                praiseBtn.gameObject.SetActive(true);
            }
            if (show != null)
            {
                show.gameObject.SetActive(false);
            }
            
        }
		
		// True keeps icon and name base in normal colour and shows prop; false greys both, hides
		// prop and shows unline.
		if (info.FriendsState)
		{
			icon.IsGray = UISpriteEx.ColorGray.normal;
			nameBase.IsGray = UISpriteEx.ColorGray.normal;
			if(prop != null)
			{
				prop.gameObject.SetActive(true );
			}
			if(unline != null)
			{
				unline.SetActive(false );
			}
		}
		else
		{
			icon.IsGray = UISpriteEx.ColorGray.Gray;
			nameBase.IsGray = UISpriteEx.ColorGray.Gray;
			if(prop != null)
			{
				prop.gameObject.SetActive(false );
			}
			
			if(unline != null)
			{
				unline.SetActive(true );
			}
		}

        // Praise is clickable only if praises remain and the state is true. With a cap of 10 and
        // MyPraiseNum 7, 10 - 7 = 3 > 0, so the collider is enabled; at MyPraiseNum 10 the result
        // is 0, the picture greys and clicks stop. Nothing changes when the button has no
        // BoxCollider.
        BoxCollider box = praiseBtn.GetComponent<BoxCollider>();
        if (box != null)
        {
            if ((mainplayerpraiseNum - GameCenter.myFriendMng.MyPraiseNum) > 0 && info.FriendsState)
            {
                praisePic.IsGray = UISpriteEx.ColorGray.normal;
                box.enabled = true;
            }
            else
            {
                praisePic.IsGray = UISpriteEx.ColorGray.Gray;
                box.enabled = false;
            }
        }

        if (personname != null)
        {
            // [b] is NGUI bold markup, prefixed to every label text here.
            personname.text = "[b]" + info.FriendsName;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.FriendsLev.ToString();
        }		
		if (praiseNum != null)
		{ 
			praiseNum.text = "[b]" + info.FriendsPraiseNum.ToString (); 
		}
		             
        // The config lookup only picks the head sprite; a missing entry logs an error and the icon
        // keeps whatever sprite it had.
        PlayerConfig player = ConfigMng.Instance.GetPlayerConfig(info.FriendsProp);
        if (player != null)
        {
            if (icon != null)
            {
                icon.spriteName = player.res_head_Icon;
            }            
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.FriendsProp + " 的配置");
        }
        // The scene name goes into prop; if the scene is not found the label keeps its earlier
        // text.
        SceneRef scene = ConfigMng.Instance.GetSceneRef(info.FriendsSceneID);
        if (scene != null && prop != null)
        {
            prop.text = "[b]" + scene.name;
        }
        // Removing before adding stops the caller's handler from stacking when the same row is
        // filled again; parameter stores the record on the listener for the callback to fetch.
        UIEventListener.Get(friendsObj).onClick -= _callback;
        UIEventListener.Get(friendsObj).onClick += _callback;
        UIEventListener.Get(friendsObj).parameter = info;

        // Plain assignment replaces any earlier handler, so a refill points the button at the new
        // friend's ID.
        UIEventListener.Get(praiseBtn.gameObject).onClick = delegate(GameObject x)
        {
            GameCenter.myFriendMng.C2S_RequestDelFriend(info.FriendsID, MyFriendActionType.AskForPraise);
        };
    }

    public static MyFriendItem CreateNewMyFriend(MyFriendsInfo info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
		GameObject obj = null; 
		UnityEngine.Object Resource = exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_friend") ;
		obj = Instantiate( Resource ) as GameObject; 
		Resource = null;
		// Reparenting keeps the world transform, so local position and scale are reset to sit the
		// row at the parent's origin at unit scale.
		obj.transform.parent = _parent;
		obj.SetActive(true);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one; 
		// Adds the component when the prefab lacks it.
		MyFriendItem myFriendItem = obj.GetComponent<MyFriendItem>(); 
		if (myFriendItem == null) 
		{ 
			myFriendItem = obj.AddComponent<MyFriendItem>(); 
		} 
		myFriendItem.FriendsSetData(info, _callback); 
		return myFriendItem;
    }
	
	
	
	/// <summary>
	/// Same sequence as the MyFriendsInfo overload on FriendsData's fields; keep the two in step
	/// when changing either.
	/// </summary>
	public void FriendsSetData(FriendsData info, UIEventListener.VoidDelegate _callback)
    {

        if (info.friendsPraise)  //是否被赞过
        {
            if (praiseBtn != null)
            {
                praiseBtn.gameObject.SetActive(false);               
            }
            if (show != null)
            {
                show.gameObject.SetActive(true);
            }
            
        }
        else
        {
            if (praiseBtn != null)
            {
                praiseBtn.gameObject.SetActive(true);
            }
            if (show != null)
            {
                show.gameObject.SetActive(false);
            }
            
        }
		
		if (info.friendsState)
		{
			icon.IsGray = UISpriteEx.ColorGray.normal;
			nameBase.IsGray = UISpriteEx.ColorGray.normal;
			if(prop != null)
			{
				prop.gameObject.SetActive(true );
			}
			if(unline != null)
			{
				unline.SetActive(false );
			}
		}
		else
		{
			icon.IsGray = UISpriteEx.ColorGray.Gray;
			nameBase.IsGray = UISpriteEx.ColorGray.Gray;
			if(prop != null)
			{
				prop.gameObject.SetActive(false );
			}
			
			if(unline != null)
			{
				unline.SetActive(true );
			}
		}

        BoxCollider box = praiseBtn.GetComponent<BoxCollider>();
        if (box != null)
        {
            if ((mainplayerpraiseNum - GameCenter.myFriendMng.MyPraiseNum) > 0 && info.friendsState)
            {
                praisePic.IsGray = UISpriteEx.ColorGray.normal;
                box.enabled = true;
            }
            else
            {
                praisePic.IsGray = UISpriteEx.ColorGray.Gray;
                box.enabled = false;
            }
        }

        if (personname != null)
        {
            personname.text = "[b]" + info.friendsName;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.friendsLev.ToString();
        }		
		if (praiseNum != null)
		{ 
			praiseNum.text = "[b]" + info.friendsPraiseNum.ToString (); 
		}
		             
        PlayerConfig player = ConfigMng.Instance.GetPlayerConfig(info.friendsProp);
        if (player != null)
        {
            if (icon != null)
            {
                icon.spriteName = player.res_head_Icon;
            }            
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.friendsProp + " 的配置");
        }
        SceneRef scene = ConfigMng.Instance.GetSceneRef(info.friendsSceneID);
        if (scene != null && prop != null)
        {
            prop.text = "[b]" + scene.name;
        }
        UIEventListener.Get(friendsObj).onClick -= _callback;
        UIEventListener.Get(friendsObj).onClick += _callback;
        // Here the listener parameter holds a FriendsData record, so the callback receives that
        // type rather than MyFriendsInfo.
        UIEventListener.Get(friendsObj).parameter = info;
		
		
		
        UIEventListener.Get(praiseBtn.gameObject).onClick = delegate(GameObject x)
        {
            GameCenter.myFriendMng.C2S_RequestDelFriend(info.friendsID, MyFriendActionType.AskForPraise);
        };
    }

}
