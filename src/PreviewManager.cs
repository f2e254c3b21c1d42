/*
 * Previews of other players: asks the server for a player's details (answered by
 * pt_usr_info_equi_d123, kept as CurAskPlayerInfo), and shows a player's, a mount's or a hero's model
 * in a UI texture.
 * A monster's model (a pet's look) is built as a preview pet in front of the preview camera,
 * which draws into the UI texture; one model at a time, its downloads tracked until they end.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// 正在预览的坐骑、英雄
    /// </summary>
    protected MountInfo curPreviewMount;
    protected int curPreviewEntourage;
    /// <summary>
    /// 预览中的模型
    /// </summary>
    protected GameObject curPreviewModel;
    /// <summary>
    /// 未完成的预览模型下载
    /// </summary>
    protected List<AssetMng.DownloadID> downLoadTasks = new List<AssetMng.DownloadID>();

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

    /// <summary>
    /// 在_texture中预览坐骑_info做动作_anim
    /// </summary>
    public void TryPreviewMount(MountInfo _info, UITexture _texture, ActorAnimFSM.EventType _anim)
    {
        ClearModel();
        curPreviewMount = _info;
        curPreviewAnim = _anim;
        curPreviewTexture = _texture;
        _texture.gameObject.SetActive(true);
    }

    /// <summary>
    /// 在_texture中预览英雄_entourageID
    /// </summary>
    public void TryPreviewSingelEntourage(int _entourageID, UITexture _texture)
    {
        ClearModel();
        curPreviewEntourage = _entourageID;
        curPreviewTexture = _texture;
        _texture.gameObject.SetActive(true);
    }

    /// <summary>
    /// 在_texture中预览怪物_monsterID的模型，做待机动作_anim
    /// </summary>
    public void TryPreviewSingelMonster(int _monsterID, UITexture _texture, PreviewConfigType _type, string _anim)
    {
        MonsterRef refData = ConfigMng.Instance.GetMonsterRef(_monsterID);
        if (refData == null || _texture == null) return;
        ClearModel();
        curPreviewTexture = _texture;
        PreviewPet pet = PreviewPet.CreateDummy(new PetInfo(refData));
        pet.previewConfigType = _type;
        pet.idleAnimName = _anim;
        curPreviewModel = pet.gameObject;
        pet.StartAsyncCreate(ShowPreviewModel);
    }

    protected void ShowPreviewModel(PreviewPet _pet)
    {
        if (_pet.gameObject != curPreviewModel) return;
        Camera camera = GameCenter.cameraMng.previewCamera;
        _pet.transform.parent = camera.transform;
        _pet.transform.localPosition = _pet.PreviewPosition;
        _pet.transform.localEulerAngles = _pet.PreviewRotation;
        if (camera.targetTexture == null)
        {
            camera.targetTexture = new RenderTexture(curPreviewTexture.width, curPreviewTexture.height, 24);
        }
        curPreviewTexture.mainTexture = camera.targetTexture;
        curPreviewTexture.gameObject.SetActive(true);
    }

    /// <summary>
    /// 清掉预览的模型，取消未完成的下载
    /// </summary>
    public void ClearModel()
    {
        for (int i = 0; i < downLoadTasks.Count; i++)
        {
            AssetMng.instance.CancelDownload(downLoadTasks[i]);
        }
        downLoadTasks.Clear();
        if (curPreviewModel != null)
        {
            UnityEngine.Object.Destroy(curPreviewModel);
            curPreviewModel = null;
        }
    }

    public void PushDownLoadTask(AssetMng.DownloadID _id)
    {
        if (_id != null)
        {
            downLoadTasks.Add(_id);
        }
    }

    public void EndDownLoadTask(AssetMng.DownloadID _id)
    {
        downLoadTasks.Remove(_id);
    }

    protected void S2C_OPCPreview(Pt _pt)
    {
        pt_usr_info_equi_d123 pt = _pt as pt_usr_info_equi_d123;
        if (pt == null) return;
        CurAskPlayerInfo = new PlayerBaseInfo(new PlayerBaseData(pt));
    }
}
