/*
 * Lists every configured guild function as a card in a scroll grid and shows a tip panel for the
 * card that is clicked. The list is rebuilt on open and each time the guild manager raises
 * OnGuildRedBoxTimerUpdate, reusing cards keyed by config id. Clicking a card runs
 * RefreshFunctionItem, which reads the card's GuildFunctionRef from its listener parameter and
 * fills the tip text.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildNewFunctionWnd : SubWnd
{
    public UIScrollView view;
    public UIGrid grid;
    public GuildNewFunctionUI prefab;

    public GameObject tipObj;
    public UILabel tipLabel;
    public GameObject closeTip;

    /// <summary>
    /// Cards are keyed by function config id, so a refresh refills existing cards instead of
    /// cloning new ones.
    /// </summary>
    Dictionary<int, GuildNewFunctionUI> allItems = new Dictionary<int, GuildNewFunctionUI>();

    void Awake()
    {
        if (closeTip!=null)
        {
            UIEventListener.Get(closeTip.gameObject).onClick = CloseTip;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Building the list on open means the cards show current guild status without waiting for
        // the timer event.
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
            // The timer event drives periodic refreshes, so card states such as received or not
            // ranked update while the window stays open.
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate -= Refresh;
        }
    }

    private void CloseTip(GameObject _obj)
    {
        if (tipLabel != null)
        {
            tipLabel.text = string.Empty;
        }

        if (tipObj!=null)
        {
            tipObj.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    void Refresh()
    {
        // The tip is closed on every refresh, so a list rebuilt by the timer never shows a tip for
        // a card whose state has changed.
        if (tipObj!=null)
        {
            tipObj.SetActive(false);
        }

        // Every config entry gets a card; the new card is cloned by CreateNew and then filled and
        // bound by SetData. Afterwards the grid is laid out again and the scroll view moved back
        // to its start.
        FDictionary all = ConfigMng.Instance.GetGuildFunctionRefTable();
        foreach (GuildFunctionRef _config in all.Values)
        {
            if (!allItems.ContainsKey(_config.id))
            {
                GuildNewFunctionUI _item = CreateNew(all[_config.id] as GuildFunctionRef, grid.transform, RefreshFunctionItem);
                _item.SetData(all[_config.id] as GuildFunctionRef, RefreshFunctionItem);
                allItems.Add(_config.id, _item);
            }
            else
            {
                allItems[_config.id].SetData(all[_config.id] as GuildFunctionRef, RefreshFunctionItem);
                allItems[_config.id].gameObject.SetActive(true);
            }
        }

        if (grid!=null)
        {
            grid.Reposition();
        }

        if (view!=null)
        {
            view.ResetPosition();
        }
    }

    public void RefreshFunctionItem(GameObject go)
    {
        // Reads the GuildFunctionRef stored on the clicked card. The tip panel is shown before its
        // text is set.
        GuildFunctionRef _info = UIEventListener.Get(go).parameter as GuildFunctionRef;

        if (tipObj!=null)
        {
            tipObj.SetActive(true);
        }

        if (_info.type==GuildFunctionType.Receive)
        {
            if (tipLabel!=null)
            {
                if (GameCenter.guildMng.GuildRanking == 0)
                {
                    // Config tips hold literal backslash-n sequences, which are turned into real
                    // line breaks. An unranked guild gets a not-on-list label in place of "#0#",
                    // and a ranked one gets its rank number.
                    tipLabel.text = _info.tips.Replace("#0#", "未上榜").Replace("\\n", "\r\n");
                }
                else
                {
                    tipLabel.text = _info.tips.Replace("#0#", GameCenter.guildMng.GuildRanking.ToString()).Replace("\\n", "\r\n");
                }
            }
        }
        else
        {
            if (tipLabel != null)
            {
                tipLabel.text = _info.tips.Replace("\\n", "\r\n"); ;
            }
        }
    }

    public GuildNewFunctionUI CreateNew(GuildFunctionRef _info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        // Only clones the card template under the parent at the origin with unit scale. The ref
        // and callback are applied by the caller through SetData.
        GuildNewFunctionUI _item = Instantiate(prefab) as GuildNewFunctionUI;
        _item.transform.parent = _parent;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;
        _item.gameObject.SetActive(true);
        return _item;
    }
}
