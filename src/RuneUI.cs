/*
 * Shows one rune slot from the RuneInfo given to FillInfo, in one of three states: owned, locked
 * by skill level, or unlockable at a cost. Canlock decides between the last two by comparing the
 * rune's required level with the player's level in GameCenter.skillMng.skillDic for the rune's
 * main skill. A click first runs Select, which raises skillMng.SelectRuinEvent with the rune ID,
 * and then raises OnSelectRuneEvent so a container can record the choice. SetChoice and toggleEff
 * handle the selection visuals by dimming or restoring the icon and spawning copies of the effect
 * templates.
 */
using UnityEngine;

public class RuneUI : MonoBehaviour
{

    public UILabel runeName;
    public UISprite runeIcon;
    public GameObject lockicon;
    public GameObject canlock;
    public UILabel unlocklv;
    public UISprite unlockNeedIcon;
    public UILabel unlockNeeds;
    public GameObject canLockNeed;
    public GameObject redPoint;

    //解锁时候的特效
    public GameObject awakeEffect;

    //选中符文后的特效
    public GameObject selectEffect;

    protected RuneInfo runeInfo;

    public System.Action<RuneUI> OnSelectRuneEvent;

    public RuneInfo CurRuneInfo
    {
        get { return runeInfo; }
    }

    /// <summary>
    /// False whenever the main skill is not in skillDic; the short-circuit keeps the dictionary
    /// lookup from running for a missing key. Example: UnlockSkillLv 3 with skill level 5 gives
    /// true.
    /// </summary>
    public bool Canlock
    {
        get { return GameCenter.skillMng.skillDic.ContainsKey(runeInfo.SkillMainId) && runeInfo.UnlockSkillLv <= GameCenter.skillMng.skillDic[runeInfo.SkillMainId].SkillLv; }
    }

    /// <summary>
    /// 获取装备信息
    /// </summary>
    /// <param name="_obj"></param>
    /// <returns></returns>
    public static RuneInfo GetRuneInfo(GameObject _obj)
    {
        // Returns null and logs an error when the object has no RuneUI component.
        RuneUI itemUI = _obj.GetComponent<RuneUI>();
        if (itemUI == null)
        {
            Debug.LogError("请在控件对象上加上<RuneUI>组件!!");
            return null;
        }
        return itemUI.runeInfo;
    }

    // Use this for initialization
	void Start () 
    {
        // The handler is removed before it is added, so it is attached only once even if it was
        // already registered.
        UIEventListener.Get(this.gameObject).onClick -= OnSelectThis;
        UIEventListener.Get(this.gameObject).onClick += OnSelectThis;
	}

    /// <summary>
    /// 点击该对象
    /// </summary>
    /// <param name="obj"></param>
    private void OnSelectThis(GameObject obj)
    {
        // The skill manager is notified before the container's listener runs.
        Select();
        if (OnSelectRuneEvent != null)
        {
            OnSelectRuneEvent(this);
        }
    }

    /// <summary>
    /// 选中符文
    /// </summary>
    private void Select()
    {
        // Does nothing until FillInfo has supplied a rune or while nobody listens to
        // SelectRuinEvent.
        if (GameCenter.skillMng.SelectRuinEvent != null && CurRuneInfo != null)
        {
            GameCenter.skillMng.SelectRuinEvent(CurRuneInfo.ID);
        }
    }

