/*
 * A popup that shows a newly gained mount, pet or entourage item as a model, with its name and
 * category. While bound, it reacts to inventoryMng.OnGetItemWithModelEvent. Refresh builds a
 * preview EquipmentInfo, fills the labels, starts a one-second countdown and picks the preview by
 * family. When the countdown ends, the close button appears, and the fight button appears only for
 * entourage items. Closing releases the window after 0.1 s and, for an entourage, switches to the
 * entourage main screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 获得物品预览界面
/// </summary>
public class GetThingsPreview : GUIBase
{
    /// <summary>
    /// 获得类型预览
    /// </summary>
    public UILabel typeLab;

    /// <summary>
    /// 获得道具名称
    /// </summary>
    public UILabel nameLab;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public UIButton closeBtn;

    /// <summary>
    /// 设置出战按钮
    /// </summary>
    public UIButton entourageFightBtn;

    /// <summary>
    /// 模型预览
    /// </summary>
    public UITexture modelTextrue;

    /// <summary>
    /// 当前预览物品的模型类型
    /// </summary>
    protected enum GetThingsType
    {
        MOUNT,
        PET,
        ENTOURAGE,
    }

    /// <summary>
    /// 当前预览type
    /// </summary>
    private GetThingsType curType;

    /// <summary>
    /// Kept so SetFight can look up the entourage after the preview.
    /// </summary>
    protected int itemID;

    /// <summary>
    /// Read when the countdown ends to decide whether the fight button shows.
    /// </summary>
    protected EquipmentFamily family = EquipmentFamily.NORMAL;

    private void Awake()
    {
        mutualExclusion = false;
        UIEventListener.Get(closeBtn.gameObject).onClick = ClickClose;
        UIEventListener.Get(entourageFightBtn.gameObject).onClick = SetFight;
        closeBtn.gameObject.SetActive(false);
        entourageFightBtn.gameObject.SetActive(false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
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
            GameCenter.inventoryMng.OnGetItemWithModelEvent += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.OnGetItemWithModelEvent -= Refresh;
        }
    }

    private void Refresh(int _itemId)
    {
        itemID = _itemId;

        EquipmentInfo info = new EquipmentInfo(_itemId, EquipmentBelongTo.PREVIEW);
        family = info.Family;
        // For entourage items, PreviewEntourage fills the name from config instead.
        if (info.Family != EquipmentFamily.ENTOURAGE)
        {
            nameLab.text = "[b]" + info.ItemName;
        }
        typeLab.text = "[b]" + info.FamilyName;
        // The countdown starts before the model preview is requested.
        CountDown();
        switch (info.Family)
        {
            case EquipmentFamily.MOUNT:
                PreviewMount(_itemId);
                break;
            case EquipmentFamily.PET:
                PreviewPet(_itemId);
                break;
            case EquipmentFamily.ENTOURAGE:
                PreviewEntourage(_itemId);
                break;
            // Other families get labels but no model, and curType keeps its last value.
            default:
                break;
        }
    }

    private void ClickClose(GameObject go)
    {
        // Invoke finds the method by its name string, so renaming CloseThisPreview breaks closing.
        Invoke("CloseThisPreview", 0.10f);
    }

    void CloseThisPreview()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.NEWTHINGSGET);
        // Uses curType from the last preview shown.
        switch (curType)
        {
            case GetThingsType.MOUNT:
                break;
            case GetThingsType.PET:
                break;
            case GetThingsType.ENTOURAGE:
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.NONE);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 预览坐骑
    /// </summary>
    /// <param name="_itemId"></param>
    private void PreviewMount(int _itemId)
    {
        // Needs mountMng.CurMountInfo to be non-null.
        MountInfo minimount = new MountInfo(_itemId, GameCenter.mountMng.CurMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);
        GameCenter.previewManager.TryPreviewMount(minimount, modelTextrue, ActorAnimFSM.EventType.Idle);
        curType = GetThingsType.MOUNT;
    }

    /// <summary>
    /// 预览宠物
    /// </summary>
    /// <param name="_itemId"></param>
    private void PreviewPet(int _itemId)
    {
        PetRef fixPetRefData = ConfigMng.Instance.GetPetRefByItemId(_itemId);
        if (fixPetRefData != null)
        {
            // Plays the "idle2" animation on the previewed pet.
            GameCenter.previewManager.TryPreviewSingelMonster(fixPetRefData.previewsMonsterId, modelTextrue,PreviewConfigType.Task,"idle2");
        }
        else
        {
            Debug.Log("未找到配置itemId为" + _itemId + "的配置");
        }
        // curType is set even when no pet config was found.
        curType = GetThingsType.PET;
    }

    /// <summary>
    /// 预览随从
    /// </summary>
    /// <param name="_itemID"></param>
    private void PreviewEntourage(int _itemID)
    {
        // 预览随从
        EntourageRef entourageConfig = ConfigMng.Instance.GetEntourageRefBySoulId(_itemID);
        // Assumes a config exists for this soul id.
        nameLab.text = "[b]" + entourageConfig.petname;
        GameCenter.previewManager.TryPreviewSingelEntourage(entourageConfig.id, modelTextrue);
        curType = GetThingsType.ENTOURAGE;
    }

    /// <summary>
    /// 设置出战按钮回调
    /// </summary>
    /// <param name="_go"></param>
    void SetFight(GameObject _go)
    {
        // Only a follower the player owns is sent to fight. Otherwise the button does nothing and
        // the window stays open.
        EntourageRef entourageConfig = ConfigMng.Instance.GetEntourageRefBySoulId(itemID);
        EntourageInfo entourageinfo = GameCenter.entourageMng.GetEntourageInfoById(entourageConfig.id);
        if (entourageinfo != null)
        {
            GameCenter.entourageMng.C2S_Entourage(entourageinfo.ConfigID, EntourageActionType.ASKTOFIGHT);
            Invoke("CloseThisPreview", 0.10f);
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private void CountDown()
    {
        StartCoroutine(StartCountDown(1));
    }

    /// <summary>
    /// Each pass waits one second and counts down once. CountDown passes 1, so after one second the
    /// buttons appear. A value of 3 would restart twice, giving three one-second waits.
    /// </summary>
    IEnumerator StartCountDown(int _time)
    {
        yield return new WaitForSeconds(1);
        _time--;
        if (_time <= 0)
        {
            closeBtn.gameObject.SetActive(true);
            entourageFightBtn.gameObject.SetActive(family == EquipmentFamily.ENTOURAGE);
        }
        else
        {
            StopCoroutine("StartCountDown");
            StartCoroutine(StartCountDown(_time));
        }
    }
}
