/*
 * One donation choice of the guild home window: SetData gives it its DonationRef id, and its
 * button donates that choice (GuildAction.DONATE).
 */
using UnityEngine;

public class GuildDonateItem : MonoBehaviour
{
    public UIButton donateBtn;

    protected int donateID;

    public void SetData(int _id)
    {
        donateID = _id;
        UIEventListener.Get(donateBtn.gameObject).onClick = OnClickDonate;
    }

    void OnClickDonate(GameObject _obj)
    {
        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.DONATE, (ulong)donateID);
    }
}