    /// <summary>
    /// 创建装备UI
    /// </summary>
    /// <param name="info">装备信息</param>
    public void FillInfo(RuneInfo info)
    {
        // FillInfo must run before anything else here, because RefreshRune, Canlock and the click
        // path read runeInfo without checking it for null.
        this.runeInfo = info;
        RefreshRune();
    }
   
    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshRune()
    {

        //刷新珠子Icon
        if (runeIcon != null)
            runeIcon.spriteName = runeInfo.RuneIcon;

        if (runeInfo.HaveGot)   //已经获取此符文
        {
            
            if(runeIcon != null)
            runeIcon.gameObject.SetActive(true);
            if (lockicon != null)
            lockicon.SetActive(false);
            if (canlock != null)
            canlock.SetActive(false);
        }
        else
        {
            // The icon stays hidden whether the rune is locked or unlockable; only an owned rune
            // shows it.
            if (runeIcon != null)
                runeIcon.gameObject.SetActive(false);
            
            // Locked: the label shows the skill level that is still needed.
            if (!Canlock)   //所需技能未达饯绾信息
            {
                if (lockicon != null)
                lockicon.SetActive(true);
                if (unlocklv != null)
                unlocklv.text = runeInfo.UnlockSkillLv.ToString();
                if (canlock != null)
                canlock.SetActive(false);
            }
            else  //已达到解锁信息
            {

                // Unlockable: the red point appears when the inventory holds at least UnlockPrice
                // of UnlockItem, e.g. price 2 with 3 owned.
                if (lockicon != null)
                lockicon.SetActive(false);

                //红点
                if (redPoint != null)
                    redPoint.SetActive(GameCenter.inventoryMng.GetNumberByID(runeInfo.UnlockItem) >= runeInfo.UnlockPrice);
                        
                //消耗信息
                if (unlockNeeds != null && canLockNeed != null)
                {
                    // A zero price hides the count label and shows canLockNeed in its place.
                    if (runeInfo.UnlockPrice != 0)
                    {
                        unlockNeeds.text = runeInfo.UnlockPrice.ToString();
                        unlockNeeds.gameObject.SetActive(true);
                        canLockNeed.SetActive(false);
                    }
                    else
                    {
                        unlockNeeds.text = string.Empty;
                        unlockNeeds.gameObject.SetActive(false);
                        canLockNeed.SetActive(true);
                    }
                }
                   
                //消耗icon
                if (unlockNeedIcon != null)
                    unlockNeedIcon.spriteName = ConfigMng.Instance.GetEquipmentRef(runeInfo.UnlockItem).item_res;

                if (canlock != null)
                canlock.SetActive(true);
                // Adds a UIInstanceCtrl if the slot lacks one, then sets its instanceID and
                // registers it through AddToMng.
                UIInstanceCtrl mnginstance = this.gameObject.GetComponent<UIInstanceCtrl>();
                if (mnginstance == null)
                {
                    mnginstance = this.gameObject.AddComponent<UIInstanceCtrl>();
                }
                
                if (mnginstance != null)
                {
                    mnginstance.instanceID = 90;
                    if (mnginstance.instanceID != 0)
                        mnginstance.AddToMng();
                }
                else
                {
                    Debug.logger.Log("该物体上不含instanceCtrl!");
                }
            }
        }

        //设置符文名
        if (runeName != null)
            runeName.text = runeInfo.Name;
    }

     

    /// <summary>
    /// 设置是否被选
    /// </summary>
    /// <param name="_bool"></param>
    public void SetChoice(bool _bool)
    {
        // Does nothing unless awakeEffect is assigned. True restores the icon to full colour and
        // spawns a new active copy of awakeEffect on every call; false dims the icon to 20%.
        if (awakeEffect != null)
        {
            if (_bool)
            {
                runeIcon.color = new Color(1f, 1f, 1f);

                GameObject eff = GameObject.Instantiate(awakeEffect) as GameObject;
                eff.transform.parent = awakeEffect.transform.parent;
                eff.transform.position = awakeEffect.transform.position;
                eff.transform.localScale = awakeEffect.transform.localScale;
                eff.SetActive(true);
            }
            else
            {
                runeIcon.color = new Color(0.2f, 0.2f, 0.2f);
            }
        }

        
    }

    public void toggleEff()
    {
        // Needs a UIToggle on the same object. Switching on spawns a copy of selectEffect and runs
        // Select; switching off destroys the copy it spawned.
        UIToggle toggle = this.gameObject.GetComponent<UIToggle>();
        if (!toggle)
        {
            Debug.LogError("No UItoggle attach! you idiot!");
            return;
        }
        if (toggle.value)
        {
            InstantEffect = Instantiate(selectEffect) as GameObject;
            InstantEffect.transform.position = selectEffect.transform.position;
            InstantEffect.transform.parent = selectEffect.transform.parent;
            InstantEffect.transform.localScale = selectEffect.transform.localScale;
            InstantEffect.SetActive(true);
            
            Select();
        }
        else
        {
            if (InstantEffect != null)
                Destroy(InstantEffect);
        }
    }

    /// <summary>
    /// The last spawned selection effect, kept so that switching the toggle off can destroy it.
    /// </summary>
    GameObject InstantEffect;
    
}
