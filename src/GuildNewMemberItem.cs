/*
 * Draws one row of the applicant list, showing name, level and profession icon. The agree and
 * refuse buttons each send a REPLY request for the applicant's id, with 1 to accept or 0 to
 * refuse. Each then passes that id to the caller's callback. CreateNew builds the row from its
 * prefab under a parent.
 */
using System;
using UnityEngine;



/// <summary>
/// 新申请人列表
/// </summary>
public class GuildNewMemberItem : MonoBehaviour
{
    public UISprite profIcon;
    public UILabel nameLab;
    public UILabel lvLab;
    public UIButton agreeBtn;
    public UIButton refuseBtn;



    public void SetData(GuildMemberData _data, Action<ulong> callback)
    {

        nameLab.text = "[b]" + _data.memberName;
        lvLab.text = "[b]" + _data.memberLv.ToString();

        // newMemberProf is filled only by the applicant-entry constructor of GuildMemberData, so
        // the data must come from that message.
        profIcon.spriteName = ConfigMng.Instance.GetPlayerConfig(_data.newMemberProf).res_head_Icon;


        UIEventListener.Get(agreeBtn.gameObject).onClick = delegate(GameObject x)
        {


            // The request is sent before the callback runs, whether or not a callback was given.
            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, _data.memberID, 1);

            if (callback != null)
            {
                callback(_data.memberID);
            }

        };

        UIEventListener.Get(refuseBtn.gameObject).onClick = delegate(GameObject x)
        {


            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, _data.memberID, 0);

            if (callback != null)
            {
                callback(_data.memberID);
            }
        };
    }

    public static GuildNewMemberItem CreateNew(Transform _parent)
    {
        GameObject mPrefab = null;

        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Society/Single_applier");
        mPrefab = Instantiate(prefab) as GameObject;

        mPrefab.transform.parent = _parent;
        mPrefab.transform.localPosition = Vector3.zero;
        mPrefab.transform.localScale = Vector3.one;
        mPrefab.SetActive(true);
        prefab = null;

        // If the prefab lacks the component, it is added, so a row is always returned.
        GuildNewMemberItem item = mPrefab.GetComponent<GuildNewMemberItem>();
        if (item == null)
        {
            item = mPrefab.AddComponent<GuildNewMemberItem>();
        }



        return item;

    }
}
