/*
 * Shows one team member row. It listens to a single teammate's info and redraws the name, leader
 * mark and health bar whenever that info raises OnBaseInfoUpdate. It unsubscribes when the info is
 * replaced or the row is destroyed. CreateNew clones the row under a parent.
 */
using UnityEngine;

public class TeamMemberListSingle : MonoBehaviour
{
    public UILabel nameLabel;
    public GameObject leaderTag;
    public UISlider hpSlider;

    protected TeamMenberInfo info;

    public void SetInfo(TeamMenberInfo _info)
    {
        // Unsubscribing from the old info first keeps a row from listening to two members.
        if (info != null)
        {
            info.OnBaseInfoUpdate -= Refresh;
        }
        info = _info;
        info.OnBaseInfoUpdate += Refresh;
        Refresh();
    }

    void OnDestroy()
    {
        if (info != null)
        {
            info.OnBaseInfoUpdate -= Refresh;
            info = null;
        }
    }

    void Refresh()
    {
        nameLabel.text = info.baseInfo.name.ToString();
        leaderTag.SetActive(info.baseInfo.uid == GameCenter.teamMng.LeaderId);
        // The cast makes this a float ratio, so 450 of 600 gives 0.75 instead of integer 0.
        hpSlider.value = (float)info.baseInfo.hp / info.baseInfo.limit_hp;
    }

    public TeamMemberListSingle CreateNew(Transform _parent, int _index)
    {
        GameObject go = GameObject.Instantiate(gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        return go.GetComponent<TeamMemberListSingle>();
    }
}
