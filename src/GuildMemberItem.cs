/*
 * Draws one row of the guild member list and reports clicks on it. CreateNew loads the row prefab
 * under a parent and makes sure the component is present. SetDate first hides every marker, then
 * fills the labels, shows one rank marker, and shows either the online marker or the time since
 * the member was last online. Finally it binds the click to the caller's callback. LastTime turns
 * the member's last-online seconds into whole hours.
 */
using System;
using UnityEngine;

/// <summary>
/// 公会成员列表item
/// </summary>
public class GuildMemberItem : MonoBehaviour
{

    public UILabel memberName;
    public UILabel memberLv;
    public UILabel memberDonate;
    public UILabel hoursLab;
    public UILabel daysLab;


    public GameObject onlineObj;
    public GameObject hoursObj;
    public GameObject daysObj;

    public GameObject chairmanObj;
    public GameObject ViceChairmanObj;
    public GameObject eldersObj;
    public GameObject normalMemberObj;

    public UIToggle memberTog;
    public GameObject clickClose;

    /// <summary>
    /// CloseUI界面时调用，防止错误点击
    /// </summary>
    public void SetCloseObj()
    {
        clickClose.SetActive(true);
    }

    public void SetDate(GuildMemberData data, Action<GuildMemberData> _callback)
    {
        // Rows can be filled more than once, so markers left from an earlier fill are hidden
        // before the new ones are shown.
        SetAllFalse();



        // Disables the collider on the local player's own row, so that row cannot be clicked.
        memberTog.GetComponent<BoxCollider>().enabled = data.memberID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        memberName.text = "[b]" + data.memberName;
        memberLv.text = "[b]" + data.memberLv.ToString();



        switch (data.memberPosition)
        {
            case GuildMemPosition.MEMBER:

                normalMemberObj.SetActive(true);

                break;
            case GuildMemPosition.ELDER:

                eldersObj.SetActive(true);

                break;
            case GuildMemPosition.VICECHAIRMAN:

                ViceChairmanObj.SetActive(true);

                break;
            case GuildMemPosition.CHAIRMAN:
                chairmanObj.SetActive(true);
                break;

        }

        memberDonate.text = "[b]" + data.donate.ToString();

        if (data.isOnline)
        {
            onlineObj.SetActive(true);
        }
        else
        {
            int hours = LastTime(data.recentTime);

            // Under a day the row shows hours, and anything below 1 (including a negative value
            // from a future time) shows 1. From 24 hours on it shows whole days: 50 hours gives 50
            // / 24 = 2 in integer division.
            if (hours < 24)
            {
                hours = hours <= 0 ? 1 : hours;
                hoursObj.SetActive(true);

                hoursLab.text = "[b]" + hours.ToString();
            }
            else
            {
                daysObj.SetActive(true);

                daysLab.text = "[b]" + Mathf.FloorToInt(hours / 24);
            }
        }

        //点击

        UIEventListener.Get(memberTog.gameObject).onClick = delegate(GameObject x)
        {
            // Assigning onClick replaces any handler from an earlier fill; the closure keeps this
            // call's data object.
            if (_callback != null)
            {
                _callback(data);
            }
        };



    }

    /// <summary>
    /// 获取距最近登陆的小时数
    /// </summary>
    /// <param name="_time"></param>
    protected int LastTime(int _time)
    {
        // The epoch is moved to local time, and _time seconds are added as ticks (10,000,000 per
        // second, with the multiply done in long so it does not overflow int). The gap to now is
        // then cut to whole hours, so 90 minutes gives 1.
        DateTime dt1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        //转换成本地时间
        long lTime_ = dt1970.Ticks + (long)_time * 10000000;
        DateTime offTime = new DateTime(lTime_);

        TimeSpan timeSpan = DateTime.Now.Subtract(offTime);

        return (int)(timeSpan.TotalHours);
    }

    public static GuildMemberItem CreateNew(Transform _parent)
    {
        GameObject mPrefab = null;

        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Society/Single_sociality(t)");
        mPrefab = Instantiate(prefab) as GameObject;

        mPrefab.transform.parent = _parent;
        mPrefab.transform.localPosition = Vector3.zero;
        mPrefab.transform.localScale = Vector3.one;
        mPrefab.SetActive(true);
        prefab = null;

        // If the prefab lacks the component, it is added, so callers always get a row.
        GuildMemberItem item = mPrefab.GetComponent<GuildMemberItem>();
        if (item == null)
        {
            item = mPrefab.AddComponent<GuildMemberItem>();
        }

        return item;
    }

    void SetAllFalse()
    {
        onlineObj.SetActive(false);
        hoursObj.SetActive(false);
        daysObj.SetActive(false);

        normalMemberObj.SetActive(false);
        chairmanObj.SetActive(false);
        ViceChairmanObj.SetActive(false);
        eldersObj.SetActive(false);

    }

}
