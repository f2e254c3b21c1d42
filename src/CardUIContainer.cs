/*
 * Shows a list of companion cards under this object, reusing one card view per list index, and
 * lets a click ask the server for that companion's details. CreatCard copies the list and
 * refreshes the views, and the wrap content is sorted and laid out only on the first refresh that
 * has a wrap set. A click reads the card's EntourageRef from its event listener, sends the request
 * and then tells any listener to open the details view.
 */
using System.Collections.Generic;
using UnityEngine;


public class CardUIContainer : MonoBehaviour
{
    protected GameObject centerCard;
    /// <summary>
    /// Reads the currently centred child afresh on every access, so the cached field is only as
    /// current as the last read.
    /// </summary>
    public GameObject CenterCard { get { centerCard = Centerchild.centeredObject; return centerCard; } } 
    protected EntourageRef curData;

    /// <summary>
    /// 是否需要排序
    /// </summary>
    protected bool sortCard = true;

    public UIBetterWrapContent wrap;//video 子类要用到

    /// <summary>
    /// The first access finds or adds the centring component and destroys every child already under
    /// this object.
    /// </summary>
    protected UICenterOnChild Centerchild { get { if (centerchild == null){InitCenterChild();} return centerchild; }}
    protected UICenterOnChild centerchild;

    /// <summary>
    /// card预制资源
    /// </summary>
    private Dictionary<int, EntourageUI> prefabDic = new Dictionary<int, EntourageUI>();

    /// <summary>
    /// card数据列表
    /// </summary>
    private List<EntourageInfo> cardList = new List<EntourageInfo>();
    
    private void InitCenterChild()
    {
        if (this == null)
            return;
        centerchild = gameObject.GetComponent<UICenterOnChild>();
        if (centerchild == null)
        {
            centerchild = gameObject.AddComponent<UICenterOnChild>();
        }
        if (centerchild != null)
        {
            for (int i = centerchild.transform.childCount - 1; i >= 0; i--)
            {
                NGUITools.Destroy(centerchild.transform.GetChild(i).gameObject);
            }
        }
    }

    public void CreatCard(List<EntourageInfo> _list)
    {
        cardList.Clear();
        if (_list != null)
        {
            foreach (EntourageInfo item in _list)
            {
                cardList.Add(item);
            }
        }
        RefreshCard();
    }

    private void RefreshCard()
    {
        if (centerchild == null)
        {
            InitCenterChild();
        }
        for (int i = 0; i < cardList.Count; i++)
        {
            if (!prefabDic.ContainsKey(i))
            {
                EntourageUI cardui = EntourageUI.CreateNew(gameObject.transform);
                cardui.SetData(cardList[i], OnClick);
                // Cards are kept by list index, so a shorter later list hides the extra cards.
                prefabDic[i] = cardui;
            }
            else
            {
                prefabDic[i].SetData(cardList[i], OnClick);
                prefabDic[i].gameObject.SetActive(true);
            }
        }
        for (int i = cardList.Count; prefabDic.ContainsKey(i); i++)
        {
            prefabDic[i].gameObject.SetActive(false);
        }
     
        if (wrap != null && sortCard)
        {
            wrap.SortBasedOnScrollMovement();
            wrap.WrapContent();
            sortCard = false;
        }
    }

    void OnClick(GameObject go)
    {
        curData = UIEventListener.Get(go).parameter as EntourageRef;


        GameCenter.entourageMng.C2S_Entourage(curData.id, EntourageActionType.ASKSINGLEENTOURAGE);

        //点击了card直接展示属性界面
        if (GameCenter.entourageMng.OnClickEntourageUI != null)
        {
            GameCenter.entourageMng.OnClickEntourageUI(curData);
        }
    }
}
