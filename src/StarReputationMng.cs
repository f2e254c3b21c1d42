/*
 * Sends the star reputation data request as a string action message. CreateNew builds a fresh
 * manager only when GameCenter holds none; otherwise it reruns UnRegist and Init on the existing
 * one and returns that instance.
 */
using System;
using st.net.NetBase;


/// <summary>
/// 星际声望信息管理器
/// </summary>
public class StarReputationMng
{
    /// <summary>
    /// 获取星际信息的回调
    /// </summary>
    public Action OnGetStarData;

    public Action OnOpenUpdate;

    public static StarReputationMng CreateNew()
    {
        if (GameCenter.starReputationMng == null)
        {
            StarReputationMng _mng = new StarReputationMng();
            _mng.Init();
            return _mng;
        }
        else
        {
            GameCenter.starReputationMng.UnRegist();
            GameCenter.starReputationMng.Init();
        }
        return GameCenter.starReputationMng;
    }

    private void Init()
    {
    }


    private void UnRegist()
    {
    }
    /// <summary>
    /// 请求星际信息
    /// </summary>
    public void C2S_SendJson()
    {
        pt_action_string_d004 _tmp_pt = new pt_action_string_d004();
        _tmp_pt.action = 1346;
        // The request has no payload; only the action code tells the server what is asked for.
        _tmp_pt.data = string.Empty;
        NetMsgMng.SendMsg(_tmp_pt);
    }


}
