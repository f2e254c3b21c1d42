/*
 * Shows one guild function card and decides which single state control it displays from the
 * function type, the player's guild membership and position, and guild-manager flags such as rank,
 * reward and wage status. SetData first hides every state control, then turns on the one that
 * matches, and binds the card's click to a caller callback with the ref as the parameter. The open
 * and receive buttons, wired in Awake, act on the stored refData: one jumps to a UI through the
 * seven-target manager, the other requests the guild rank reward.
 */
using UnityEngine;

public class GuildNewFunctionUI : MonoBehaviour
{
    public UISprite icon;
    public UILabel functionName;
    public UILabel desLab;
    public GameObject wholeObj;

    public GameObject openBtn;
    public GameObject receiveBtn;

    public GameObject chairmanOpenObj;
    public GameObject systemNoOpenObj;
    public GameObject canNotReceiveObj;
    public GameObject hasReceive;

    public GameObject noRankObj;
    public UILabel dungeonOpenLev;

    /// <summary>
    /// Set by SetData and read by both button handlers. The handlers do nothing while it is null.
    /// </summary>
    protected GuildFunctionRef refData;

    void Awake()
    {
        if (openBtn!=null)
        {
            UIEventListener.Get(openBtn.gameObject).onClick = OnClickOpenWnd;
        }

        if (receiveBtn!=null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickReceive;
        }
    }

