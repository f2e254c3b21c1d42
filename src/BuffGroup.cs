/*
 * Shows the player's buffs in two places: a compact row of icons under parentGird and, when
 * isShowDetail is set, a detail panel of BuffItem rows that the show button toggles. Callers pass
 * either a buff dictionary, which is filtered to client-visible entries and kept in buffList, or a
 * ready list. Both refreshes hide the existing entries, then activate or clone one entry per buff,
 * so objects are reused and never destroyed. Clicking a detail row opens desUI with that buff's
 * description.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffGroup : MonoBehaviour
{
    public UIButton showBuffBtn;
    public UIGrid buffParent;
    public BuffItem instanceBuff;
    public BUffDesUI desUI;
    public GameObject buffGroup;
    public BuffTitle toBuffMother;
    public GameObject parentGird;
    public GameObject closeBtn;
    /// <summary>
    /// When false, only the icon row is refreshed.
    /// </summary>
    public bool isShowDetail = true;

    private List<BuffItem> allBuff = new List<BuffItem>();
    /// <summary>
    /// Filled only by the dictionary overload; ShowBuff checks it to decide whether the panel may
    /// open.
    /// </summary>
    private List<BuffInfo> buffList = new List<BuffInfo>();

    private List<BuffTitle> buffTitleList = new List<BuffTitle>();

    void Awake()
    {
        if (showBuffBtn != null)
        {
            UIEventListener.Get(showBuffBtn.gameObject).onClick = ShowBuff;
        }

        if(closeBtn !=null)
        {
            UIEventListener.Get(closeBtn).onClick = ShowBUffClose;
        }
    }

    protected void ShowBUffClose(GameObject go)
    {
        buffGroup.SetActive(false);
    }

    /// <summary>
    /// With no stored buffs the click is ignored, so an empty panel never opens.
    /// </summary>
    public void ShowBuff(GameObject obj)
    {
        if(buffList.Count>0)
        {
            buffGroup.SetActive(!buffGroup.activeSelf);
            buffParent.Reposition();
        }        
    }
    public void FillBuffList(FDictionary buffDic)
    {
        buffList.Clear();
        foreach (object value in buffDic.Values)
        {
            // Expects every dictionary value to be a BuffInfo.
            if((value as BuffInfo).ClientShow)
            {
                buffList.Add(value as BuffInfo);
            }                        
        }
        FillBuffList(buffList);
    }

    public void FillBuffList(List <BuffInfo>buffList)
    {
        RefreshTopBuff(buffList);
        if(isShowDetail)
        {
            RefreshBuffGroup(buffList);
        }
    }

    private void RefreshTopBuff(List<BuffInfo> buffs)
    {
        for (int i = 0; i < parentGird.transform.childCount; i++)
        {
            parentGird.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < buffs.Count; i++)
        {
            // Child i is reused when it exists. Otherwise a copy of the template is made under the
            // template's parent, at zero position and unit scale.
            if(parentGird.transform.childCount<i+1)
            {
                GameObject buffGO = Instantiate(toBuffMother.gameObject) as GameObject;
                BuffTitle item = buffGO.GetComponent<BuffTitle>();
                buffGO.transform.parent = toBuffMother.transform.parent;
                buffGO.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                buffGO.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                buffGO.SetActive(true);
                item.FillBuff(buffs[i]);
            }                        
            else
            {
                parentGird.transform.GetChild(i).GetComponent<BuffTitle>().FillBuff(buffs[i]);
                parentGird.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        parentGird.GetComponent<UIGrid>().Reposition();
    }

    private void RefreshBuffGroup(List<BuffInfo> buffs)
    {        
        if (buffs.Count <= 0)
        {
            buffGroup.SetActive(false);
            return;
        }
        List<BuffInfo> leftBuffs = buffs;
        for (int i = 0; i < allBuff.Count; i++)
        {
            allBuff[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < leftBuffs.Count; i++)
        {
            // allBuff only grows; rows past the current count stay hidden by the loop above.
            if (allBuff.Count < i + 1)
            {
                GameObject buffGO = Instantiate(instanceBuff.gameObject) as GameObject;
                BuffItem item = buffGO.GetComponent<BuffItem>();
                buffGO.transform.parent = buffParent.transform;
                buffGO.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                buffGO.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                allBuff.Add(item);
            }
            allBuff[i].gameObject.SetActive(true);
            // The description callback and the BuffInfo parameter are bound on each fill, so a
            // reused row reports its new buff.
            allBuff[i].FillBuff(leftBuffs[i],RefBuffDes);                      
        }
        buffParent.Reposition();
    }

    /// <summary>
    /// BuffItem.FillBuff set the parameter to the row's BuffInfo.
    /// </summary>
    void RefBuffDes(GameObject go)
    {
        BuffInfo info = UIEventListener.Get(go).parameter as BuffInfo;
        desUI.gameObject.SetActive(true);
        desUI.DesRefresh(info.BuffDes);
    }
}
