/*
 * Seven-day target panel for one TargetMainRef. It shows the title picture, texts, claim-button
 * state, reward items and a list of step rows with unfinished steps first. Opening the window
 * sends a server request, and either of the manager's two update events calls Refresh. If no ref
 * has been chosen, Refresh picks the one whose days equal the manager's TargetDays. Row and reward
 * widgets are pooled in dictionaries keyed by display index and reused across refreshes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetItemSubWnd : SubWnd
{
    //滚动视图
    public UIScrollView view;
    //每日目标 Single_everydayTar预制Grid
    public UIGrid grid;
    //每日目标顶部标题Pic
    public UITexture pic;
    //上标题内容
    public UILabel targetName;
    //下标题内容
    public UILabel targetDes;
    //奖励
    public UIGrid itemGrid;
    //领取按钮
    public GameObject receiveBtn;
    //已领取对勾
    public GameObject hasObj;
    //关闭按钮
    public GameObject closeBtn;
    //下一个扩展方法引用：当点击七目标TargetItemSubWnd的关闭时调用
    public System.Action OnDisplayEvent;

    //接收到的是每日目标Ref表 是7个Item子界面索引
    private TargetMainRef curinfoTargetMainRef;
    //接收到的每日目标service 数量索引
    private SevenTargetInfo curInfo;
    //查找每一个子界面的信息Info
    protected SevenTargetInfo curEveryTarget;
    //根据大预制体中的7个子界面(七日目标，每日目标)
    private Dictionary<int, TargetItemSubUI> allItems = new Dictionary<int, TargetItemSubUI>();
    //大预制体下面的奖品绿框
    protected List<EquipmentInfo> targetItemsList = new List<EquipmentInfo>();
    /// <summary>
    /// Pool of reward widgets keyed by display index 0..n-1, reused across refreshes.
    /// </summary>
    private Dictionary<int, ItemUI> targetItems = new Dictionary<int, ItemUI>();
    //根据大预制体中7个子界面的Info，保存未完成的任务
    private List<TargetStepRef> targetConfigList = new List<TargetStepRef>();
    //根据大预制体中7个子界面的Info，保存完成的任务
    private List<TargetStepRef> hasInfoList = new List<TargetStepRef>();

    /// <summary>
    /// Button handlers are bound once; claim and close have no other entry point in this class.
    /// </summary>
    void Awake()
    {
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickReceive;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = ClickClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        //七日目标界面不在本片中：子界面自己请求，收到后显示当天的目标
        GameCenter.sevenTargetMng.C2S_RequestTargetMainInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind == true)
        {
            // Removing before adding leaves exactly one subscription per handler, even if binding
            // runs twice.
            GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate -= Refresh;
            GameCenter.sevenTargetMng.OnEveryTargetInfoUpdate -= Refresh;
           
                GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate += Refresh;
                GameCenter.sevenTargetMng.OnEveryTargetInfoUpdate += Refresh;
            
   
        }
        else
        {
            GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate -= Refresh;
            GameCenter.sevenTargetMng.OnEveryTargetInfoUpdate -= Refresh;
           
           
        }
    }

    /// <summary>
    /// 点击领取,像服务器发送请求信息
    /// </summary>
    /// <param name="_obj"></param>
    private void OnClickReceive(GameObject _obj)
    {
        // Sends only the ref id; whether the button is clickable at all is decided in Refresh.
        if (curinfoTargetMainRef != null)
        {
            GameCenter.sevenTargetMng.C2S_RequestTargetReward(curinfoTargetMainRef.id);
        }
    }

    /// <summary>
    /// 点击小窗口的关闭回调
    /// </summary>
    /// <param name="_obj"></param>
    private void ClickClose(GameObject _obj)
    { 
        // Closes the window, then invokes the optional callback if one is set.
        CloseUI();
        if(OnDisplayEvent!=null)
        {
            OnDisplayEvent();
        }
    }
    /// <summary>
    /// 更新UI子界面状态数据（载入Refesh方法）
    /// </summary>
    /// <param name="_info">_info:  每日目标Ref</param>
    public void UpdataInfo(TargetMainRef _info)
    {
        // A null ref is only logged; the previous ref and display stay.
        if (_info != null)
        {
            curinfoTargetMainRef = _info;
            Refresh();
        }
        else
        {
            Debug.Log("TargetItemSubWnd:  _info 为空");
        }
    }
    private void Refresh()
    {
        //没有选定目标时显示当天的
        if (curinfoTargetMainRef == null)
        {
            // UpdataInfo sets the ref and calls Refresh recursively, which draws fully. After the
            // break, this outer call continues into the block below and draws again. If no days
            // match, the ref stays null and nothing is drawn.
            foreach (TargetMainRef today in ConfigMng.Instance.GetTargetMainRefTable().Values)
            {
                if (today.days == GameCenter.sevenTargetMng.TargetDays)
                {
                    UpdataInfo(today);
                    break;
                }
            }
        }
        if (curinfoTargetMainRef != null)
        {
            curInfo = GameCenter.sevenTargetMng.GetSevenTargetInfoById(curinfoTargetMainRef.id);

            if (curInfo != null)          //读取数值不为空时
            {
                // There are three states. Already received shows the marker. Progress below
                // valCount hides both the button and the marker; with progress 4 and valCount 5,
                // nothing shows. Otherwise the claim button shows. A missing record hides both.
                if (curInfo.HasReceive == true)   //已领取
                {
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(true);
                    }
                }
                else
                {
                    if (curInfo.TargetNum < curinfoTargetMainRef.valCount)  //目标数量不满足
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(false);
                        }
                        if (hasObj != null)
                        {
                            hasObj.SetActive(false);
                        }
                    }
                    else
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(true);
                        }
                        if (hasObj != null)
                        {
                            hasObj.SetActive(false);
                        }
                    }
                }
            }
            else        //读取到的数值为空时
            {
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(false);
                }
            }



            Texture obj;
            // The texture is loaded by the configured name. If it is missing, an error is logged
            // and pic keeps its previous texture.
            obj = exResources.GetResource(ResourceType.TEXTURE, curinfoTargetMainRef.pic) as Texture;
            
            if (obj != null)
            {
                if (pic != null)
                {
                    pic.mainTexture = obj;
                }
                obj = null;
            }
            else
            {
                Debug.LogError("找不到名为" + curinfoTargetMainRef.pic+"的图片预制");
            }
             

            //去掉回车
            if (targetName != null)
            {
                // Strips literal backslash-n character pairs from the configured text, not real
                // newline characters.
                targetName.text = curinfoTargetMainRef.targetText.Replace("\\n", string.Empty);
            }
            if (targetDes != null)
            {
                targetDes.text = curinfoTargetMainRef.text;
            }

      
            //隐藏item
            HideTargetItems();
            //刷新奖励品
            RefTargetItems(curinfoTargetMainRef);
           
            //根据目标days找到任务config表
            TargetConfigRef temp = ConfigMng.Instance.GetTargetConfigRef(curinfoTargetMainRef.days);


            //界面排序part
            if (temp != null)
            {
                //each time清除前rank
                targetConfigList.Clear();
                hasInfoList.Clear();

                // Splits the steps into unfinished (including those with no progress record) and
                // finished, then appends finished after unfinished, keeping config order within
                // each group. For example, steps A (done), B and C (done) become B, A, C. If temp
                // is null, both lists keep their previous contents.
                for (int i = 0; i < temp.stepList.Count; i++)
                {
                    curEveryTarget = GameCenter.sevenTargetMng.GetEveryTargetInfoById(temp.stepList[i].id);
                    if (curEveryTarget != null)
                    {
                        if (curEveryTarget.EveryTargetState)  //完成过的任务
                        {
                            hasInfoList.Add(temp.stepList[i]);
                        }
                        else  //未完成过的
                        {
                            targetConfigList.Add(temp.stepList[i]);
                        }
                    }
                    else
                    {
                        targetConfigList.Add(temp.stepList[i]);
                    }

                }
                targetConfigList.AddRange(hasInfoList);
            }

            // Rows are pooled by display position. New rows are created under the grid; reused
            // rows are refilled and reactivated.
            for (int i = 0; i < targetConfigList.Count; i++)
            {
                if (allItems.ContainsKey(i) == false)
                {
                    TargetItemSubUI script = TargetItemSubUI.CreateEveryTarget(targetConfigList[i], grid.transform, targetConfigList[i].order);
                    allItems.Add(i, script);
                }
                else
                {
                    allItems[i].SetData(targetConfigList[i], targetConfigList[i].order);
                    allItems[i].gameObject.SetActive(true);
                }

            }
            // Pool keys run 0..Count-1 without gaps, so any pooled rows beyond the current list
            // are hidden rather than destroyed.
            for (int i = targetConfigList.Count; i < allItems.Count; i++)
            {
                if (allItems.ContainsKey(i) && allItems[i] != null)
                {
                    allItems[i].gameObject.SetActive(false);
                }
            }
            // The grid is repositioned after rows change visibility, and the scroll view is reset
            // to its start.
            if (grid != null)
            {
                grid.Reposition();
            }
            if (view != null)
            {
                view.ResetPosition();
            }
        }
    }


    /// <summary>
    /// 刷新七日奖励
    /// </summary>
    /// <param name="_curRef"></param>
    private void RefTargetItems(TargetMainRef _curRef)
    {
        // With a rewardId of 0, the list stays empty and every pooled reward stays hidden.
        targetItemsList.Clear();
        if (_curRef.rewardId != 0)                                       //掉落表奖品
        {
            List<DropContentRef> rrefs = ConfigMng.Instance.GetDropItemListByDropId(_curRef.rewardId);
            List<DropContentRef> rrefs2 = null;
            if (rrefs != null)
            {
                rrefs2 = rrefs.FindAll((DropContentRef temp) =>
                {
                    // Keeps entries whose first required profession is the player's profession or
                    // 0. Entries with an empty profession list are dropped.
                    return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0);
               
                });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + _curRef.rewardId + " 的掉落id配置。");
            }
            if (rrefs2 != null)
            {
                for (int i = 0; i < rrefs2.Count; i++)
                {
                    int itemId = rrefs2[i].rewardItemId;
                    int itemNum = rrefs2[i].rewardNum;
                    targetItemsList.Add(new EquipmentInfo(itemId,itemNum,EquipmentBelongTo.PREVIEW));
                }
            }
        }

        // Same pooling as the step rows: widgets are created on first use, then refilled and
        // reactivated. The grid is repositioned after each item.
        for (int i = 0; i < targetItemsList.Count; i++)
        {
            EquipmentInfo info = targetItemsList[i];
            if (!targetItems.ContainsKey(i))
            {
                ItemUI script = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
                script.FillInfo(info);
                targetItems.Add(i, script);
            }
            else
            {
                targetItems[i].FillInfo(info);
                targetItems[i].gameObject.SetActive(true);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }
    }
    /// <summary>
    /// 将每个子物体item隐藏
    /// </summary>
    private void HideTargetItems()
    {
        // Iterates keys 0..Count-1, which matches the gap-free keys RefTargetItems adds.
        for (int i = 0; i < targetItems.Count; i++)
        {
            if (targetItems[i] != null)
            {
                targetItems[i].gameObject.SetActive(false);
            }
        }
    }
}