    /// <summary>
    /// The name and icon are always filled when the ref is non-null. The description and the state
    /// controls depend on the type branches below, and a null ref leaves the card untouched.
    /// </summary>
    public void SetData(GuildFunctionRef _refData,UIEventListener.VoidDelegate _callback)
    {
        refData = _refData;
        if (refData!=null)
        {
            if (icon!=null)
            {
                icon.spriteName = refData.pic;
            }

            if (functionName!=null)
            {
                functionName.text = refData.functionName;
            }

            // Resetting every optional control first means each SetData call starts from a blank
            // state, so a card refreshed after its status changes shows no stale marker.
            Hide();
            if (refData.type == GuildFunctionType.Receive)
            {
                if (desLab != null)
                {
                    // A guild ranking of 0 means the guild is unranked. The description is then
                    // hidden and noRankObj shown. This only happens when desLab is assigned.
                    if (GameCenter.guildMng.GuildRanking == 0)
                    {
                        desLab.gameObject.SetActive(false);

                        if (noRankObj != null)
                        {
                            noRankObj.SetActive(true);
                        }
                    }
                    else
                    {
                        desLab.gameObject.SetActive(true);
                        // The "#0#" token in the config text is replaced with the guild's rank.
                        // For rank 5, the text shows 5 in its place.
                        desLab.text = refData.text.Replace("#0#", GameCenter.guildMng.GuildRanking.ToString());

                        if (noRankObj != null)
                        {
                            noRankObj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                if (desLab != null)
                {
                    desLab.text = refData.text;
                }
            }

            // Outside a guild, none of the type checks run and every card shows only the not-open
            // marker.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
            {
                // For the Chairman type, a non-chairman sees chairmanOpenObj. Vice-chairmen are
                // treated like ordinary members here.
                if (refData.type == GuildFunctionType.Chairman)
                {
                    if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN)
                    {
                        //是帮主，看帮主礼包是不是领取过，领取过展示已领取，没领取可以点击
                        if (GameCenter.guildMng.HasSendWages)
                        {
                            if (hasReceive!=null)
                            {
                                hasReceive.SetActive(true);
                            }
                        }else
                        {
                            if (openBtn!=null)
                            {
                                openBtn.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        if (chairmanOpenObj != null)
                        {
                            chairmanOpenObj.SetActive(true);
                        }
                    }
                }

                // An OpenWnd card always shows the open button once the player is in a guild.
                if (refData.type == GuildFunctionType.OpenWnd)
                {
                    if (openBtn != null)
                    {
                        openBtn.SetActive(true);
                    }
                }

                // A Receive card shows one of three states: can't receive when the guild is
                // unranked, already received when HasGuildRankReward is set, and otherwise the
                // receive button.
                if (refData.type == GuildFunctionType.Receive)
                {
                    if (GameCenter.guildMng.GuildRanking == 0)
                    {
                        if (canNotReceiveObj != null)
                        {
                            canNotReceiveObj.SetActive(true);
                        }
                    }
                    else
                    {
                        //有排行校验是否领取
                        if (GameCenter.guildMng.HasGuildRankReward)
                        {
                            if (hasReceive != null)
                            {
                                hasReceive.SetActive(true);
                            }
                        }
                        else
                        {
                            if (receiveBtn != null)
                            {
                                receiveBtn.SetActive(true);
                            }
                        }
                    }
                }

                if (refData.type == GuildFunctionType.OpenDungeon)
                {
                    //校验帮会副本开启
                    ParaConfigRef _para = ConfigMng.Instance.GetParaRef(920);
                    if (_para!=null)
                    {
                        if (_para.val<=GameCenter.guildMng.MyGuildInfo.GuildLv)
                        {
                            if (openBtn != null)
                            {
                                openBtn.SetActive(true);
                            }
                        }
                        else
                        {
                            if (dungeonOpenLev!=null)
                            {
                                dungeonOpenLev.gameObject.SetActive(true);
                                dungeonOpenLev.text = _para.val.ToString();
                            }
                        }
                    }
                }

                // The hero card is gated by whether the HeroExpedition function is open for the
                // player. The open button and the not-open marker are set as a pair.
                if (refData.type == GuildFunctionType.OpenHero)
                {
                    if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroExpedition))
                    {
                        if (openBtn != null)
                        {
                            openBtn.SetActive(true);
                        }

                        if (systemNoOpenObj!=null)
                        {
                            systemNoOpenObj.SetActive(false);
                        }
                    }
                    else
                    {
                        if (openBtn != null)
                        {
                            openBtn.SetActive(false);
                        }

                        if (systemNoOpenObj!=null)
                        {
                            systemNoOpenObj.SetActive(true);
                        }
                    }
                }

                if (refData.type == GuildFunctionType.OpenTask)
                {
                    // The task card is gated by player level instead of a function switch: level
                    // 31 or above shows the open button, and below that shows the not-open marker.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.Level>=31)
                    {
                        if (openBtn!=null)
                        {
                            openBtn.SetActive(true);
                        }

                        if (systemNoOpenObj != null)
                        {
                            systemNoOpenObj.SetActive(false);
                        }
                    }
                    else
                    {
                        if (openBtn != null)
                        {
                            openBtn.SetActive(false);
                        }

                        if (systemNoOpenObj!=null)
                        {
                            systemNoOpenObj.SetActive(true);
                        }
                    }
                }
                
            }
            else
            {
                if (systemNoOpenObj != null)
                {
                    systemNoOpenObj.SetActive(true);
                }
            }

            // The remove-then-add pattern keeps repeated SetData calls from stacking the same
            // callback. The ref stored as the parameter is what GuildNewFunctionWnd reads to fill
            // its tip.
            UIEventListener.Get(wholeObj).onClick -= _callback;
            UIEventListener.Get(wholeObj).onClick += _callback;
            UIEventListener.Get(wholeObj).parameter = _refData;
        }
        
    }

    public void OnClickOpenWnd(GameObject _obj)
    {
        if (refData==null)
        {
            return;
        }

        // The config's sysId is cast to FunctionType and passed with sysIdTwo, so the seven-target
        // manager opens the matching UI.
        GameCenter.sevenTargetMng.ActionToUI((FunctionType)refData.sysId, refData.sysIdTwo);
    }

    public void OnClickReceive(GameObject _obj)
    {
        if (refData==null)
        {
            return;
        }
        //帮会排行奖励领取
        GameCenter.guildMng.C2S_RequestGotRankReward();
    }

    /// <summary>
    /// Deactivates every optional state control and the level label, but not the description, so
    /// SetData can switch on just the one that applies.
    /// </summary>
    private void Hide()
    {
        if (openBtn != null)
        {
            openBtn.SetActive(false);
        }

        if (receiveBtn != null)
        {
            receiveBtn.SetActive(false);
        }

        if (chairmanOpenObj != null)
        {
            chairmanOpenObj.SetActive(false);
        }

        if (systemNoOpenObj != null)
        {
            systemNoOpenObj.SetActive(false);
        }

        if (canNotReceiveObj != null)
        {
            canNotReceiveObj.SetActive(false);
        }

        if (hasReceive != null)
        {
            hasReceive.SetActive(false);
        }

        if (noRankObj!=null)
        {
            noRankObj.SetActive(false);
        }

        if (dungeonOpenLev != null)
        {
            dungeonOpenLev.gameObject.SetActive(false);
        }
    }
}
