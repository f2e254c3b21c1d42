/*
 * Builds one entourage card from an EntourageInfo and its EntourageRef config, showing either
 * soul-collection progress or, once active, level, stars, remaining count and fight controls.
 * SetData first clears the panels that only some states use, then turns on the ones for the
 * current state and rebinds every click handler, so it can be called again on the same card.
 * Button clicks send requests through GameCenter.entourageMng; CreateNew instantiates the card
 * prefab and returns its component.
 */
using UnityEngine;
using System;

public class EntourageUI : MonoBehaviour {
    public GameObject enableObj;
    public GameObject canGetObj;
    public UILabel nameLab;
    public UILabel levLab;
    public UILabel processLab;
    public UISlider slider;
    public UISlider star;
    public UISpriteEx enRoleIcon;
    public GameObject isUsingIcon;
    public UILabel leftTimesLab;
    public GameObject leftTimesObj;
    public UIButton usingBtn;
    public UIButton cancelUseBtn;
    public GameObject readyObj;
    public UITimer timer;
    protected int curCD;

    public void SetData(EntourageInfo _data, UIEventListener.VoidDelegate _callback)
    {
        // SetAllFalse hides only the panels some branches leave untouched; the fight buttons,
        // timer and star bar are set explicitly in each branch below.
        SetAllFalse();
        EntourageRef cfg = ConfigMng.Instance.GetEntourageRef(_data.ConfigID);
        // On a missing config the card stays cleared and none of the click handlers below are
        // rebound, so any handlers from an earlier call stay attached.
        if (cfg == null)
        {
            UnityEngine.Debug.Log("-null------------" + _data.ConfigID);
            return;
        }

        nameLab.text = "[b]" + cfg.petname;
        enRoleIcon.spriteName = cfg.pic;

        if (!_data.IsActive)
        {
            usingBtn.gameObject.SetActive(false);
            cancelUseBtn.gameObject.SetActive(false);
            readyObj.SetActive(false);
            timer.gameObject.SetActive(false);
            isUsingIcon.SetActive(false);
            leftTimesObj.SetActive(false);
            star.gameObject.SetActive(false);
            enRoleIcon.IsGray = UISpriteEx.ColorGray.Gray;

            // Example: 3 of 10 souls shows "3/10" and a slider at 0.3; once the count reaches the
            // requirement the claim object replaces the progress bar.
            if (_data.CurSoulNum < cfg.needSoulNum)
            {
                slider.gameObject.SetActive(true);
                processLab.gameObject.SetActive(true);
                processLab.text = "[b]" + _data.CurSoulNum.ToString() + "/" + cfg.needSoulNum.ToString();
                slider.value = (float)_data.CurSoulNum / (float)cfg.needSoulNum;
            }
            else
            {
                canGetObj.SetActive(true);
            }
        }
        else
        {
            star.gameObject.SetActive(true);
            // The star bar is scaled to six stars, so 3 stars gives 0.5.
            star.value = _data.CurStarNum / 6f;
            enRoleIcon.IsGray = UISpriteEx.ColorGray.normal;
            enableObj.SetActive(true);
            levLab.gameObject.SetActive(true);
            levLab.text = "[b]" + _data.CurLevel.ToString();
            leftTimesObj.SetActive(true);

            // The later of the two cooldown end times wins, and both are compared with whole
            // seconds of Time.time.
            if (GameCenter.entourageMng.EntourageCD > GameCenter.entourageMng.FightCD)
            {
                curCD = GameCenter.entourageMng.EntourageCD;
            }
            else
            {
                curCD = GameCenter.entourageMng.FightCD;
            }

            usingBtn.gameObject.SetActive(!_data.IsUsing && !(curCD > (int)Time.time));
            cancelUseBtn.gameObject.SetActive(_data.IsUsing && !(curCD > (int)Time.time));
            timer.gameObject.SetActive(curCD > (int)Time.time);

            if (curCD > (int)Time.time)
            {
                // The end time is moved from Time.time to the realtimeSinceStartup base the timer
                // counts against. Example: curCD 100, Time.time 90, realtime 95 gives 105.
                timer.StartTimer(curCD - (int)Time.time + (int)Time.realtimeSinceStartup);
                usingBtn.isEnabled = false;
                cancelUseBtn.isEnabled = false;
                // On timeout the buttons are restored from the IsUsing value of the _data captured
                // here, not from any later state.
                timer.onTimeOut = ((x) =>
                {
                    usingBtn.isEnabled = true;
                    cancelUseBtn.isEnabled = true;
                    timer.gameObject.SetActive(false);
                    usingBtn.gameObject.SetActive(!_data.IsUsing);
                    cancelUseBtn.gameObject.SetActive(_data.IsUsing);
                });
            }

            isUsingIcon.SetActive(_data.IsUsing);
            leftTimesLab.text = "[b]" + _data.LeftTime.ToString();
        }

        // Assigning with = replaces the handler from a previous SetData call. Activation sends
        // ASKACTIVE and then ASKSINGLEENTOURAGE.
        UIEventListener.Get(canGetObj).onClick = ((x) =>
        {
            GameCenter.entourageMng.C2S_Entourage(_data.ConfigID, EntourageActionType.ASKACTIVE);

            GameCenter.entourageMng.C2S_Entourage(_data.ConfigID, EntourageActionType.ASKSINGLEENTOURAGE);
        });

        UIEventListener.Get(usingBtn.gameObject).onClick = ((y) =>
        {
            GameCenter.entourageMng.C2S_Entourage(_data.ConfigID, EntourageActionType.ASKTOFIGHT);
        });

        UIEventListener.Get(cancelUseBtn.gameObject).onClick = ((z) =>
        {
            GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.CANCELFIGHT);
        });

        // Removing before adding keeps the same callback from being attached twice when the card
        // is refreshed. The config is passed to it through the listener's parameter.
        UIEventListener.Get(enableObj).onClick -= _callback;
        UIEventListener.Get(enableObj).onClick += _callback;
        UIEventListener.Get(enableObj).parameter = cfg;
    }

    private void SetAllFalse()
    {
        enableObj.SetActive(false);
        slider.gameObject.SetActive(false);
        processLab.gameObject.SetActive(false);
        canGetObj.SetActive(false);
        levLab.gameObject.SetActive(false);
    }

    public static EntourageUI CreateNew(Transform _parent)
    {
        GameObject cardObj = null;
        UnityEngine.Object resObj = exResources.GetResource(ResourceType.GUI, "Soldier/Single_card");
        cardObj = Instantiate(resObj) as GameObject;
        cardObj.transform.parent = _parent;
        cardObj.SetActive(true);
        resObj = null;
        cardObj.transform.localPosition = Vector3.zero;
        cardObj.transform.localScale = Vector3.one;

        EntourageUI script = cardObj.GetComponent<EntourageUI>();

        if (script == null)
        {
            script = cardObj.AddComponent<EntourageUI>();
        }

        return script;
    }
}
