/*
 * Shows the prompt that appears after a hero-killer stage and lets the player continue to the next
 * monster, quit the dungeon or go back. Each time the window is enabled, Refresh reads the current
 * stage from GameCenter.heroKillerMng and picks the prompt text and the buttons to show. If the
 * current monster is not yet beaten, a one-second countdown starts on confirmLabel, and when it
 * reaches zero it calls ContinueKill itself. Disabling the window stops that countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeorKillerContinueUI : GUIBase
{
    public ItemUIContainer container;
    public UILabel label;
    public UIButton continueBtn;
    public UIButton cancel;
    public UIButton back;
    public UILabel confirmLabel;

    protected string timeLableContent;

    /// <summary>
    /// Seconds left on the countdown. Each ChatColdTime step lowers it by one, and it is not set
    /// back anywhere in this class.
    /// </summary>
    public int coldTime = 6;

    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;
    }

    void OnEnable()
    {
        // The label text is cached before Refresh runs so the countdown can add "(n)" to the
        // original wording and restore it at the end.
        timeLableContent = confirmLabel.text;

        Refresh();
    }

    void OnDisable()
    {
        // Each countdown step starts the next one by name, so stopping by this name ends the whole
        // chain.
        StopCoroutine("ChatColdTime");
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void Refresh()
    {
        Dictionary<int, HeroKillerInfo> dic = GameCenter.heroKillerMng.infoDic;

        List<EquipmentInfo> rewardList = GameCenter.heroKillerMng.rewardList;

        int curProcess = GameCenter.heroKillerMng.CurProcess;
        if (dic.ContainsKey(curProcess))
        {
            // A won monster gets text 37 and only the back button. An unbeaten one gets text 38,
            // the continue and cancel buttons, and the countdown.
            if (dic[curProcess].monsterState == HeroKillerInfo.MonsterState.WIN)
            {
                TextReplaceConfigRef _ref = ConfigMng.Instance.GetTextReplaceConfigRef(37);
                if (_ref != null)
                {
                    SetMode(_ref.textReplace, false, true);
                }
            }
            else
            {
                TextReplaceConfigRef _ref = ConfigMng.Instance.GetTextReplaceConfigRef(38);
                if (_ref != null)
                {
                    SetMode(_ref.textReplace, true, false);

                    StartCoroutine("ChatColdTime");
                }
            }
        }
        else
        {
            // With no entry for the current stage, text 38 is shown with only the back button and
            // no countdown.
            TextReplaceConfigRef _ref = ConfigMng.Instance.GetTextReplaceConfigRef(38);
            if (_ref != null)
            {
                SetMode(_ref.textReplace, false, true);
            }
        }

        container.RefreshItems(rewardList, 4, rewardList.Count);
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
    }

    /// <summary>
    /// 继续
    /// </summary>
    public void ContinueKill()
    {
        GameCenter.heroKillerMng.C2S_AskContinueKill();

        // The request is sent first, then the window switches away and releases itself.
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        GameCenter.uIMng.ReleaseGUI(GUIType.HEROKILLERCONTINUE);
    }

    /// <summary>
    /// 算了吧
    /// </summary>
    public void Cancel()
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
				GameCenter.uIMng.ReleaseGUI(GUIType.HEROKILLERCONTINUE);
    }

    /// <summary>
    /// 设置模式
    /// </summary>
    /// <param name="_tip">文字显示</param>
    /// <param name="_continue">是否显示继续与放弃按钮</param>
    /// <param name="_isEnd">是否显示返回按钮</param>
    protected void SetMode(string _tip,bool _continue,bool _isEnd)
    {
        label.text = _tip;
        continueBtn.gameObject.SetActive(_continue);
        cancel.gameObject.SetActive(_continue);
        back.gameObject.SetActive(_isEnd);
    }

    /// <summary>
    /// Each step waits one second and restarts itself by name instead of looping. From coldTime 6
    /// the label shows "(5)" after one second, and after six seconds coldTime reaches 0, the text
    /// is restored and ContinueKill runs automatically.
    /// </summary>
    IEnumerator ChatColdTime()
    {
        yield return new WaitForSeconds(1);
        coldTime--;
        if (coldTime > 0)
        {
            confirmLabel.text = timeLableContent + "(" + coldTime + ")";
            StartCoroutine("ChatColdTime");
        }
        else
        {
            confirmLabel.text = timeLableContent;
            StopCoroutine("ChatColdTime");
            ContinueKill();
        }
    }
}
