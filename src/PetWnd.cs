/*
 * Main pet window: it asks the server for the pet list, shows the pets sorted by PetComparer in an
 * item grid, and shows details and a model preview for the clicked pet. Picking a pet sets
 * petMng.CurChosePet and raises OnInit, OnChosePet and OnBackCallImpro, which refresh the sub
 * windows chosen by the four tab toggles. Summon and recall send a request and set a flag, and
 * Refresh uses that flag to reselect a pet when OnGetPetEvent arrives. Pickup and recovery toggles
 * are loaded from the pet manager in Awake and written back in ClickClose. A red point marks
 * improvement when food is held and an active or in-use pet is not full.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PetWnd : GUIBase
{
    public UIToggle[] toggles;
    public UILabel[] petAbilityLab = new UILabel[2];
    public UILabel fightShow;
    public UILabel expPlus;
    public UILabel areaplus;
    /// <summary>
    /// Set by ClickActivePet and cleared by the next Refresh, which then reselects the first pet in
    /// sorted order.
    /// </summary>
    private bool activePet;
    /// <summary>
    /// Set by ClickCancelPet and cleared by the next Refresh, which then re-clicks the current pet
    /// so its details show the new state.
    /// </summary>
    private bool cancelActivePet;
    public UILabel desLab;
    public UILabel petNumLab;
    public UIButton activeBtn;
    public UIButton cancelBtn;
    public UIButton closeBtn;
    public GameObject notGetObj;

    public PetItemUI petItemUI;
    public UIExGrid panel;
    public UITexture modelTexture;

    /// <summary>
    /// Pickup toggles are stored inverted: a checked toggle means false in petMng.PickupList.
    /// Recovery toggles are stored as they are.
    /// </summary>
    public UIToggle[] pickupToggle = new UIToggle[3];
    public UIToggle[] recoveryToggle = new UIToggle[3];
    public GameObject pickupObj;
    public GameObject recoveryObj;
    protected PetInfo curInfo;
    protected List<bool> pickupList = new List<bool>();
    protected  List<bool> recoveryList = new List<bool>();
    /// <summary>
    /// Item cells keyed by position in the sorted infoList. Cells are reused across refreshes, so
    /// cell i can show a different pet each time.
    /// </summary>
    private Dictionary<int, PetItemUI> allItems = new Dictionary<int, PetItemUI>();
    protected List<PetInfo> infoList = new List<PetInfo>();

    public GameObject improveRedPoint;    

    /// <summary>
    /// Set when a pet is picked. Update clears it once the preview is drawn.
    /// </summary>
    private bool isRefreshPrev=true;//是否刷新模型
    /// <summary>
    /// Starts above 2.0, so the first preview in Update is not delayed.
    /// </summary>
    private float timer=2.1f;
   
    #region MonoBehaviour

    /// <summary>
    /// ClickToggele(null) opens the sub window of whichever tab toggle is already on before any
    /// click.
    /// </summary>
    private void Awake()
    {
        GameCenter.petMng.C2S_AskPetList();
        mutualExclusion = true;
        ClickToggele(null);
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = ClickClose;
        }
        for (int i = 0; i < GameCenter.petMng.PickupList.Count; i++)
        {
            if (pickupToggle.Length > i)
            {
                // Inverted on load to match the inverse mapping used in ClickClose.
                pickupToggle[i].value = !GameCenter.petMng.PickupList[i];
            }
        }
        for (int i = 0; i < GameCenter.petMng.RecoveryList.Count; i++)
        {
            // Unlike the pickup loop, this has no length check, so RecoveryList must not be longer
            // than recoveryToggle.
            recoveryToggle[i].value = GameCenter.petMng.RecoveryList[i];
        }
        for (int i = 0; i < toggles.Length; i++)
        {
            UIEventListener.Get(toggles[i].gameObject).onClick += ClickToggele;
        }
        // The skill tab (index 2) is clickable and on only when the player's level reaches openLvl
        // of config entry 71.
        if (toggles.Length>=4)
        {
            SysOpenRef tempRef = ConfigMng.Instance.GetSysOpenRef(71);
            //按钮状态
            toggles[2].GetComponent<BoxCollider>().enabled = GameCenter.curMainPlayer.Level >= tempRef.openLvl;
            toggles[2].Set(GameCenter.curMainPlayer.Level >= tempRef.openLvl);
        }
    }
    #endregion
    protected override void OnOpen()
    {
        base.OnOpen();
        // Both panels are shown again on every open, because Refresh may have hidden them.
        pickupObj.SetActive(true);
        recoveryObj.SetActive(true);
        RefreshImprovementRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Detaches the preview camera from the texture before clearing the model.
        if (modelTexture!=null)
        {
            if (GameCenter.cameraMng!=null && GameCenter.cameraMng.previewCamera!=null)
            {
                GameCenter.cameraMng.previewCamera.targetTexture = null;
            }            
            modelTexture.mainTexture = null;
        }
        GameCenter.previewManager.ClearModel();
    }

    /// <summary>
    /// Refresh runs only when the pet manager raises OnGetPetEvent. The red point is also
    /// recomputed on every backpack update.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.petMng.OnGetPetEvent += Refresh;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshImprovementRedPoint;

        }           
        else
        {
            GameCenter.petMng.OnGetPetEvent -= Refresh;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshImprovementRedPoint;
        }
    }

    /// <summary>
    /// Maps the requested sub window to its tab: foundation is 0, improvement 1, skill 2, collect
    /// 3.
    /// </summary>
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            case SubGUIType.PETFOUDATION:
                if (toggles.Length>=1 && toggles[0].gameObject!=null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.PETIMPROVEMENT:
                if (toggles.Length >= 2 && toggles[1].gameObject != null)
                {
                    toggles[1].value = true;
                }
                break;
            case SubGUIType.PETSKill:
                if (toggles.Length >= 3 && toggles[2].gameObject != null)
                {
                    toggles[2].value = true;
                }
                break;
            case SubGUIType.PETCOLLECT:
                if (toggles.Length >= 4 && toggles[3].gameObject != null)
                {
                    toggles[3].value = true;
                }
                break;
            default:
                break;
        }
    }



    #region MyRegion
    /// <summary>
    /// Rebuilds the pet list from petMng.PetDic, sorted so pets in use come first, then active
    /// pets, then by Prof. It then decides which pet to select and updates the counts. For example,
    /// 3 active or in-use pets out of 5 shows "3/5" and hides the pickup panel.
    /// </summary>
    private void Refresh()
    {
        infoList.Clear();
        // k always equals i here. Both count the pets placed.
        int k = 0;//遍历的宠物
        int l = 0;//已出战宠物
        foreach (PetInfo info in GameCenter.petMng.PetDic.Values)
        {
            infoList.Add(info);
        }
        infoList.Sort(PetComparer.Instance);
        for (int i = 0; i < infoList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                PetItemUI petItem = CreateNew(panel.transform, k);
                petItem.SetData(infoList[i], RefreshPetDetails);
                allItems[i] = petItem;
            }
            else
            {
                allItems[i].SetData(infoList[i], RefreshPetDetails);
                allItems[i].gameObject.SetActive(true);
            }
            if (infoList[i].IsActive || infoList[i].IsUsing)
            {
                l++;
            }
            k++;
        }
        if (panel != null)
        {
            panel.Reposition();
        }

        bool isHave=false;
        for (int i = 0; i < infoList.Count; i++)
        {
            // Compares by reference, so only the same PetInfo object as the current selection
            // counts as still present.
            if (infoList[i]==curInfo)
            {
                isHave = true;
                if (cancelActivePet)
                {
                    cancelActivePet = false;
                    allItems[i].SendMessage("OnClick", allItems[i].petObj, SendMessageOptions.RequireReceiver);
                }
                break;
            }
        }

        // When there is no selection yet, or the selected object is gone, the first sorted pet is
        // clicked, which calls RefreshPetDetails through the cell.
        if (!isHave)
        {
            allItems[0].SendMessage("OnClick", allItems[0].petObj, SendMessageOptions.RequireReceiver);
        }

        // This runs after the block above, so curInfo has been set by now through the click that
        // fires RefreshPetDetails.
        if (curInfo.IsActive || curInfo.IsUsing)
        {
            if (activePet)
            {
                allItems[0].SendMessage("OnClick", allItems[0].petObj, SendMessageOptions.RequireReceiver);
                activePet = false;
            }
        }
        // More than 2 pets active or in use hides the pickup panel, and more than 4 also hides the
        // recovery panel.
        if (l > 2)
        {
            pickupObj.SetActive(false);
        }
        if (l > 4)
        {
            recoveryObj.SetActive(false);
        }
        petNumLab.text = l + "/" + GameCenter.petMng.PetDic.Count;
        if (GameCenter.petMng.OnBackCallImpro!=null)
        {
            GameCenter.petMng.OnBackCallImpro(curInfo);
        }
    }

    /// <summary>
    /// Reads the PetInfo stored as the clicked object's listener parameter. OnInit must be raised
    /// before OnChosePet so PetSkillWnd resets its state before it refreshes.
    /// </summary>
    private void RefreshPetDetails(GameObject go)
    {
        curInfo = UIEventListener.Get(go).parameter as PetInfo;

        isRefreshPrev=true;

        if (curInfo!=null)
        {
            GameCenter.petMng.CurChosePet = curInfo;
        }
        if (GameCenter.petMng.OnInit != null)
        {
            GameCenter.petMng.OnInit();
        }
        if (GameCenter.petMng.OnChosePet!=null)
        {
            GameCenter.petMng.OnChosePet();
        }
        // petAbilityLab is created with two labels, so this loop expects at most two buff
        // descriptions.
        for (int i = 0; i < curInfo.BuffDesList.Count; i++)
        {
            petAbilityLab[i].text = curInfo.BuffDesList[i];
        }
        desLab.text = curInfo.PetDes;
        notGetObj.SetActive(!curInfo.IsActive && !curInfo.IsUsing);
        activeBtn.gameObject.SetActive(curInfo.IsActive);
        cancelBtn.gameObject.SetActive(curInfo.IsUsing);

        if (GameCenter.petMng.OnBackCallImpro!=null)
        {
            GameCenter.petMng.OnBackCallImpro(curInfo);
        }
        // The handlers are assigned with =, not +=, so repeated picks do not stack them.
        UIEventListener.Get(activeBtn.gameObject).onClick = ClickActivePet;
        UIEventListener.Get(cancelBtn.gameObject).onClick = ClickCancelPet;
        fightShow.text = curInfo.Fighting.ToString();
        expPlus.text = ConfigMng.Instance.GetPetRef(curInfo.Prof).buffOneDes;
        areaplus.text = ConfigMng.Instance.GetPetRef(curInfo.Prof).buffTwoDes;
    }

    /// <summary>
    /// Draws at most one preview every 2 seconds. For example, if a pet is picked 0.5 seconds after
    /// the last preview, the next one appears when timer reaches 2.0.
    /// </summary>
    private void Update()
    {
        timer += Time.deltaTime;
        if (timer>=2.0f &&isRefreshPrev==true && curInfo != null)
        {
            timer = 0;
            GameCenter.previewManager.TryPreviewSingelMonster(curInfo.PetRefData.previewsMonsterId, modelTexture, PreviewConfigType.Task, "idle2");
            isRefreshPrev = false;
        }
       
    }

    /// <summary>
    /// Sends request 12 with the pet's Prof and swaps the buttons at once, before any reply. The
    /// activePet flag is acted on by the next Refresh.
    /// </summary>
    private void ClickActivePet(GameObject go)
    {
        GameCenter.petMng.C2S_ActivePetList(12, curInfo.Prof);
        activePet = true;
        activeBtn.gameObject.SetActive(false);
        cancelBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same as ClickActivePet but sends request 13 and sets cancelActivePet.
    /// </summary>
    private void ClickCancelPet(GameObject go)
    {
        GameCenter.petMng.C2S_ActivePetList(13, curInfo.Prof);
        cancelActivePet = true;
        activeBtn.gameObject.SetActive(true);
        cancelBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Saves the toggles back to the pet manager before closing: pickup inverted, recovery as is.
    /// For example, a checked first pickup toggle stores false.
    /// </summary>
    private void ClickClose(GameObject go)
    {
        pickupList.Clear();
        recoveryList.Clear();

        for (int i = 0; i < pickupToggle.Length; i++)
        {
            if (pickupToggle[i].value)
            {
                pickupList.Add(false);
            }
            else
            {
                pickupList.Add(true);
            }
        }

        for (int i = 0; i < recoveryToggle.Length; i++)
        {
            if (recoveryToggle[i].value)
            {
                recoveryList.Add(true);
            }
            else
            {
                recoveryList.Add(false);
            }
        }
        GameCenter.petMng.PickupList = pickupList;
        GameCenter.petMng.RecoveryList = recoveryList;

        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        GameCenter.uIMng.ReleaseGUI(GUIType.PET);
    }

    /// <summary>
    /// Places the new cell under the grid with zero local position and unit scale. panel.Reposition
    /// in Refresh then lays it out.
    /// </summary>
    protected PetItemUI CreateNew(Transform _panel, int _index)
    {
        PetItemUI item = Instantiate(petItemUI) as PetItemUI;
        item.transform.parent = _panel;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }

    #endregion

    #region 从窗口内
    /// <summary>
    /// Opens the sub window for each tab whose toggle is on.
    /// </summary>
    private void ClickToggele(GameObject gg)
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].value)
            {
                ChangePetSonWnd(i);
            }
        }
    }
    /// <summary>
    /// Every tab switch also raises OnBackCallImpro with the current pet, which may be null before
    /// any pet is picked.
    /// </summary>
    private void ChangePetSonWnd(int index)
    {
        switch (index)
        {
            case 0:
                SwitchToSubWnd(SubGUIType.PETFOUDATION);
                if (GameCenter.petMng.OnBackCallImpro!=null)
                {
                    GameCenter.petMng.OnBackCallImpro(curInfo);
                }
                break;
            case 1:
                SwitchToSubWnd(SubGUIType.PETIMPROVEMENT);
                if (GameCenter.petMng.OnBackCallImpro!=null)
                {
                    GameCenter.petMng.OnBackCallImpro(curInfo);
                }
                break;
            case 2:
                SwitchToSubWnd(SubGUIType.PETSKill);
                if (GameCenter.petMng.OnBackCallImpro!=null)
                {
                    GameCenter.petMng.OnBackCallImpro(curInfo);
                }
                break;
            case 3:
                SwitchToSubWnd(SubGUIType.PETCOLLECT);
                if (GameCenter.petMng.OnBackCallImpro!=null)
                {
                    GameCenter.petMng.OnBackCallImpro(curInfo);
                }
                break;
            default:
                break;
        }
    }

    #endregion

    #region 红点
    /// <summary>
    /// The red point is on when the manager reports food and at least one active or in-use pet is
    /// not full. It is off when there are no pets.
    /// </summary>
    private void RefreshImprovementRedPoint()
    {
        GameCenter.petMng.SetRedPointStepOne();
        bool isSomePetActive = false;
        foreach (PetInfo info in GameCenter.petMng.PetDic.Values)
        {         
            if (info.IsActive || info.IsUsing)
            {
                isSomePetActive = true;
            }
        }
        improveRedPoint.SetActive(false);
        if (GameCenter.petMng.PetDic.Count > 0)
        {
            foreach (int key in GameCenter.petMng.PetDic.Keys)
            {
                if ((GameCenter.petMng.PetDic[key] as PetInfo).IsActive || (GameCenter.petMng.PetDic[key] as PetInfo).IsUsing)
                {
                    if (GameCenter.petMng.HaveFood && !(GameCenter.petMng.PetDic[key] as PetInfo).IsFull)
                    {
                        improveRedPoint.SetActive(true);
                        break;
                    }
                }
            }
        }
        else
        {
            improveRedPoint.SetActive(false);
        }
    }
    #endregion

    #region 排序
    /// <summary>
    /// Shared single instance. The constructor is private, so Instance is the only way to get one.
    /// </summary>
    public class PetComparer : IComparer<PetInfo>
    {
        private static PetComparer instance;
        private PetComparer()
        {

        }
        public static PetComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PetComparer();
                }
                return instance;
            }
        }
        /// <summary>
        /// 排序  出战\激活\Id
        /// </summary>
        public int Compare(PetInfo _x, PetInfo _y)
        {
            if (_x == null || _y == null)
            {
                return 0;
            }
            else if (_x != null && _y != null)
            {
                //出战
                int compare = _y.IsUsing.CompareTo(_x.IsUsing);
                if (compare != 0)
                {
                    return compare;
                }
                //激活
                compare = _y.IsActive.CompareTo(_x.IsActive);
                if (compare != 0)
                {
                    return compare;
                }
                //Id
                compare = _x.Prof.CompareTo(_y.Prof);
                if (compare != 0)
                {
                    return compare;
                }

                return 0;
            }
            return 0;
        }
    }

    #endregion
}
