/*
 * Wraps one inscription config row with the state the server reports for it. It derives what a UI
 * row shows: name, icon, level-scaled description, open and upgrade costs, and whether the player
 * can afford them. The entry starts closed at level 0, and only UpdateServerData opens it and sets
 * the level. Per-level data comes from a grow-step list chosen by the row's grow type and indexed
 * by level. Costs are compared with the player's gold and the inventory count of the row's unlock
 * item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SkillInscriptionUIInfo
{
    //配置表信息
    protected InscriptionConfigRef curRef;
    //是否开启
    protected bool isOpen;
    //等级
    protected int level;

    /// <summary>
    /// Stores the row as given. Nothing is read until a property is used.
    /// </summary>
    public SkillInscriptionUIInfo(InscriptionConfigRef _curRef)
    {
        curRef = _curRef;
    }
    /// <summary>
    /// 配置文件中的数据
    /// </summary>
    public InscriptionConfigRef CurRef
    {
        get
        {
            if(curRef == null)
            {
                Debug.LogError("curRef==null");
            }
            return curRef;
        }
    }
    /// <summary>
    /// 更新服务器数据
    /// </summary>
    /// <param name="_level"></param>
    public void UpdateServerData(int _level)
    {
        // Any server report counts as opened, whatever level it carries.
        isOpen = true;
        level = _level;
    }
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool IsOpen
    {
        get
        {
            return isOpen;
        }
    }
    /// <summary>
    /// 是否满级
    /// </summary>
    public bool IsMaxLevel
    {
        get
        {
            // Max level is detected through the step lookup's clamping: past the end of the grow
            // list it returns the last step, so current and next steps report the same level.
            // Example: with 10 steps at level 10, index 9 is current and level 11 also falls back
            // to index 9. A closed entry is never at max.
            if(isOpen)
            {
                InscriptionGrowStepRef curlevel = CurLevelInscriptionClassRef;
                InscriptionGrowStepRef nextlevel = NextLevelInscriptionClassRef;
                if(curlevel != null && nextlevel!= null)
                {
                    return curlevel.level == nextlevel.level;
                }
                else
                {
                    Debug.LogError("CurLevelInscriptionClassRef == null || NextLevelInscriptionClassRef == null");
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 等级
    /// </summary>
    public int Level
    {
        get
        {
            return level;
        }
    }
    /// <summary>
    /// 下一个的等级
    /// </summary>
    protected int NextLevel
    {
        get
        {
            return Level + 1;
        }
    }
    /// <summary>
    /// 可能空
    /// </summary>
    protected InscriptionGrowStepRef CurLevelInscriptionClassRef
    {
        get
        {
            // At level 0, the closed state, the lookup logs and returns null.
            return GetInscriptionGrowStepRef(Level);
        }
    }
    /// <summary>
    /// 可能空
    /// </summary>
    protected InscriptionGrowStepRef NextLevelInscriptionClassRef
    {
        get
        {
            return GetInscriptionGrowStepRef(NextLevel);
        }
    }
    /// <summary>
    /// 图标
    /// </summary>
    public string IconName
    {
        get
        {
            SkillRuneRef _ref = ConfigMng.Instance.GetSkillRuneRefAlongPerformanceID(CurRef.skilid);
            if(_ref != null)
            {
                return _ref.runeIcon;
            }
            return string.Empty;
        }
    }
    /// <summary>
    /// 铭文名字
    /// </summary>
    public string Name
    {
        get
        {
            return CurRef != null ? CurRef.name : string.Empty;
        }
    }
    /// <summary>
    /// 铭文描述
    /// </summary>
    public string Des
    {
        get
        {
            if (CurRef != null)
            {
                // The #1# placeholder in the config text is replaced by the level-scaled effect,
                // which is 0 while the entry is closed.
                string str = CurRef.text.Replace("#1#", AddtionEffectWithLevel.ToString());
                return str;
            }
            return string.Empty;
        }
    }
    /// <summary>
    /// 根据等级改变的
    /// </summary>
    protected float AddtionEffectWithLevel
    {
        get
        {
            if(IsOpen)
            {
                InscriptionGrowStepRef curlevelRef = CurLevelInscriptionClassRef;
                if(curlevelRef != null)
                {
                    // Example: an effect of 2.5 with a step multiple of 3 gives 7.5.
                    return AddtionEffect * curlevelRef.multiple;
                }
            }
            return 0.0f;
        }
    }
    /// <summary>
    /// 加成效果
    /// </summary>
    protected float AddtionEffect
    {
        get
        {
            // The sign of the base value is dropped. Percentage rows are divided by 100 first,
            // then the change type scales again. Example: base 250 on a Percentage row gives 2.5
            // with Unchanged and 250 with Hundred.
            float denominator = Mathf.Abs(AddtionEffectBaseValue);
            if (CurRef.sort == InscriptionSort.Percentage)
            {
                denominator /= 100;
            }

            switch (CurRef.change)
            {
                case InscriptionChange.Hundred:
                    denominator *= 100.0f;
                    break;
                case InscriptionChange.Thousand:
                    denominator /= 1000.0f;
                    break;
                case InscriptionChange.ExcepTen:
                    denominator /= 10.0f;
                    break;
                case InscriptionChange.Excepthundred:
                    denominator /= 100.0f;
                    break;
                case InscriptionChange.Unchanged:
                    break;
                default:
                    break;
            }
            return denominator;
        }
    }
    /// <summary>
    /// 基础的加成基数
    /// </summary>
    protected int AddtionEffectBaseValue
    {
        get
        {
            if (CurRef != null)
            {
                // Only the first baseatt value is used. An empty list logs and yields 0.
                if(CurRef.baseatt.Count > 0)
                {
                    return (int)CurRef.baseatt[0];
                }
                Debug.LogError("错误的长度:" + CurRef.baseatt.Count);
            }
            return 0;
        }
    }
    /// <summary>
    /// 开启的金币需求
    /// </summary>
    public string OpenCoinFeeText
    {
        get
        {
            return OpenCoinFee.ToString();
        }
    }
    /// <summary>
    /// 开启的材料需求
    /// </summary>
    public string OpenMaterialFeeText
    {
        get
        {
            return OpenMaterialFee.ToString();
        }
    }
    /// <summary>
    /// 开启的钱是否足够
    /// </summary>
    public bool OpenFeeIsEnough
    {
        get
        {
            bool retValue = false;
            // Both the coin condition and the material condition must hold.
            retValue = (OpenCoinFee <= HaveCoin) && (OpenMaterialFee <= MaterialNumInBag);
            return retValue;
        }
    }
    /// <summary>
    /// 升级的金币需求
    /// </summary>
    public string UpLevelCoinFeeText
    {
        get
        {
            return UpLevelCoinFee.ToString();
        }
    }
    /// <summary>
    /// 升级的材料需求
    /// </summary>
    public string UpLevelMaterialFeeText
    {
        get
        {
            return UpLevelMaterialFee.ToString();
        }
    }
    /// <summary>
    /// 升级的钱是否足够
    /// </summary>
    public bool UpLevelFeeIsEnough
    {
        get
        {
            bool retValue = false;
            retValue = (UpLevelCoinFee <= HaveCoin) && (UpLevelMaterialFee <= MaterialNumInBag);
            return retValue;
        }
    }
    /// <summary>
    /// 开启的材料需求
    /// </summary>
    public int OpenMaterialFee
    {
        get
        {
            // The cost properties return -1 when their source row is missing.
            return CurRef != null ? CurRef.unlockNum : -1;
        }
    }
    /// <summary>
    /// 开启的钱需求
    /// </summary>
    protected int OpenCoinFee
    {
        get
        {
            return CurRef != null ? CurRef.unPrice : -1;
        }
    }
    /// <summary>
    /// 下级的材料要求，可能空
    /// </summary>
    protected int UpLevelMaterialFee
    {
        get
        {
            // At max level the clamped lookup returns the last step, so this gives that step's
            // cost rather than -1.
            InscriptionGrowStepRef nextLevelRef = NextLevelInscriptionClassRef;
            if(nextLevelRef != null)
            {
                return nextLevelRef.needItemNum;
            }
            return -1;
        }
    }
    /// <summary>
    /// 下级的金币要求，可能空
    /// </summary>
    protected int UpLevelCoinFee
    {
        get
        {
            InscriptionGrowStepRef nextLevelRef = NextLevelInscriptionClassRef;
            if (nextLevelRef != null)
            {
                return nextLevelRef.needCoin;
            }
            return -1;
        }
    }
    /// <summary>
    /// 背包中材料的数量
    /// </summary>
    protected int MaterialNumInBag
    {
        get
        {
            return GameCenter.inventoryMng.GetNumberByID(CurRef.unlock);
        }
    }
    /// <summary>
    /// 拥有的金币
    /// </summary>
    protected int HaveCoin
    {
        get
        {
            return GameCenter.curMainPlayer.actorInfo.GoldCount;
        }
    }
    /// <summary>
    /// 成长方式ID
    /// </summary>
    protected int GrowType
    {
        get
        {
            if (CurRef != null)
            {
                // Only the first grow value selects the step list. A missing row or an empty list
                // falls back to grow type 1.
                if(CurRef.grow.Count > 0)
                {
                    return CurRef.grow[0];
                }
                Debug.LogError("错误的成长方式长度:" + CurRef.grow.Count);
                return 1;
            }
            return 1;
        }
    }

    /// <summary>
    /// Levels are 1-based: level n reads index n-1 of the grow type's list. Levels past the end log
    /// and return the last step, which IsMaxLevel relies on. Level 0 or below, an unknown grow
    /// type, or a missing dictionary give null.
    /// </summary>
    protected InscriptionGrowStepRef GetInscriptionGrowStepRef(int _level)
    {
        Dictionary<int, List<InscriptionGrowStepRef>> inscriptionGrowStepRefDic = ConfigMng.Instance.inscriptionGrowRefDic;
        int levelID = GrowType;
        if (inscriptionGrowStepRefDic != null)
        {
            if(inscriptionGrowStepRefDic.ContainsKey(levelID))
            {
                if(_level - 1 >= 0)
                {
                    if (_level-1 < inscriptionGrowStepRefDic[levelID].Count)
                    {
                        return inscriptionGrowStepRefDic[levelID][_level - 1];
                    }
                    else
                    {
                        Debug.LogError("已经达到满级:" + _level);
                        return inscriptionGrowStepRefDic[levelID][inscriptionGrowStepRefDic[levelID].Count - 1];
                    }
                }
                else
                {
                    Debug.LogError("错误的等级:" + _level);
                    return null;
                }

            }
            else
            {
                Debug.LogError("找不到熔炉类型为:" + levelID + "的等级数据列表");
            }
        }
        else
        {
            Debug.LogError("inscriptionGrowStepRefDic == null");
        }
        return null;
    }
}
