/*
 * Panel for one power slot of a piece of equipment. Init stores the slot info and equipment and
 * shows one state: player level too low, equipment level too low, locked with unlock costs, or
 * open with level, attribute and upgrade costs. Shortfalls are coloured red. The buttons send
 * unlock or upgrade requests by the slot's CurPowerFurnRef.id, and AfterUpdateLevelRefresh takes
 * new info to redraw the open view. Where a powerDef label exists, the open view also fills a
 * description chosen by the equipment's NeedProf, using values from the player's intelligence and
 * attack.
 */
using System.Collections;
using UnityEngine;

public class PowePotUI : MonoBehaviour {

    public UILabel name;
    public UIButton updateLevel;
    public UILabel powerValue;
    public UILabel needMaterial;
    public UILabel neddMaterialNum;
    public UILabel needCoinNum;
    public UILabel curLv;

    public UILabel openLv;
    public UILabel openNeedMaterial;
    public UILabel openNeedMaterialNum;
    public UILabel openNeedCoinNum;
    public UIButton openBtn;
    
    public GameObject openLvObj;
    public GameObject openObj;
    public GameObject closeObj;
    public GameObject canUpLevelObj;
    public GameObject maxLevelObj;
    public GameObject openEPLvObj;

    /// <summary>
    /// Set by Init and AfterUpdateLevelRefresh. Most methods dereference it, so Init must run
    /// before the buttons or backpack updates fire.
    /// </summary>
    protected PowePotUIInfo curInfo;
    protected EquipmentInfo curEqInfo;

    protected float UpdateLvCD = 0f;

    public GameObject def;
    public UILabel powerDef;
    void Awake()
    {
        UIEventListener.Get(updateLevel.gameObject).onClick = UpdateLevel;
        UIEventListener.Get(openBtn.gameObject).onClick = Open;

        if (powerDef != null)
        {
            // Only panels with a powerDef label listen for RefPowerUI, and removing first keeps a
            // single subscription.
            GameCenter.sceneMng.RefPowerUI -= InitOpenObj;
            GameCenter.sceneMng.RefPowerUI += InitOpenObj;
        }
    }

    void OnEnable()
    {
        // The material labels follow backpack changes while the panel is enabled.
        GameCenter.inventoryMng.OnBackpackUpdate -= UpdateMaterialNum;
        GameCenter.inventoryMng.OnBackpackUpdate += UpdateMaterialNum;
        if (powerDef != null)
        {
            GameCenter.sceneMng.RefPowerUI -= InitOpenObj;
            GameCenter.sceneMng.RefPowerUI += InitOpenObj;
        }
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= UpdateMaterialNum;
        GameCenter.sceneMng.RefPowerUI -= InitOpenObj;
    }

    public void Init(PowePotUIInfo _info, EquipmentInfo _eq)
    {
        if (_info == null)
        {
            Debug.LogError("_info==null");
            return;
        }
        curInfo = _info;
        curEqInfo = _eq;

        // openObj shows when the player level suffices and the slot is open. closeObj shows when
        // the equipment and player levels suffice but the slot is locked. openLvObj shows when the
        // player level is too low, and openEPLvObj when the equipment level is too low.
        openObj.SetActive(curInfo.PlayerLevelIsEnough && curInfo.IsOpen);
        closeObj.SetActive(curEqInfo.PropLv >= curInfo.RequireEpLv && curInfo.PlayerLevelIsEnough && !curInfo.IsOpen);
        openLvObj.SetActive(!curInfo.PlayerLevelIsEnough);
        openEPLvObj.SetActive(curEqInfo.PropLv < curInfo.RequireEpLv);
        if (openLvObj.activeSelf)
        {
            InitOpenLvObj();
            // The player level notice takes priority, so the equipment level notice is hidden
            // alongside it.
            openEPLvObj.SetActive(false);
        }
        if (openObj.activeSelf)
        {
          
            InitOpenObj();
        }
        if (closeObj.activeSelf)
        {
            InitCloseObj();
        }
    }

    private void InitOpenLvObj()
    {
        openLv.text = curInfo.NeedPlayerLv.ToString();
    }

