/*
 * Popup shown when a hero's star rank rises. ShowStarUpWnd turns the current and next star into
 * fractions of maxStar (6) and sets the bar to the current fraction. It then fills the
 * PropUpUIContainer with the stat changes and spawns a star effect at the new star's position.
 * Finally it moves the bar to the next fraction, either after a delay or at once. The confirm
 * button releases the STARUP window through the UI manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StarUpUI:GUIBase 
{

    public UILabel nameLab;
    public UISlider slider;
    public UIButton sureBtn;

    public PropUpUIContainer uiParent;

    public GameObject eff;

    protected float curStarPercent;
    protected float nextStarPecent;

    protected float maxStar = 6f;

    protected float stayTime = 0.5f;
    public float StayTime
    {
        get { return stayTime; }
        set { stayTime = value; }
    }

    public StarUpUI()
	{
	}
	
	/// <summary>
	/// Plain assignment replaces any earlier click handler on the button. The popup gets a fixed
	/// position and sits on the top window layer without mutual exclusion.
	/// </summary>
	void Awake ()
    {
        sureBtn.gameObject.SetActive(true);
        UIEventListener.Get(sureBtn.gameObject).onClick = CloseThisWnd;

        transform.localPosition = new Vector3(-244f, 172f, 0);

        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;

	}

    /// <summary>
    /// 显示武将星级提升界面
    /// </summary>
    /// <param name="_curStar">当前武将星级</param>
    /// <param name="_nextStar">目标武将星级</param>
    public void ShowStarUpWnd(List<ProperSinger> _propList, int _curStar, int _nextStar, bool _state)
    {
         // Example: going from 2 to 3 stars gives 0.333 then 0.5.
         curStarPercent = (float)_curStar / maxStar;
         nextStarPecent = (float)_nextStar / maxStar;

        slider.value = curStarPercent;

        SetPropList(_propList, _state, _nextStar);

    }

    /// <summary>
    /// 设置属性列表
    /// </summary>
    private void SetPropList(List<ProperSinger> _propList, bool _state, int _nextStar)
    {
        //设置属性列表
        uiParent.AddProperty(_propList);

        PlayEffect(_nextStar);

        if (_state)
        {
            //播放经验条增加动画
            StartCountDown();
        }
        else
        {
            // Lerp at t = 1 returns nextStarPecent, so the bar jumps straight to the target.
            slider.value = Mathf.Lerp(curStarPercent, nextStarPecent, 1f);
        }
    }

    /// <summary>
    /// 关闭武将星级提升界面
    /// </summary>
    private void CloseThisWnd(GameObject go)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.STARUP);
    }

    /// <summary>
    /// 开启武将星级进度倒计时
    /// </summary>
    private void StartCountDown()
    {
        StartCoroutine(CountDown(stayTime));
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    /// <param name="_time"></param>
    /// <returns></returns>
    private IEnumerator CountDown(float _time)
    {

        // Each step waits one second and subtracts 1. The bar is set once _time drops below zero:
        // a stayTime of 0.5 takes about 1 s, and a stayTime of 2 takes about 3 s.
        yield return new WaitForSeconds(1f);

        _time -= 1;
        if (_time < 0)
        {
            slider.value = nextStarPecent;
        }
        else
        {
            StopCoroutine("CountDown");
            StartCoroutine(CountDown(_time));
        }
    }

    /// <summary>
    /// 播放武将升级时的星星特效
    /// </summary>
    private void PlayEffect(int _nextStar)
    {
        // Star n sits 35 units apart, starting at x = 162: star 3 gives 232. The template itself
        // is moved and the copy is then placed on it.
        eff.transform.localPosition = new Vector3(162 + 35 * (_nextStar - 1), eff.transform.localPosition.y, eff.transform.localPosition.z);

        GameObject go = GameObject.Instantiate(eff) as GameObject;
        go.transform.parent = eff.transform.parent;
        go.transform.localPosition = eff.transform.localPosition;
        go.transform.localScale = eff.transform.localScale;
        go.SetActive(true);
    }
}
