/*
 * Action codes of hero requests (pt_action_d002 / pt_action_int_d003 with the hero or fetter id).
 */
public enum EntourageActionType
{
    ASKACTIVE = 2301,//激活
    ASKSINGLEENTOURAGE = 2302,//查询单个英雄
    ASKTOFIGHT = 2303,//出战
    CANCELFIGHT = 2304,//取消出战
    FETTERUP = 2305,//羁绊升级
}
