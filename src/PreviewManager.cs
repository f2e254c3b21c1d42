/*
 * Previews of other players: asks the server for a player's details (answered by
 * pt_usr_info_equi_d123, kept as CurAskPlayerInfo), and shows a player's model in a UI texture.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public class PreviewManager
{
    /// <summary>
    /// 最近查看的玩家
    /// </summary>
    public PlayerBaseInfo CurAskPlayerInfo;
    /// <summary>
    /// 正在预览的玩家及其动作
    /// </summary>
    protected PlayerBaseInfo curPreviewInfo;
    protected ActorAnimFSM.EventType curPreviewAnim;
    protected UITexture curPreviewTexture;

    public static PreviewManager CreateNew()
    {
        if (GameCenter.previewManager == null)
        {
            PreviewManager res = new PreviewManager();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.previewManager.UnRegist();
            GameCenter.previewManager.Init();
            return GameCenter.previewManager;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xD123, S2C_OPCPreview);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD123, S2C_OPCPreview);
        CurAskPlayerInfo = null;
    }

    /// <summary>
    /// 查看玩家_id
    /// </summary>
    public void C2S_AskOPCPreview(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)MsgAcitonType.AskOPCPreview;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 在_texture中预览玩家_info做动作_anim，完成后回调
    /// </summary>
    public void TryPreviewSinglePlayer(PlayerBaseInfo _info, UITexture _texture, Action _callback, ActorAnimFSM.EventType _anim)
    {
        curPreviewInfo = _info;
        curPreviewAnim = _anim;
        curPreviewTexture = _texture;
        _texture.gameObject.SetActive(true);
        if (_callback != null)
        {
            _callback();
        }
    }

    protected void S2C_OPCPreview(Pt _pt)
    {
        pt_usr_info_equi_d123 pt = _pt as pt_usr_info_equi_d123;
        if (pt == null) return;
        CurAskPlayerInfo = new PlayerBaseInfo(new PlayerBaseData(pt));
    }
}
