/*
 * One entry in the guild red box list. It shows a red box config's give count and diamond cost and
 * wires up its send button. The button is hidden while the guild manager reports a positive
 * RedBoxTimes. A click sends the request only when RedBoxTimes is zero or less and the player
 * holds enough diamonds; if diamonds are short it opens the recharge prompt. CreateNew builds an
 * entry from a GUI resource under a given parent.
 */
using System;
using UnityEngine;

public class GuildRedBoxUI : MonoBehaviour
{
    public UILabel redBoxName;
    public UILabel diamondNum;
    public GameObject sendBtn;


	public void SetData(GuildRedBoxRef _refData)
    {
        if (null != _refData)
        {
            if (null != redBoxName)
            {
                redBoxName.text = "[b]" + _refData.giveNumVal.ToString();
            }

            if (null != diamondNum)
            {
                diamondNum.text = "[b]" + _refData.spend.ToString();
            }

            if (null != sendBtn)
            {
                // The lambda captures _refData, so each SetData call replaces the handler with one
                // bound to the latest config. RedBoxTimes is read again at click time, because it
                // may have changed since the button was shown.
                UIEventListener.Get(sendBtn.gameObject).onClick = (x) =>
                {
                    if (GameCenter.guildMng.RedBoxTimes <= 0)
                    {
                        // E.g. with spend 100, a player holding 99 diamonds gets the recharge tip;
                        // a player holding 100 sends the request and the list window is released.
                        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= _refData.spend)
                        {
                            GameCenter.guildMng.C2S_RequestSendRedBox(_refData.id);
                            GameCenter.uIMng.ReleaseGUI(GUIType.GUILDREDBOX);

                        }
                        else
                        {
                            GameCenter.rechargeMng.TipRechargeDiamond ();
						}
                    }
                };

                // Button visibility follows the same RedBoxTimes rule as the click handler.
                if (GameCenter.guildMng.RedBoxTimes > 0)
                {
                    sendBtn.SetActive(false);
                }
                else
                {
                    sendBtn.SetActive(true);
                }
            }
        }
    }

    public static GuildRedBoxUI CreateNew(GuildRedBoxRef _refData, Transform _parent)
    {
        GameObject obj = null;

        UnityEngine.Object dungeonObj = exResources.GetResource(ResourceType.GUI, "Dungeon/Single_Dungen");

        obj = UnityEngine.Object.Instantiate(dungeonObj) as GameObject;

        obj.transform.parent = _parent;

        obj.SetActive(true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        // Uses the component already on the instantiated object if there is one, otherwise adds
        // one, so SetData always has a target.
        GuildRedBoxUI itemUI = obj.GetComponent<GuildRedBoxUI>();

        if (null == itemUI)
        {
            itemUI = obj.AddComponent<GuildRedBoxUI>();
        }

		itemUI.SetData(_refData);

        dungeonObj = null;

        return itemUI;
    }
}
