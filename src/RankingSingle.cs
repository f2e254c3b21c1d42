/*
 * Fills one row of a ranking list from a RankingInfo, and builds such rows from a prefab. SetData
 * first resets the layout that the level ranking changes. It then switches on the ranking type
 * and, for most types, on RankCamp to choose which info fields fill which labels and which NGUI
 * markup prefixes them. Next it shows a crown sprite for ranks one to three or the rank number
 * otherwise, and toggles the marker for the local player's own row. Last, it installs a click
 * handler that opens a menu beside the row. CreateNewUnion instantiates the row prefab under a
 * parent, stacks it by index and calls SetData on it.
 */
using System;
using UnityEngine;

/// <summary>
/// 排行榜列表Item
/// </summary>
public class RankingSingle : MonoBehaviour
{
    #region Variable Area

    //图标
    public UISprite icon;

    //排行名
    public UILabel rank;

    //人物名称
    public UILabel personName;

    //pvp名称
    public UILabel pvpName;

    //所属
    public UILabel belong;

    //战斗力
    public UILabel fighting;

    //峰值等级
    public UILabel peakLv;

    //自己标记
    public GameObject myself;

    /// <summary>
    /// Clickable object of the row; SetData assigns its onClick handler, which opens the ranking
    /// menu for other players' rows.
    /// </summary>
    public GameObject rankingObj;

    #endregion

    #region Function Area

    /// <summary>
    /// 根据数据加载排行榜列表项
    /// </summary>
    /// <param name="info"></param>
    public void SetData(RankingInfo info)
    {
        // Layout reset on every call: peakLv is hidden and fighting goes back to x 298.6. Only the
        // Lev case shows peakLv and moves fighting, so a later call with another ranking type must
        // not keep the Lev layout.
        if(peakLv != null)
        {
            peakLv.gameObject.SetActive(false);
        }
        if (fighting != null)
        {
            fighting.transform.localPosition = new Vector3(298.6f, 0, 0);
        }
        // Each case picks the sources for personName, belong and fighting. Within a case, RankCamp
        // 0 gets only the bold tag, 2 adds the [95d8e8] color tag and 3 adds [f2c875]. Any other
        // RankCamp value, or an unlisted ranking type, leaves those labels with whatever text they
        // already had.
        switch (info.myRankingDataType)
        {
            // Power ranking by camp: the name, the camp name from configuration, and RankGS as the
            // value.
            case RankingDataType.WorldFight:
                {
                    //玩家天下第一
                    if(info.RankCamp == 0)
                    {                       
                        if( personName != null)
                        {
                            // Camp 0 rows carry only bold markup; the colored camps add a hex
                            // color tag right after it.
                            personName.text = "[b]" + info.RankName;
                        }                        

                        if( belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            // If no camp is configured for this id, belong keeps its previous text
                            // rather than being cleared.
                            if (camp != null) belong.text = "[b]" + camp.campName;
                        }

                        if( fighting != null)
                        {
                            fighting.text = "[b]" + info.RankGS;
                        }
                    }
                    //第一公会
                    else if (info.RankCamp == 2)
                    {                        
                        if (personName != null)
                        {
                            // [b] and the bracketed hex code are NGUI text markup for bold and
                            // color, written into the label text itself.
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }                        

                        if (belong != null)
                        {
                            belong.text = "[b][95d8e8]" + ConfigMng.Instance.GetCampRef(info.RankCamp).campName;
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankGS;
                        }
                    }
                    //第二公会
                    else if (info.RankCamp == 3)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }                        

                        if (belong != null)
                        {
                            belong.text = "[b][f2c875]" + ConfigMng.Instance.GetCampRef(info.RankCamp).campName;
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankGS;
                        }
                    }
                    break;
                }
            //玩家公会排行 战力
            case RankingDataType.CampFightTwo:
                {                    
                    // CampFightTwo does not branch on RankCamp: every row takes the [95d8e8] tag,
                    // and belong shows the guild name from RankGuild instead of a configured camp
                    // name.
                    if (personName != null)
                    {
                        personName.text = "[b][95d8e8]" + info.RankName;
                    }
                    
                    if (belong != null)
                    {
                        belong.text = "[b][95d8e8]" + info.RankGuild;
                    }
                    
                    if (fighting != null)
                    {
                        fighting.text = "[b][95d8e8]" + info.RankGS.ToString();
                    }                    
                    break;
                }
            //公会外战排行 战力
            case RankingDataType.CampFightThree:
                {
                    // Same fields as CampFightTwo, with the [f2c875] tag on every row.
                    if (personName != null)
                    {
                        personName.text = "[b][f2c875]" + info.RankName;
                    }
                    
                    if (belong != null)
                    {
                        belong.text = "[b][f2c875]" + info.RankGuild;
                    }
                    
                    if (fighting != null)
                    {
                        fighting.text = "[b][f2c875]" + info.RankGS;
                    }
                    break;
                }

