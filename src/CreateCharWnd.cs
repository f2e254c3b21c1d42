/*
 * Drives the character creation screen, where a class is picked with buttons 3, 6 and 9 and a camp
 * with 2 (blue) or 3 (red). The CurPlayID setter passes the chosen class to the creation stage and
 * rolls a new random name. The CurCampID setter refreshes the camp text and the recommended-camp
 * reward. The enter button checks the name before asking the login manager to create the
 * character. After that, login-manager events lead to a queue request and switch to the queue
 * sub-window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class CreateCharWnd : GUIBase
{
    public QueueSubWnd queueSubWnd;
    public GameObject createManBtn;
    public GameObject createWomanBtn;
    public GameObject createOtherBtn;
    public GameObject campRed;
    public GameObject campBlue;
    public GameObject enterBtn;
    public UIInput newNameField;

    public GameObject cancelBtn;

    public UILabel campDes;
    public ProgressItemUI attackPro;
    public ProgressItemUI defensePro;
    public ProgressItemUI controlPro;
    public GameObject reNameBtn;
    public TweenScale[] tweenScale;
    public UILabel recomandOne;
    public UILabel recomandTwo;

    //推荐领奖
    public GameObject recAward;

    void Awake()
    {
        // Awake selects class 3 and the default camp through the setters, so the first name roll
        // and the camp description happen here.
        this.mutualExclusion = false;

        this.Layer = GUIZLayer.BASE;

        if (createManBtn != null)
        {
            UIEventListener.Get(createManBtn.gameObject).onClick = OnClickCreateManBtn;
        }

        if (createWomanBtn != null)
        {
            UIEventListener.Get(createWomanBtn.gameObject).onClick = OnClickCreateWomanBtn;
        }

        if (createOtherBtn != null)
        {
            UIEventListener.Get(createOtherBtn.gameObject).onClick = OnClickCreateOtherBtn;
        }

        if (enterBtn != null)
        {
            UIEventListener.Get(enterBtn.gameObject).onClick = OnClickEnterBtn;
        }

        if (cancelBtn != null)
        {
            UIEventListener.Get(cancelBtn.gameObject).onClick = OnClickCancelBtn;
        }

        if (reNameBtn != null)
        {
            UIEventListener.Get(reNameBtn.gameObject).onClick = OnClickReNameBtn;
        }

        if (campRed != null)
        {
            UIEventListener.Get(campRed.gameObject).onClick = OnClickCampRed;
        }

        if (campBlue != null)
        {
            UIEventListener.Get(campBlue.gameObject).onClick = OnClickCampBlue;
        }

        if (queueSubWnd != null)
        {
            // Closing the queue sub-window returns to character select.
            queueSubWnd.OnClickClose = GotoSelectChar;
        }

        UIToggle toggle = createManBtn.GetComponent<UIToggle>();
        if (toggle != null)
        {
            toggle.value = true;
            // Since curPlayID starts at -1, this first assignment always runs the setter.
            CurPlayID = 3;
        }

        // DefaultCamp 2 selects the blue toggle and 3 the red one; any other value leaves both
        // toggles as they are.
        CurCampID = GameCenter.loginMng.DefaultCamp;
        switch (CurCampID)
        {
            case 2:
                {
                    campBlue.GetComponent<UIToggle>().value = true;
                    break;
                }
            case 3:
                {
                    campRed.GetComponent<UIToggle>().value = true;
                    break;
                }
            default:
                {
                    break;
                }
        }

        EventDelegate.Set(this.newNameField.onSubmit, NewNameFieldInputChange);
    }

    protected int curPlayID = -1;
    protected int CurPlayID
    {
        get
        {
            return this.curPlayID;
        }
        set
        {
            // Setting the same class again does nothing, so clicking the current class button does
            // not reroll the name.
            if (this.curPlayID != value)
            {
                this.curPlayID = value;

                // The class info table is built lazily the first time it is found empty.
                if (GameCenter.loginMng.createPlayerInfoDic.Count == 0)
                {
                    GameCenter.loginMng.InitCreatePlayerInfo();
                }
                if (GameCenter.loginMng.createPlayerInfoDic.ContainsKey(this.curPlayID))
                {
                    PlayerBaseInfo info = GameCenter.loginMng.createPlayerInfoDic[this.curPlayID] as PlayerBaseInfo;
                    if (info != null)
                    {
                        CharacterCreateStage stage = GameCenter.curGameStage as CharacterCreateStage;
                        if (stage != null)
                        {
                            stage.CurSelectRole = info;
                        }
                    }
                }
                // Every class change replaces the name field with a new random name.
                this.OnClickReNameBtn(this.reNameBtn);
            }
        }
    }

    protected int curCampID = -1;
    protected int CurCampID
    {
        get
        {
            return this.curCampID;
        }
        set
        {
            if (this.curCampID != value)
            {
                this.curCampID = value;
                this.RefreshDes();
            }
        }
    }

    protected bool isStartConnect = false;
    protected float startConnectTime = 0.0f;

    protected void AskQueue(ulong creatCharID)
    {
        GameCenter.loginMng.C2S_AskQueue(creatCharID);
    }

    protected void GotoSelectChar()
    {
        GameCenter.instance.GoSelectChar();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        this.Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.loginMng.OnQueueChange += this.RefreshQueue;
            // A create-char result carries the new character's id, which is used to ask for its
            // queue position.
            GameCenter.loginMng.OnReCreateCharResult += AskQueue;
            
        }
        else
        {
            GameCenter.loginMng.OnQueueChange -= this.RefreshQueue;
            GameCenter.loginMng.OnReCreateCharResult -= AskQueue;
        }
    }

    protected void Refresh()
    {

    }

    protected void RefreshQueue(int queueIndex)
    {
        // Any queue update switches the window to the queue sub-window before showing the
        // position.
        this.curSubGUIType = this.SwitchToSubWnd(SubGUIType.QUEUE);
        if (this.queueSubWnd != null)
        {
            this.queueSubWnd.RefreshQueuePos(queueIndex);
        }
    }

    protected void RefreshDes()
    {
        CampRef campRef = ConfigMng.Instance.GetCampRef(this.curCampID);
        if (campRef != null)
        {
            if (this.campDes != null)
            {
                this.campDes.text = campRef.campDes;
            }
        }

        //推荐领奖
        if (this.CurCampID == GameCenter.loginMng.DefaultCamp)
        {
            if (this.CurCampID == 3)
            {
                this.recomandOne.gameObject.SetActive(true);
                this.recomandTwo.gameObject.SetActive(false);
            }
            else
            {
                this.recomandOne.gameObject.SetActive(false);
                this.recomandTwo.gameObject.SetActive(true);
            }
            this.recAward.SetActive(true);
        }
        else
        {
            this.recAward.SetActive(false);
        }
    }

    protected void OnClickCreateManBtn(GameObject _btn)
    {
        this.CurPlayID = 3;
    }

    protected void OnClickCreateWomanBtn(GameObject _btn)
    {
        this.CurPlayID = 6;
    }

    protected void OnClickCreateOtherBtn(GameObject _btn)
    {
        this.CurPlayID = 9;
    }

    protected void OnClickCampRed(GameObject _obj)
    {
        this.CurCampID = 3;
    }

    protected void OnClickCampBlue(GameObject _obj)
    {
        this.CurCampID = 2;
    }

    /// <summary>
    /// 英文输入法名字的输入框监听
    /// </summary>
    public void  NewNameFieldInputChange()
    {
        // Finds the first character at which the label gets wider than 140 by putting growing
        // prefixes into the field and measuring the label. For example, if the overflow appears at
        // index 6, Remove(6) keeps the first six characters. If the name never overflows, posIndex
        // stays 0 and nothing is cut.
        string nameStr = this.newNameField.value;
        string tmpStr = string.Empty;
        float width = 0.0f;
        int posIndex = 0;
        for (int i = 0; i < nameStr.Length; i++)
        {
            tmpStr += nameStr[i];
            this.newNameField.value = tmpStr;
            width = NGUIMath.CalculateRelativeWidgetBounds(this.newNameField.label.gameObject.transform).size.x;
            if (width > 140.0f)//控制文字的宽度
            {
                posIndex = i;
                break;
            }
            this.newNameField.value = string.Empty;
        }
        posIndex = Mathf.Min(posIndex, nameStr.Length);
        if (posIndex > 0)
        {
            nameStr = nameStr.Remove(posIndex);
        }
        this.newNameField.value = nameStr;
        this.newNameField.value = BadWordChecker.CheckWordLenth(this.newNameField.value, 12); //验证长度
    }

    protected void OnClickEnterBtn(GameObject _btn)
    {
        string charName = this.newNameField.value;
        // A name that contains both '[' and ']' is refused with message 268, the same message used
        // for bad words and failed name checks.
        if (charName.Contains("[") && charName.Contains("]"))
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        if (BadWordChecker.checkBadWord(charName) != null)
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        if (charName != string.Empty)
        {
            if (ActorNameChecker.CheckActorName(charName))
            {
                GameCenter.loginMng.C2S_ReqCreateChar(this.CurPlayID, charName,curCampID);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(268);
            }
        }
        else
        {
            // An empty name gets message 11 instead of 268.
            GameCenter.messageMng.AddClientMsg(11);
        }
    }

    protected void OnClickCancelBtn(GameObject _btn)
    {
        GameCenter.instance.GoPassWord();
    }

    protected void OnClickReNameBtn(GameObject _btn)
    {
        string name = string.Empty;
        // Unity's integer Random.Range excludes its upper bound, so the indexes drawn here run
        // from 0 to NameNumb - 1.
        int MaxCount = ConfigMng.Instance.NameNumb;
        while (true)
        {
            // Each part is drawn from its own random row: one for the prefix and another for the
            // given name.
            StringBuilder builder = new StringBuilder(ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, MaxCount)).prefix);
            string addName = string.Empty;

            // Only class 9 takes the female column; any other class takes the male column.
            if (this.CurPlayID == 9)
            {
                addName = ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, MaxCount)).female;
            }
            else
            {
                addName = ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, MaxCount)).male;
            }
            // Rolling repeats until the given-name column gives a non-empty value.
            if (addName != string.Empty)
            {
                name = builder.Append(addName).ToString();
                break;
            }
        }
        this.newNameField.value = name;
    }

    public void OnClickRefrshScale(UIToggle _toggle, TweenScale _TweenScale)
    {
        for (int i = 0; i < this.tweenScale.Length; i++)
        {
            // The clicked tween is toggled. Any other tween whose x scale is exactly 1 is toggled
            // as well, so a tween still playing is left alone.
            if (!object.Equals(_TweenScale.gameObject, this.tweenScale[i].gameObject))
            {
                if (this.tweenScale[i].transform.localScale.x == 1.0f)
                {
                    this.tweenScale[i].Toggle();
                }
            }
            else
            {
                _TweenScale.Toggle();
            }
        }
    }
}
