/*
 * Result window for a guild red box that can show two kinds of result: a red box reward from the
 * guild manager and a password red bag from the hero equip manager. Each event redraws through its
 * own refresh method, which shows its own number and hides the other's, so the window shows
 * whichever result arrived last. When the value is zero, either path shows the cannot-get object
 * in place of a number. Opening the window draws the guild result first.
 */
using UnityEngine;

public class GuildRedBoxResultWnd : GUIBase
{
    public GameObject clostBtn;
    public UILabel rewardsNum;
    public GameObject cannotGotObj;
    public UILabel passwordDiamond;
    public UILabel passwordRedNum;

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (clostBtn != null)
        {
            UIEventListener.Get(clostBtn.gameObject).onClick = ClickClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.guildMng.OnGuildRedBoxResultUpdate += Refresh;
            GameCenter.commonHeroEquipMng.OnPasswordRedResultEvent += RefreshPassword;
        }
        else
        {
            GameCenter.guildMng.OnGuildRedBoxResultUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnPasswordRedResultEvent -= RefreshPassword;
        }
    }

    private void ClickClose(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDREDBOXRESULT);
    }

    private void Refresh()
    {
        // A RedBoxResult of 0 hides the reward label and shows cannotGotObj; any other value,
        // negative included, is shown.
        if (0 != GameCenter.guildMng.RedBoxResult)
        {
            if (null != rewardsNum)
            {
                rewardsNum.gameObject.SetActive(true);
                // The [b] prefix is NGUI bold markup; e.g. a result of 50 is shown as bold 50.
                rewardsNum.text = "[b]" + GameCenter.guildMng.RedBoxResult.ToString();
            }
            if (null != cannotGotObj)
            {
                cannotGotObj.SetActive(false);
            }
        }
        else
        {
            if (null != rewardsNum)
            {
                rewardsNum.gameObject.SetActive(false);
            }
            if (null != cannotGotObj)
            {
                cannotGotObj.SetActive(true);
            }
        }
        // Hides a diamond label left over from an earlier RefreshPassword, so only this result is
        // visible.
        if (null != passwordDiamond)
        {
            passwordDiamond.gameObject.SetActive(false);
        }
    }

    private void RefreshPassword()
    {
        // Follows the same zero rule as Refresh, keyed on DiamondNum. The red bag count is only
        // rewritten when diamonds are non-zero, so on zero passwordRedNum keeps its earlier text.
        if (0 != GameCenter.commonHeroEquipMng.DiamondNum)
        {
            if (null != passwordDiamond)
            {
                passwordDiamond.gameObject.SetActive(true);
                passwordDiamond.text = "[b]" + GameCenter.commonHeroEquipMng.DiamondNum.ToString();
            }
            if (null != passwordRedNum)
            {
                // E.g. RedBagNum 3 and RedBagTotalNum 10 are shown as bold 3/10.
                passwordRedNum.text = "[b]" + GameCenter.commonHeroEquipMng.RedBagNum + "/" + GameCenter.commonHeroEquipMng.RedBagTotalNum;
            }
            if (null != cannotGotObj)
            {
                cannotGotObj.SetActive(false);
            }

        }
        else
        {
            if (null != passwordDiamond)
            {
                passwordDiamond.gameObject.SetActive(false);
            }
            if (null != cannotGotObj)
            {
                cannotGotObj.SetActive(true);
            }
        }
        // Hides the guild result label so it does not appear beside the password result.
        if (null != rewardsNum)
        {
            rewardsNum.gameObject.SetActive(false);
        }
    }
}