    public void InitOpenObj()
    {
       
        bool _isMaxLevel = curInfo.IsMaxLevel;
        canUpLevelObj.SetActive(!_isMaxLevel);
        maxLevelObj.SetActive(_isMaxLevel);
        powerValue.text = curInfo.Attribution;
        name.text = curInfo.Name;
        curLv.text = " Lv." + curInfo.Level;
        if (canUpLevelObj.activeSelf)
        {
            needMaterial.text = curInfo.NeedItemName;
            neddMaterialNum.text = curInfo.LevelUpNeedItemNumText;
            needCoinNum.text = curInfo.LevelUpNeedCoinNum.ToString();
            updateLevel.isEnabled = curInfo.UpLevelMaterialIsEnough;
        }
        if (powerDef != null)
        {
            // Only the values 3, 6 and 9 set a text and fill its placeholders; any other value
            // leaves powerDef unchanged.
            int id = curEqInfo.NeedProf;
            switch (id)
            {
                case 9:
                    powerDef.text = ConfigMng.Instance.GetParaRef(918).des;
                    ShowPowerPotDef(9);
                    break;
                case 6:
                    powerDef.text = ConfigMng.Instance.GetParaRef(917).des;
                    ShowPowerPotDef(6);
                    break;
                case 3:
                    powerDef.text = ConfigMng.Instance.GetParaRef(916).des;
                    ShowPowerPotDef(3);
                    break;
            }
        }
        if (canUpLevelObj.activeSelf)
        {
            string[] hasNeedText = neddMaterialNum.text.Split('/');
            // The count text is expected as have/need. For example, 3/5 turns red because 3 is
            // less than 5. Both parts must be integers, or int.Parse throws.
            if (hasNeedText.Length >= 2 && int.Parse(hasNeedText[0]) < int.Parse(hasNeedText[1]))
            {
                neddMaterialNum.text = "[ff0000]" + neddMaterialNum.text;
            }
        }

        // The coin cost turns red when it exceeds the player's gold, for example 5000 needed
        // against 3000 held.
        if (curInfo.LevelUpNeedCoinNum > GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
        {
            UnityEngine.Debug.Log("222222");
            needCoinNum.text = "[ff0000]" + curInfo.LevelUpNeedCoinNum;
        }
    }

    private void InitCloseObj()
    {
        openNeedMaterial.text = curInfo.NeedItemName;
        openNeedMaterialNum.text = curInfo.OpenNeedItemNumText;
        openNeedCoinNum.text = curInfo.OpenNeedCoinNum.ToString();
        openBtn.isEnabled = curInfo.OpenMaterialIsEnough;
        // The def object is shown only when the unlock materials suffice.
        def.SetActive(openBtn.isEnabled);
        if (curInfo.OpenNeedCoinNum > GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
        {
            openNeedCoinNum.text = "[ff0000]" + curInfo.OpenNeedCoinNum;
        }
    }

    private void UpdateMaterialNum()
    {
        // Rewrites only the material name and count text.
        needMaterial.text = curInfo.NeedItemName;
        neddMaterialNum.text = curInfo.LevelUpNeedItemNumText;
    }

    private void UpdateLevel(GameObject _obj)
    {
        UpdateLvCD = 0f;
        StartCoroutine(DelayUpdateLv());
        // The upgrade request goes out with CurPowerFurnRef.id only when an info is set and the
        // slot is below max level.
        if (curInfo != null && !curInfo.IsMaxLevel)
        {
            GameCenter.inventoryMng.C2S_UpPowerPotLevel(curInfo.CurPowerFurnRef.id);
            StopCoroutine(DelayUpdateLv());
        }
        else
        {
            StopCoroutine(DelayUpdateLv());
        }
    }

    private IEnumerator DelayUpdateLv()
    {
        yield return UpdateLv();
    }

    private float UpdateLv()
    {
        UpdateLvCD += Time.deltaTime;
        if (UpdateLvCD >= 0.3 || Time.deltaTime <= 0f)
        {
            return UpdateLvCD;
        }
        else
        {
            UpdateLv();
            return UpdateLvCD;
        }
    }

    /// <summary>
    /// Takes the info from an upgrade result and redraws only the open view; curEqInfo and the
    /// other state objects stay as they were.
    /// </summary>
    public void AfterUpdateLevelRefresh(PowePotUIInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info==null");
            return;
        }
        curInfo = _info;
        InitOpenObj();
    }

    private void Open(GameObject _obj)
    {
        if (curInfo != null)
        {
            // Asks the server to unlock the slot identified by CurPowerFurnRef.id.
            GameCenter.inventoryMng.C2S_OpenPowerPot(curInfo.CurPowerFurnRef.id);
        }
        else
        {
            Debug.LogError("curInfo == null");
        }
    }

    void OnDestroy()
    {
        curEqInfo = null;
        curInfo = null;
    }

    public void ShowPowerPotDef(int id)
    {

        // Worked case 3: intelligence 200, powerOne 2, powerTwo 100 and attack 1000 give 200*2 +
        // 100 + 0.3*1000 = 800. Convert.ToInt32 rounds the double to the nearest integer, with
        // ties going to even.
        int inttemp = GameCenter.curMainPlayer.actorInfo.PowerWis;
        double inttemp1 = 0.01 * inttemp;
        int Att=GameCenter.mainPlayerMng.MainPlayerInfo.Attack;
        int powerOne = 0;
        switch (id)
        {
            case 3:
                powerOne = System.Convert.ToInt32(inttemp * ConfigMng.Instance.GetSkillLvDataRef(9981, 1).powerOne + ConfigMng.Instance.GetSkillLvDataRef(9981, 1).powerTwo + 0.3 * Att);
                break;
            case 6:
                powerOne = System.Convert.ToInt32(inttemp * ConfigMng.Instance.GetSkillLvDataRef(9982, 1).powerOne + ConfigMng.Instance.GetSkillLvDataRef(9982, 1).powerTwo + 1 * Att);
                break;
            case 9:
                powerOne = System.Convert.ToInt32(inttemp * ConfigMng.Instance.GetSkillLvDataRef(9983, 1).powerOne + ConfigMng.Instance.GetSkillLvDataRef(9983, 1).powerTwo + 0.25 * Att);
                break;
        }
        // #0# becomes intelligence, #1# becomes intelligence times 0.01 (200 gives 2), and #2#
        // becomes the computed power. Placeholders that are absent are skipped.
        if (powerDef.text.Contains("#0#"))
        {
            powerDef.text = powerDef.text.Replace("#0#", inttemp.ToString());
        }
        if (powerDef.text.Contains("#1#"))
        {
            powerDef.text = powerDef.text.Replace("#1#", inttemp1.ToString());
        }
        if (powerDef.text.Contains("#2#"))
        {
            powerDef.text = powerDef.text.Replace("#2#", powerOne.ToString());
        }
    }
}
