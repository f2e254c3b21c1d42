/*
 * One row of the daily-target list. From a step config and its tracked progress, it builds a
 * "current/target" count coloured green when done and red otherwise, inserts it into the step
 * text, and shows either a done marker or a go button. CreateEveryTarget instantiates the row
 * prefab under a parent and calls SetData. The go button then traces to an NPC or opens a system
 * window, using the same config.
 */
using UnityEngine;

public class TargetItemSubUI : MonoBehaviour
{
    //靶子1
    public UILabel targetLab;
    //靶子2
    public UILabel desLab;
    //去按钮
    public GameObject goBtn;
    //has
    public GameObject hasObj;


    //靶子1 
    protected string timesLab;
    //靶子2
    protected string des;
    //表格
    protected TargetStepRef refData;
    //七日mng
    protected SevenTargetInfo curEveryTarget;

    void Awake()
    {
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickGo;
        }
    }
    /// <summary>
    ///每日目标设置每一项自己的界面显示 
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="_order">该预制体唯一表示</param>
    public void SetData(TargetStepRef _info, int _order)
    {
        
            // The config is fetched again by the given step's days plus _order. If that lookup
            // fails, nothing is updated and the row keeps its old contents.
            refData = ConfigMng.Instance.GetTargetStepRef(_info.days, _order);
            if (refData != null)
            {
                curEveryTarget = GameCenter.sevenTargetMng.GetEveryTargetInfoById(refData.id);
                if (curEveryTarget != null)
                {
                    // NGUI colour markup. With progress 3 and a goal of 5 not yet done, the text
                    // is "[EE0000]3/5[-]" in red. A step with no progress record shows 0/goal in
                    // red.
                    if (curEveryTarget.EveryTargetState)
                    {
                        //设为绿色
                        timesLab = "[B3EE3A]" + curEveryTarget.EveryTargetNum + "/" + refData.val + "[-]";
                    }
                    else
                    {
                        //设为红色
                        timesLab = "[EE0000]" + curEveryTarget.EveryTargetNum + "/" + refData.val + "[-]";
                    }
                }
                else
                {
                    //设为红色
                    timesLab = "[EE0000]" + 0 + "/" + refData.val + "[-]";                    
                }


                if (targetLab != null)
                {
                    targetLab.text = refData.targetName;
                }
                des = refData.text;
                // The "#0#" placeholder in the configured text is replaced by the coloured count.
                des = des.Replace("#0#", timesLab);
                if (desLab != null)
                {
                    desLab.text = des;
                }



                // A finished step shows the done marker and hides go. Every other case defers to
                // HideBtn.
                if (curEveryTarget != null)
                {
                    if (curEveryTarget.EveryTargetState)
                    {
                        if (goBtn != null)
                        {
                            goBtn.SetActive(false);
                        }
                        if (hasObj != null)
                        {
                            hasObj.SetActive(true);
                        }
                    }
                    else
                    {
                        HideBtn();
                    }

                }
                else
                {
                    HideBtn();
                }
            }
        
        
    }

    /// <summary>
    /// GO响应
    /// </summary>
    /// <param name="_obj"></param>
    public void OnClickGo(GameObject _obj)
    {
        if(refData==null)
        {
            return;
        }
        // Acts only when exactly one of npcId and sysId is set. If both are zero or both are
        // nonzero, a click does nothing.
        if(refData.npcId != 0 && refData.sysId == 0)
        {
            GameCenter.curMainPlayer.GoTraceNPC((int)refData.npcId);
        }
        if(refData.npcId == 0 && refData.sysId != 0)
        {
            GameCenter.sevenTargetMng.ActionToUI((FunctionType)refData.sysId, refData.sysIdTwo);
        }
       
       
        
    }
    /// <summary>
    /// 隐藏"去"按钮
    /// </summary>
    void HideBtn()
    {
        // The go button appears only when the step has an NPC or system target; the done marker is
        // always hidden here.
        if (refData.npcId == 0 && refData.sysId == 0)
        {
            if (goBtn != null)
            {
                goBtn.SetActive(false);
            }

        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(true);
            }

        }
        if (hasObj != null)
        {
            hasObj.SetActive(false);
        }
    }
  
    public static TargetItemSubUI CreateEveryTarget(TargetStepRef _info, Transform _parent, int _order)
    {
        GameObject obj = null;
        {
            GameObject normalObj = null;

            // The prefab is loaded by path and instantiated, then placed under the parent with
            // zero offset and unit scale so the grid can lay it out. The component is added if the
            // prefab lacks it.
            Object res = exResources.GetResource(ResourceType.GUI, "SevendayTar/Single_EverdayTar");
            normalObj = Instantiate(res) as GameObject;

            res = null;
            obj = normalObj;
        }

        obj.transform.parent = _parent;
        obj.SetActive(true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        TargetItemSubUI script = obj.GetComponent<TargetItemSubUI>();
        if (script == null)
        {
            script = obj.AddComponent<TargetItemSubUI>();
        }
        script.SetData(_info,_order);
        return script;
    }
}
