/*
 * Drives the skill sub-window: a skill list, the selected skill's current and next-level numbers,
 * its upgrade requirements, its runes, and three stored rune configurations. Opening subscribes to
 * skill-list updates, player level changes and rune selection, restores the saved configuration
 * and fills the skill list. Closing removes the same three handlers. Picking a skill makes it the
 * skill manager's current skill and redraws description, requirements and runes. Picking a rune
 * only swaps the description or chooses which rune button shows. Upgrades and rune actions go to
 * the skill manager as requests, and the window redraws when its update event fires.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class SkillSubWnd : SubWnd
{
    public UILabel TheSkillDes;
    public UILabel NextSkillDes;
    public UILabel LvUpNeed;
    public UILabel LvUpCoin;

    /// <summary>
    /// Indexed by configuration id 0 to 2. GetRuneConfig and OnChoiseConfig index the toggles
    /// directly.
    /// </summary>
    public UIToggle[] SkillConfigTog = new UIToggle[3];
    public GameObject Max;
    public UIButton UpdateSkill;
    public UIButton SetChoiseBut;
    public UIButton ActivationBut;

    public GameObject GotCurRune;
    //是否可以升级技能
    public GameObject redPoint;

    public SkillUIContainer skillContainer;
    public RuneUIContainer runeUIContainer;
    public SkillInfo curskillinfo;
    /// <summary>
    /// Reused buffer of rune ids that is cleared and refilled on every rune refresh.
    /// </summary>
    private List<int> runelist = new List<int>();
    public ButtonLongPress longPress;

    /// <summary>
    /// Configuration index kept in PlayerPrefs. It is 0 when nothing has been saved.
    /// </summary>
    protected int configID;

    /// <summary>
    /// Rune whose description is shown. A value of 0 means the skill's base rune.
    /// </summary>
    protected int ruinID;

    void Awake()
    {
        if (UpdateSkill != null)
        {
            // The upgrade button uses onPress rather than onClick so the request can repeat while
            // the button is held.
            UIEventListener.Get(UpdateSkill.gameObject).onPress = OnClickUpdateBtn;
        }
        if (SetChoiseBut != null)
        {
            UIEventListener.Get(SetChoiseBut.gameObject).onClick = OnClickChoiseBtn;
        }
        if (ActivationBut != null)
        {
            UIEventListener.Get(ActivationBut.gameObject).onClick = OnClickActiveBtn;
        }
        for(int i = 0; i < SkillConfigTog.Length; i ++)
        {
            if(SkillConfigTog[i] != null)
            {
                UIEventListener.Get(SkillConfigTog[i].gameObject).onClick = OnChoiseConfig;
            }
        }
        if(skillContainer != null)
        {
            skillContainer.OnSelectItemEvent = RefreshDes;
        }
        if (runeUIContainer != null)
        {
            runeUIContainer.OnSelectItemRuneEvent = SelectRune;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Each handler added here is removed in OnClose. Adding one without the other would leave
        // it attached after the window closes.
        GameCenter.skillMng.OnUpdateSkillList += UpdateOneSkill;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += UpdateLvToSkill;
        GameCenter.skillMng.SelectRuinEvent += RefreshAlongRuin;
        GetRuneConfig();
        RefreshSkill();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.skillMng.OnUpdateSkillList -= UpdateOneSkill;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= UpdateLvToSkill;
        GameCenter.skillMng.SelectRuinEvent -= RefreshAlongRuin;
    }

    void UpdateLvToSkill(ActorBaseTag tag, int value, bool _fromAbility)
    {
        // Only level changes are handled, since the requirement text compares the next level's
        // required level with the player's.
        if (tag == ActorBaseTag.Level)
        {
            RefreshSkill();
            RefreshNeed();
        }
    }

    void SelectRune(RuneUI _rune)
    {
        // Hides all three rune widgets, then shows at most one. An unowned rune that can be
        // unlocked gets activation. The rune in use gets the owned marker. Any other owned rune
        // gets the choose button. An unowned rune that cannot be unlocked shows nothing.
        if (ActivationBut != null)
        {
            ActivationBut.gameObject.SetActive(false);
        }
        if (GotCurRune != null)
        {
            GotCurRune.SetActive(false);
        }
        if (SetChoiseBut != null)
        {
            SetChoiseBut.gameObject.SetActive(false);
        }

        if (!_rune.CurRuneInfo.HaveGot)
        {
            if (_rune.Canlock)
            {
                if (ActivationBut != null)
                {
                    ActivationBut.gameObject.SetActive(true);
                }
            }
        }
        else if (curskillinfo.SkillCurRune == _rune.CurRuneInfo.ID)
        {
            if (GotCurRune != null)
            {
                GotCurRune.SetActive(true);
            }
        }
        else
        {
            if (SetChoiseBut != null)
            {
                SetChoiseBut.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 升级一个技能
    /// </summary>
    void UpdateOneSkill()
    {
        // After an update the list is rebuilt and the current skill is read again from the skill
        // manager. The chosen configuration is then reapplied before the texts are redrawn.
        RefreshSkill();
        curskillinfo = GameCenter.skillMng.CurSkillInfo;
        GameCenter.skillMng.SetSkillConfig(configID);
        DescribeRefresh();
    }

    void RefreshDes(SkillUI _UI)
    {
        // Selecting a skill clears any rune preview, so its base rune is described.
        ruinID = 0;
        GameCenter.skillMng.CurSkillInfo = _UI.CurSkillInfo;
        curskillinfo = GameCenter.skillMng.CurSkillInfo;
        DescribeRefresh();
    }

    void RefreshAlongRuin(int _ruinID)
    {
        // A rune preview redraws only the description. Requirements and the rune list stay
        // unchanged.
        ruinID = _ruinID;
        RefreshDes();
    }

    void DescribeRefresh()
    {
        RefreshDes();
        RefreshNeed();
        RefreshRune();
    }

    /// <summary>
    /// 刷新技能说明
    /// </summary>
    void RefreshDes()
    {
        // Level data is looked up by the rune's performance id and the skill level, so the same
        // skill can show different numbers per rune.
        int runeID = ruinID > 0 ? ruinID : curskillinfo.SkillBaseRune;
        SkillRuneRef curRuneRef = ConfigMng.Instance.GetSkillRuneRef(runeID);
        if (curRuneRef == null)
        {
            Debug.LogError("找不到ID为" + curskillinfo.SkillBaseRune + "的基础符文");
            return;
        }
        SkillLvDataRef lvdataRef = ConfigMng.Instance.GetSkillLvDataRef(curRuneRef.performanceID, curskillinfo.SkillLv);
        if (TheSkillDes != null && curRuneRef != null)
        {
            StringBuilder sb = new StringBuilder("[b]");
            // powerOne is shown as a percentage, e.g. 1.25 as 125%, with powerTwo on the next
            // line.
            sb.Append(lvdataRef.powerOne*100.0f).Append("%\n").Append(lvdataRef.powerTwo);
            if(TheSkillDes != null)
            {
                TheSkillDes.text = sb.ToString();
            }
        }
        if (NextSkillDes != null)
        {
            StringBuilder sb = new StringBuilder("[b]");
            // Next-level text appears only below the level limit, and Max shows exactly when the
            // limit is reached.
            if (curskillinfo.SkillLv < curskillinfo.SkillLevelLimit)
            {
                SkillLvDataRef lvdataRef2 = ConfigMng.Instance.GetSkillLvDataRef(curRuneRef.performanceID, curskillinfo.SkillLv + 1);
                if (lvdataRef2 != null)
                {
                    sb.Append(lvdataRef2.powerOne*100.0f).Append("%\n").Append(lvdataRef2.powerTwo);
                    if (NextSkillDes != null)
                    {
                        NextSkillDes.text = sb.ToString();
                        NextSkillDes.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                if (NextSkillDes != null)
                {
                    NextSkillDes.text = string.Empty;
                    NextSkillDes.gameObject.SetActive(false);
                }
            }
        }
        if (Max != null)
        {
            if (curskillinfo.SkillLv < curskillinfo.SkillLevelLimit)
            {
                Max.SetActive(false);
            }
            else
            {
                Max.SetActive(true);
            }
        }
    }

    void RefreshNeed()
    {
        if (LvUpNeed != null)
        {
            if (curskillinfo == null)
            {
                Debug.LogError("curskillinfo = null");
                return;
            }
            if (UpdateSkill != null)
            {
                UpdateSkill.gameObject.SetActive(curskillinfo.SkillLv < curskillinfo.SkillLevelLimit);
            }
            if (LvUpCoin != null)
            {
                LvUpCoin.text = string.Empty;
            }

            if (curskillinfo.SkillLv < curskillinfo.SkillLevelLimit)
            {

                // Requirements describe the next level, looked up by skill id and level + 1.
                SkillMainLvRef curRef = ConfigMng.Instance.GetSkillMainLvRef(curskillinfo.SkillID, curskillinfo.SkillLv + 1);
                if (curRef == null)
                {
                    Debug.LogError("curRef = null");
                    return;
                }
                // The text is built from text-replace entries around the required level. The level
                // is colored red when it is above the player's.
                if (curRef.learnLv > GameCenter.mainPlayerMng.MainPlayerInfo.Level)
                {
                    if (LvUpNeed != null)
                    {
                        LvUpNeed.text = ConfigMng.Instance.GetTextReplaceConfigRef(55).textReplace + "[FF0000]" + curRef.learnLv + ConfigMng.Instance.GetTextReplaceConfigRef(56).textReplace;
                    }
                }
                else
                {
                    if (LvUpNeed != null)
                    {
                        LvUpNeed.text = ConfigMng.Instance.GetTextReplaceConfigRef(55).textReplace + curRef.learnLv + ConfigMng.Instance.GetTextReplaceConfigRef(56).textReplace;
                    }
                }

                if (curRef.learnCoin > 0)
                {
                    if (LvUpCoin != null)
                    {
                        LvUpCoin.text = curRef.learnCoin.ToString();
                    }
                }

                // A positive skill-point cost is appended after the level requirement.
                if (curRef.learnSp > 0)
                {
                    if (LvUpNeed != null)
                    {
                        LvUpNeed.text = LvUpNeed.text + ConfigMng.Instance.GetTextReplaceConfigRef(57).textReplace + curRef.learnSp + "\n";
                    }
                }
                if(redPoint != null)
                {
                    if (redPoint != null)
                    {
                        // The red point follows CanLearn and is only updated while the skill is
                        // below its limit.
                        redPoint.SetActive(curskillinfo.CanLearn);
                    }
                }
            }
            else
            {
                if (LvUpNeed != null)
                {
                    LvUpNeed.text = string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// 刷新符文
    /// </summary>
    void RefreshRune()
    {
        if (runelist != null)
        {
            runelist.Clear();
            if (curskillinfo != null)
            {
                // The base rune is always listed first. Zero ids in SkillProRune are skipped.
                runelist.Add(curskillinfo.SkillBaseRune);
                for (int i = 0; i < curskillinfo.SkillProRune.Count; i ++)
                {
                    if (curskillinfo.SkillProRune[i] != 0)
                    {
                        runelist.Add(curskillinfo.SkillProRune[i]);
                    }
                }

                if (runeUIContainer != null)
                {
                    runeUIContainer.RefreshItems(runelist, curskillinfo.SkillRuneGet, curskillinfo.SkillCurRune);
                }
            }
        }
    }
    /// <summary>
    /// 刷新技能
    /// </summary>
    void RefreshSkill()
    {
        if(skillContainer != null)
        {
            skillContainer.RefreshItems(GameCenter.skillMng.skillDic);
        }
    }
    /// <summary>
    /// 储存技能配置
    /// </summary>
    private void SetRuneConfig()
    {
        PlayerPrefs.SetInt(GameCenter.skillMng.RuneConfigID, configID);
    }

    private void GetRuneConfig()
    {
        // The saved index sets configID and checks the matching toggle. Without a saved key,
        // toggle 0 is checked.
        if (PlayerPrefs.HasKey(GameCenter.skillMng.RuneConfigID))
        {
            configID = PlayerPrefs.GetInt(GameCenter.skillMng.RuneConfigID);
        }
        SkillConfigTog[configID].value = true;
    }

    void OnChoiseConfig(GameObject obj)
    {
        // Takes the first toggle that is on, loads that configuration, saves the index and applies
        // it. If none is on, the previous configID is saved and applied again.
        if (SkillConfigTog[0].value)
        {
            GameCenter.skillMng.GetSkillConfig(0);
            configID = 0;
        }
        else if (SkillConfigTog[1].value)
        {
            GameCenter.skillMng.GetSkillConfig(1);
            configID = 1;
        }
        else if (SkillConfigTog[2].value)
        {
            GameCenter.skillMng.GetSkillConfig(2);
            configID = 2;
        }
        SetRuneConfig();
        GameCenter.skillMng.SetSkillConfig(configID);
    }

    void OnClickUpdateBtn(GameObject obj, bool _state)
    {
        if(curskillinfo != null)
        {
            if (_state)
            {
                if(longPress != null)
                {
                    // Pressing sets the long-press action to send an upgrade request and starts
                    // it; releasing stops it. The lambda reads curskillinfo each time it fires, so
                    // it follows a skill change during the press.
                    longPress.OnPressEvent = () => { GameCenter.skillMng.C2S_SkillUp(curskillinfo.SkillID); };
                    longPress.OnLongPressBtn();
                }
            }
            else
            {
                longPress.StopPress();
            }
        }
    }
    void OnClickChoiseBtn(GameObject obj)
    {
        if(curskillinfo != null)
        {
            // Sends a rune request for the rune selected in the container with 1014 as the last
            // argument, where activation passes 1013.
            GameCenter.skillMng.C2S_RoneAsk(curskillinfo.SkillID, runeUIContainer.selectRuneUI.CurRuneInfo.ID, 1014);
        }
    }

    /// <summary>
    /// 激活符文
    /// </summary>
    /// <param name="obj"></param>
    void OnClickActiveBtn(GameObject obj)
    {
        string[] param = new string[1];
        RuneInfo info = runeUIContainer.selectRuneUI.CurRuneInfo;
        if(info  == null)
        {
            Debug.LogError("info = null");
            return;
        }
        // A priced rune first shows client message 65 with the price as its parameter. Free runes
        // are requested directly.
        if (info.UnlockPrice > 0)
        {
            param[0] = info.UnlockPrice.ToString();
            // Diamond and bound diamond counts are read at click time and summed in the message's
            // first callback. If the sum is short, client message 137 is shown, and its first
            // callback records this window as the next window and switches to the recharge UI.
            int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
            int bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
            GameCenter.messageMng.AddClientMsg(65, param, (object[] o) =>
            {
                if ((diamond + bandDiamond) < info.UnlockPrice)
                {
                    GameCenter.messageMng.AddClientMsg(137, (object[] a) =>
                    {
                        InventoryUtility.SetNextWndType(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE);
                        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
                    }, (object[] b) => { });
                }
                else
                {
                    GameCenter.skillMng.C2S_RoneAsk(curskillinfo.SkillID, info.ID, 1013);
                }
            }, (object[] a) => { });
        }
        else
        {
            GameCenter.skillMng.C2S_RoneAsk(curskillinfo.SkillID, info.ID, 1013);
        }
    }
}
