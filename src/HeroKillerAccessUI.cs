/*
 * Shows the hero-killer entry for the stage in GameCenter.heroKillerMng.CurProcess: monster name,
 * description, head icon and rewards, plus a button that sends that entry on. While enabled, it
 * subscribes to GetServerDataEvent so the view is rebuilt whenever server data arrives, and it
 * unsubscribes when disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroKillerAccessUI : MonoBehaviour {

    public ItemUIContainer container;

    protected HeroKillerInfo curInfo;

    public UIButton gotoBtn;

    public UILabel des;
    public UILabel nameLabel;
    public UISprite headIcon;

		public GameObject noneObj;
		public GameObject haveObj;
	

    void Awake ()
    {
        if (gotoBtn != null) {
            UIEventListener.Get(gotoBtn.gameObject).onClick = Access;
        }
	}
	
    void OnEnable()
    {
        Init();
        // Init runs once right away and then again on every server data event until OnDisable
        // removes the handler.
        GameCenter.heroKillerMng.GetServerDataEvent += Init;
	}

    private void Init()
    {
        int cur = GameCenter.heroKillerMng.CurProcess;
        Dictionary<int, HeroKillerInfo> dic = GameCenter.heroKillerMng.infoDic;
        // When there is no entry for the current stage, the "none" view is shown in place of the
        // details.
        HeroKillerInfo info = dic.ContainsKey(cur) ? dic[cur] : null;
				if (info != null) {
						haveObj.SetActive(true);
						noneObj.SetActive(false);
						Refresh(info);
				} else {
						noneObj.SetActive(true);
						haveObj.SetActive(false);
				}
	}

    public void Refresh(HeroKillerInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info=null");
            return;
        }
        curInfo = _info;

        if (container != null && _info.RewardList != null)
        {
            container.RefreshItems(_info.RewardList, _info.RewardList.Count, _info.RewardList.Count);
        }

        if (gotoBtn != null)
        {
            // The goto button only appears when the shown entry is the current stage.
            gotoBtn.gameObject.SetActive(_info.LocalID == GameCenter.heroKillerMng.CurProcess);
        }

        if (des != null)
        {
            des.text = curInfo.MonsterDes;
        }
        if (nameLabel != null)
        {
            nameLabel.text = curInfo.MonsterName;
        }
        if (headIcon != null)
        {
            headIcon.spriteName = curInfo.MonsterHeadIcon;
        }
    }

    void OnDisable()
    {
        GameCenter.heroKillerMng.GetServerDataEvent -= Init;
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }
  
	public void Access(GameObject _obj)
    {
        // Sends the entry last passed to Refresh. It stays null if Refresh never got a non-null
        // entry.
        GameCenter.heroKillerMng.S2C_GoToKillMonster(curInfo);
    }
}
