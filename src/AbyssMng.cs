/*
 * The abyss zones: the zones of the config table, the one picked, the main player's fatigue as
 * "cur/max", and going to the picked zone's scene on foot or by the VIP flight; the events through
 * which the zone window fills itself, draws the picked zone, closes, or redraws the fatigue when it
 * changes.
 */
using System.Collections.Generic;
using System.Text;

public class AbyssMng
{
    /// <summary>
    /// 疲劳值刷新
    /// </summary>
    public System.Action RefreshVirlues;
    /// <summary>
    /// 显示深渊界面（主角信息与深渊列表）
    /// </summary>
    public System.Action AbyssInformationShow;
    /// <summary>
    /// 显示选中深渊的难度与掉落
    /// </summary>
    public System.Action<AbyssConfigRef> AbyssStarAndItems;
    /// <summary>
    /// 关闭深渊界面
    /// </summary>
    public System.Action CloseAbyssMainUI;
    /// <summary>
    /// 主角疲劳值（当前/上限），GetPlayerInfo时读
    /// </summary>
    public StringBuilder tirdstring = new StringBuilder(16);
    /// <summary>
    /// 选中的深渊
    /// </summary>
    public AbyssConfigRef CurInfo;
    protected List<AbyssConfigRef> totalAbyss = new List<AbyssConfigRef>();

    public static AbyssMng CreateNew()
    {
        if (GameCenter.abyssMng == null)
        {
            return new AbyssMng();
        }
        return GameCenter.abyssMng;
    }

    /// <summary>
    /// 全部深渊，按配置表的顺序
    /// </summary>
    public List<AbyssConfigRef> TotalAbyss
    {
        get
        {
            if (totalAbyss.Count == 0)
            {
                foreach (AbyssConfigRef _ref in ConfigMng.Instance.GetAbyssConfigRefTable().Values)
                {
                    totalAbyss.Add(_ref);
                }
            }
            return totalAbyss;
        }
    }

    /// <summary>
    /// 读主角的疲劳值
    /// </summary>
    public void GetPlayerInfo()
    {
        MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
        tirdstring.Remove(0, tirdstring.Length);
        tirdstring.Append(info.TirdValue).Append("/").Append(info.MaxTirdValue);
    }

    /// <summary>
    /// 走去选中深渊的场景，关闭界面
    /// </summary>
    public void WalkThing()
    {
        if (CurInfo == null) return;
        if (PathFindUtility.TraceToScene(CurInfo.scene))
        {
            GameCenter.curMainPlayer.GoTrace();
        }
        if (CloseAbyssMainUI != null)
        {
            CloseAbyssMainUI();
        }
    }

    /// <summary>
    /// 飞到选中深渊的场景（VIP特权），关闭界面
    /// </summary>
    public void C2S_FlyThing()
    {
        if (CurInfo == null) return;
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MsgAcitonType.AbyssFly, data = (ulong)CurInfo.scene });
        if (CloseAbyssMainUI != null)
        {
            CloseAbyssMainUI();
        }
    }
}