            // Level ranking: the only case that shows peakLv, and fighting carries RankLev rather
            // than RankGS.
            case RankingDataType.Lev:
                {
                    if (peakLv != null)
                    {
                        peakLv.gameObject.SetActive(true);
                    }

                    if (fighting != null)
                    {
                        // Moves fighting from the default x 298.6 to 280.91, which is 17.69 units
                        // left; the reset at the top of the next SetData call moves it back.
                        fighting.transform.localPosition = new Vector3(280.91f, 0, 0);
                    }

                    //玩家等级排行
                    if (info.RankCamp == 0)
                    {                       

                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }


                        if (belong != null)
                        {
                            // The camp id passed is RankCamp itself, so in this branch the lookup
                            // is made with 0.
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            // For Lev the fighting column holds the level; for example, RankLev 80
                            // shows as [b]80.
                            fighting.text = "[b]" + info.RankLev ;
                        }

                        if (peakLv != null)
                        {
                            // peakLv shows RankProp in parentheses; with RankProp 12 the text
                            // becomes [b](12).
                            peakLv.text = "[b](" + info.RankProp + ")";
                        }

                    }
                    else if (info.RankCamp == 2)
                    {                    

                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankLev;
                        }

                        if (peakLv != null)
                        {
                            // The color tag sits before the parenthesis, so RankProp 12 gives
                            // [b][95d8e8](12).
                            peakLv.text = "[b][95d8e8](" + info.RankProp + ")";
                        }
                    }
                    else if (info.RankCamp == 3)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankLev;
                        }

                        if (peakLv != null)
                        {
                            peakLv.text = "[b][f2c875](" + info.RankProp + ")";
                        }
                    }

                    break;
                }
            //伙伴排行榜
            case RankingDataType.EntourageFight:
                {
                    //玩家
                    if (info.RankCamp == 0)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }


                        if (belong != null)
                        {
                            // In this ranking belong shows a companion name. RankLev is the key
                            // for GetEntourageRef here, not a level, and a missing entry leaves
                            // belong unchanged.
                            EntourageRef entourage = ConfigMng.Instance.GetEntourageRef(info.RankLev);
                            if (entourage != null)
                            {
                                belong.text = "[b]" + entourage.petname;
                            }
                        }

                        if (fighting != null)
                        {
                            // fighting shows RankGS, the same field the power rankings use.
                            fighting.text = "[b]" + info.RankGS;
                        }
                    }
                    //第一公会
                    else if (info.RankCamp == 2)
                    {                       
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            EntourageRef entourage = ConfigMng.Instance.GetEntourageRef(info.RankLev);
                            if (entourage != null)
                            {
                                belong.text = "[b][95d8e8]" + entourage.petname;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankGS;
                        }
                    }
                    //第二公会排行
                    else if (info.RankCamp == 3)
                    {
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            EntourageRef entourage = ConfigMng.Instance.GetEntourageRef(info.RankLev);
                            if (entourage != null)
                            {
                                belong.text = "[b][f2c875]" + entourage.petname;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankGS;
                        }
                    }
                    break;
                }
            //财富排行
            case RankingDataType.Wealth:
                {
                    //玩家财富排行
                    if (info.RankCamp == 0)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            // For Wealth the ranked value comes from RankLev, not RankGS, next to
                            // the configured camp name.
                            fighting.text = "[b]" + info.RankLev;
                        }
                    }
                    //第一公会财富排行
                    else if (info.RankCamp == 2)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankLev;
                        }
                    }
                    //第二公会财富排行
                    else if (info.RankCamp == 3)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankLev;
                        }
                    }
                    break;
                }
            //功勋排行
            case RankingDataType.Achievement:
                {
                    //玩家功勋排行
                    if (info.RankCamp == 0)
                    {                        
                        // Achievement repeats the Wealth layout: the camp name in belong and
                        // RankLev in fighting.
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b]" + info.RankLev;
                        }
                    }
                    //第一公会功勋排行
                    else if (info.RankCamp == 2)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankLev;
                        }
                    }
                    //第二公会功勋排行
                    else if (info.RankCamp == 3)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankLev;
                        }
                    }
                    break;
                }
            //公会副会长
            case RankingDataType.CampHonorTwo:
                {                   
                    // Like CampFightTwo, this case ignores RankCamp and uses RankGuild for belong,
                    // but fighting shows RankLev.
                    if (personName != null)
                    {
                        personName.text = "[b][95d8e8]" + info.RankName;
                    }
                    
                    if (belong != null)
                    {
                        belong.text = "[b][95d8e8]" + info.RankGuild;
                    }
                    
                    if (fighting != null)
                    {
                        fighting.text = "[b][95d8e8]" + info.RankLev;
                    }
                    
                    break;
                }
            //第二公会副会长排行
            case RankingDataType.CampHonorThree:
                {                    
                    // Mirror of CampHonorTwo with the [f2c875] tag on every row.
                    if (personName != null)
                    {
                        personName.text = "[b][f2c875]" + info.RankName;
                    }
                    
                    if (belong != null)
                    {
                        belong.text = "[b][f2c875]" + info.RankGuild;
                    }
                    
                    if (fighting != null)
                    {
                        fighting.text = "[b][f2c875]" + info.RankLev;
                    }
                    break;
                }
            //军团进度排行
            case RankingDataType.MilitaryHonorTwo:
                {                    
                    // Here the columns are swapped: personName shows RankGuild and belong shows
                    // RankName, with RankLev as the value.
                    if (personName != null)
                    {
                        personName.text = "[b][95d8e8]" + info.RankGuild;
                    }
                    
                    if (belong != null)
                    {
                        belong.text = "[b][95d8e8]" + info.RankName;
                    }
                    
                    if (fighting != null)
                    {
                        fighting.text = "[b][95d8e8]" + info.RankLev;
                    }
                    break;
                }

            //军团进度排行
            case RankingDataType.MilitaryHonorThree:
                {
                    // Same swapped layout as MilitaryHonorTwo, with the [f2c875] tag.
                    if (personName != null)
                    {
                        personName.text = "[b][f2c875]" + info.RankGuild;
                    }
                    
                    if (belong != null)
                    {
                        belong.text = "[b][f2c875]" + info.RankName;
                    }
                    
                    if (fighting != null)
                    {
                        fighting.text = "[b][f2c875]" + info.RankLev;
                    }
                    break;
                }

            //战士排行榜
            case RankingDataType.Warrior:
                {
                    //玩家 战士
                    if (info.RankCamp == 0)
                    {                        
                        // Warrior, Knight and Mage fill the same fields as WorldFight: the name,
                        // the configured camp name and RankGS.
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b]" + info.RankGS.ToString();
                        }
                    }
                    //第一公会战士排行
                    else if (info.RankCamp == 2)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankGS.ToString();
                        }
                    }
                    //第二公会战士排行
                    else if (info.RankCamp == 3)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankGS.ToString();
                        }
                    }
                    break;
                }
            //骑士排行榜
            case RankingDataType.Knight:
                {
                    //玩家 骑士排行
                    if (info.RankCamp == 0)
                    {
                        // Same fields and tags as Warrior.
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b]" + info.RankGS;
                        }
                    }
                    //第一公会骑士排行
                    else if (info.RankCamp == 2)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankGS;
                        }
                    }
                    //第二公会骑士排行
                    else if (info.RankCamp == 3)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankGS;
                        }
                    }

                    break;
                }
            //法师排行榜
            case RankingDataType.Mage:
                {
                    //玩家 法师
                    if (info.RankCamp == 0)
                    {                        
                        // Same fields and tags as Warrior.
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b]" + info.RankGS;
                        }
                    }
                    //第一公会法师排行
                    else if (info.RankCamp == 2)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankGS;
                        }
                    }
                    //第二公会法师排行
                    else if (info.RankCamp == 3)
                    {                       
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankGS;
                        }
                    }

                    break;
                }
            //竞技场排行
            case RankingDataType.Arena:
                {
                    //玩家
                    if (info.RankCamp == 0)
                    {                       

                        // Arena moves the columns: belong shows RankGuild and fighting shows the
                        // camp name instead of a number.
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            belong.text = "[b]" + info.RankGuild;
                        }

                        if (fighting != null)
                        {
                            // The camp lookup runs only when fighting exists; if no camp is found,
                            // fighting keeps its old text.
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                fighting.text = "[b]" + camp.campName;
                            }
                        }
                    }
                    //第一公会排行
                    else if (info.RankCamp == 2)
                    {                       

                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            belong.text = "[b][95d8e8]" + info.RankGuild;
                        }

                        if (fighting != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                fighting.text = "[b][95d8e8]" + camp.campName;
                            }
                        }
                    }
                    //第二公会排行
                    else if (info.RankCamp == 3)
                    {                       

                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            belong.text = "[b][f2c875]" + info.RankGuild;
                        }

                        if (fighting != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                fighting.text = "[b][f2c875]" + camp.campName;
                            }
                        }
                    }

                    break;
                }
            //人气排行
            case RankingDataType.Admired:
                {
                    //玩家人气排行
                    if (info.RankCamp == 0)
                    {                        
                        // Admired uses the Wealth layout, with RankLev as the value.
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b]" + info.RankLev;
                        }
                    }
                    //第一公会人气排行
                    else if (info.RankCamp == 2)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankLev;
                        }
                    }
                    //第二公会人气排行
                    else if (info.RankCamp == 3)
                    {                        
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankLev;
                        }
                    }
                    break;
                }
            //炼金排行榜
            case RankingDataType.Box:
                {
                    //玩家炼金排行
                    if (info.RankCamp == 0)
                    {
                        // Box uses the Wealth layout as well: the camp name and RankLev.
                        if (personName != null)
                        {
                            personName.text = "[b]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b]" + info.RankLev;
                        }
                    }
                    //第一公会炼金排行
                    else if (info.RankCamp == 2)
                    {
                        if (personName != null)
                        {
                            personName.text = "[b][95d8e8]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][95d8e8]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][95d8e8]" + info.RankLev;
                        }
                    }
                    //第二公会炼金排行
                    else if (info.RankCamp == 3)
                    {
                        if (personName != null)
                        {
                            personName.text = "[b][f2c875]" + info.RankName;
                        }

                        if (belong != null)
                        {
                            CampRef camp = ConfigMng.Instance.GetCampRef(info.RankCamp);
                            if (camp != null)
                            {
                                belong.text = "[b][f2c875]" + camp.campName;
                            }
                        }

                        if (fighting != null)
                        {
                            fighting.text = "[b][f2c875]" + info.RankLev;
                        }
                    }
                    break;
                }
        }      
        
        //排行图片相关
        if(icon != null)
        {
            // Both icon and rank are switched on before the rank switch hides one of them. Each
            // call therefore starts from a visible state, whatever an earlier call hid.
            icon.gameObject.SetActive(true);
        }

        if(rank != null)
        {
            rank.gameObject.SetActive(true);
        }

        // Ranks 1 to 3 show a crown sprite and hide the number. Every other value, including 0 or
        // a negative rank, hides the sprite and shows the number.
        switch (info.Rank)
        {
            //显示图片  第一
            case 1:
                {
                    if(icon != null)
                    {
                        // The sprite name ends with the rank, so rank 2 selects Icon_huangguan_2
                        // below.
                        icon.spriteName = "Icon_huangguan_1";
                    }

                    if(rank != null)
                    {
                        // The crown replaces the number, so the rank label is hidden for the top
                        // three.
                        rank.gameObject.SetActive(false);
                    }
                    break;
                }

            //显示图片第二
            case 2:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "Icon_huangguan_2";
                    }

                    if (rank != null)
                    {
                        rank.gameObject.SetActive(false);
                    }

                    break;
                }

            //显示图片第三
            case 3:
                {
                    if (icon != null)
                    {
                        icon.spriteName = "Icon_huangguan_3";
                    }

                    if (rank != null)
                    {
                        rank.gameObject.SetActive(false);
                    }

                    break;
                }
            default:
                {
                    if (icon != null)
                    {
                        // The sprite name from an earlier top-three call is left in place; hiding
                        // the icon is what removes it from view.
                        icon.gameObject.SetActive(false);
                    }

                    if (rank != null)
                    {
                        // The plain number is written without markup; rank 15 shows as 15.
                        rank.text = info.Rank.ToString();
                    }
                    break;
                }
        }

        // The marker is on only when the row's RankID equals the local player's ServerInstanceID.
        // The else branch turns off a marker that an earlier call switched on.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == info.RankID)
        {
            if(myself !=null)
            {
                myself.SetActive(true);
            }
        }
        else if(myself != null)
        {
            myself.SetActive(false);
        }

        // Assigning onClick with = replaces any handler from an earlier SetData call, so one click
        // opens the menu once, for the info passed most recently.
        UIEventListener.Get(rankingObj.gameObject).onClick = delegate(GameObject x)
        {
            // No menu opens for Arena or MilitaryHonor rows or for the local player's own row. The
            // check runs at click time and reads the ServerInstanceID current then.
            if (info.myRankingDataType != RankingDataType.Arena
                && info.myRankingDataType != RankingDataType.MilitaryHonorTwo
                && info.myRankingDataType != RankingDataType.MilitaryHonorThree
                && GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID != info.RankID)
            {
                Vector3 posit;

                // The menu's vertical offset repeats every seven ranks: rank 9 gives 9 % 7 = 2 and
                // y -65.75, and rank 14 gives 0 and y -242.1. The offsets do not fall steadily,
                // since remainder 6 sits higher than remainder 5.
                int remainder = info.Rank % 7;
                switch (remainder)
                {
                    case 1:
                        // Remainder 1, the first rank of each block of seven, keeps y at 0.
                        posit = new Vector3(339.8f, 0f, 0);
                        break;
                    case 2:
                        posit = new Vector3(339.8f, -65.75f, 0);
                        break;
                    case 3:
                        posit = new Vector3(339.8f, -129.73f, 0);
                        break;
                    case 4:
                        posit = new Vector3(339.8f, -194.2f, 0);
                        break;
                    case 5:
                        posit = new Vector3(339.8f, -204.8f, 0);
                        break;
                    case 6:
                        posit = new Vector3(339.8f, -175.1f, 0);
                        break;
                    case 0:
                        posit = new Vector3(339.8f, -242.1f, 0);
                        break;
                    // Only a negative Rank reaches here, because C# % keeps the sign of the
                    // dividend; rank -3 gives -3 and the menu opens at Vector3.zero.
                    default:
                        posit = Vector3.zero;
                        break;
                }
                // Hands over the whole info along with the offset; x is 339.8 in every non-default
                // case.
                CheckMenuWnd.OpenMenuByRankingWnd(info, posit);
            }
        };
    }
    #endregion

    /// <summary>
    /// Creates a row from the RankLadder/Single_union GUI resource, places it at slot _index under
    /// _parent and fills it from info.
    /// </summary>
    public static RankingSingle CreateNewUnion(RankingInfo info, int _index, Transform _parent)
    {
        GameObject item = null;
        UnityEngine.Object res = exResources.GetResource(ResourceType.GUI, "RankLadder/Single_union");
        item = GameObject.Instantiate(res) as GameObject;
        res = null;

        // In Unity, setting transform.parent keeps the world transform, so the local position and
        // scale are set afterwards to place the row relative to the parent.
        item.transform.parent = _parent;
        // The instance is activated explicitly, so it shows even if the prefab is saved inactive.
        item.SetActive(true);           
        // Rows are 76 units apart going down: _index 0 sits at y 0 and _index 3 at y -228.
        item.transform.localPosition = new Vector3(0, (-76) * _index, 0);
        // Scale is reset to one so the row does not keep the compensating scale that parenting
        // produced.
        item.transform.localScale = Vector3.one;

        RankingSingle ui = item.GetComponent<RankingSingle>();
        // A component is added if the prefab has none, so SetData always has a RankingSingle to
        // run on.
        if (ui == null)
        {
            ui = item.AddComponent<RankingSingle>();
        }

        // The row is filled before it is returned, so the caller receives a populated row.
        ui.SetData(info);
        
        return ui;    
    }
}
