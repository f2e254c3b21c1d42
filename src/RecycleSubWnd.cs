/*
 * Shows the equipment chosen for recycling from inventoryMng.recycleDictionary in a fixed set of
 * slots, totals their return value and sends the recycle request. OnOpen subscribes RefreshItem
 * and CleanItem, clears the selection and sets the bag to recycle mode; OnClose removes both
 * handlers. A recycle click sends C2S_Recycle and then raises CleanRecycle, whose CleanItem
 * handler clears the selection, plays the effect and redraws.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecycleSubWnd : SubWnd
{
    public GameObject ReturnItem;
    public UILabel returnExp;

    public UIButton recycleBut;

    public GameObject Effect;
    public UIButton quickRecycleBut;

    /// <summary>
    /// The number of selected entries may not exceed the number of these slots; RefreshItem refuses
    /// to draw more.
    /// </summary>
    public ItemUI[] items = new ItemUI[8];

    void Start()
    {

        if (recycleBut != null)
        {
            UIEventListener.Get(recycleBut.gameObject).onClick = OnClickRecycleBut;
        }
        if (quickRecycleBut != null)
        {
            UIEventListener.Get(quickRecycleBut.gameObject).onClick = OnClickQuickRec;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        
        GameCenter.inventoryMng.OnSelectRecycle += RefreshItem;
        GameCenter.inventoryMng.CleanRecycle += CleanItem;

        GameCenter.inventoryMng.recycleDictionary.Clear();

        GameCenter.inventoryMng.CurBagFunType = BagFunType.Recycle;
        RefreshItem();

    }
    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.inventoryMng.CleanRecycle -= CleanItem;
        GameCenter.inventoryMng.OnSelectRecycle -= RefreshItem;    
    }

    void OnDisable()
    {
        // Clears the selection whenever the object is disabled, so chosen items don't carry over
        // to the next opening.
        GameCenter.inventoryMng.recycleDictionary.Clear();
        RefreshItem();
    }

    /// <summary>
    /// 清空已选择的物品
    /// </summary>
    public void CleanItem()
    {
        GameCenter.inventoryMng.recycleDictionary.Clear();
        // PlayEff must run before RefreshItem empties the slots, because it places effects only on
        // slots that still hold an item.
        PlayEff();
        RefreshItem();
    }
    /// <summary>
    /// 刷新信息
    /// </summary>
    void RefreshItem()
    {
        // retExp sums Price times StackCurCount over every entry whose ActionType isn't add_dress,
        // and the label shows ten times that total. For example, entries of 5×3 and 2×1 give 17,
        // displayed as "170".
        List<EquipmentInfo> inItem = new List<EquipmentInfo>();
        int retExp = 0;
        foreach (EquipmentInfo curInfo in GameCenter.inventoryMng.recycleDictionary.Values)
        {
         
            EquipmentInfo newInfo = new EquipmentInfo(curInfo.EID, EquipmentBelongTo.PREVIEW);
            newInfo = curInfo; 
            inItem.Add(newInfo);

            if (newInfo.ActionType == EquipActionType.add_dress)
            { }
            else
            {
                retExp += (newInfo.Price * newInfo.StackCurCount );
            }
          
        }



        // With more entries than slots, it logs an error and returns without touching any slot or
        // the return label.
        if (inItem.Count > items.Length)
        {
            Debug.LogError("回收物品过多！");
            return;
        }

        for (int i = 0; i < inItem.Count; i++)
        {
            if (items[i] != null)
            {
                items[i].FillInfo(inItem[i]);
                items[i].isrecycle = true;
                items[i].ShowTooltip = false;
            }
        }
        // Slots past the selected entries are cleared by filling them with null.
        for (int i = inItem.Count; i < items.Length; i++)
        {
            items[i].FillInfo(null);
        }

        // The return display appears only while something is selected.
        if (GameCenter.inventoryMng.recycleDictionary.Count > 0)
        {
            if (ReturnItem != null)
            {  
                ReturnItem.SetActive(true);
            }

            if (returnExp != null)
            {

                returnExp.text = (retExp * 10).ToString();
            }
          
        }
        else
        {
            if (ReturnItem != null)
            {  
                ReturnItem.SetActive(false);
            }
        }
     

    }
    /// <summary>
    /// 播放放入特效
    /// </summary>
    private void PlayEff()
    {
        // Puts a copy of Effect, centered, at the template's scale, under each slot that is not
        // empty.
        foreach (ItemUI each in items)
        {
            if (each != null && !each.IsEmtpy)
            {
                GameObject newObj = GameObject.Instantiate<GameObject>(Effect);
                newObj.transform.parent = each.transform;
                newObj.transform.localPosition = Vector3.zero;
                newObj.transform.localScale = Effect.transform.localScale;
                newObj.SetActive(true);
            }
        }
    }

    void OnClickRecycleBut(GameObject obj)
    {
        if(GameCenter.inventoryMng.recycleDictionary.Count > 0)
        {
            GameCenter.inventoryMng.C2S_Recycle();
            // The delegate is null-checked because invoking a null delegate throws; invoking it
            // runs CleanItem when this window is subscribed.
            if (GameCenter.inventoryMng.CleanRecycle != null)
            {            
                GameCenter.inventoryMng.CleanRecycle();
            }
        }
      
    }
    void OnClickQuickRec(GameObject obj)
    {
       // Quick recycling is left entirely to whatever handlers are attached to OnQuickRecycle.
       if(GameCenter.inventoryMng.OnQuickRecycle != null)
        {    
            GameCenter.inventoryMng.OnQuickRecycle();
        }
    }
}
