/*
 * The main player's server data, from pt_usr_info_b102 on entering the game: the player's common
 * data, the base values (levels, experience, HP/MP, money, VIP ...), the scene the player is in and
 * the newbie-guide step.
 */
using st.net.NetBase;

public class MainPlayerData : PlayerBaseData
{
    public int sceneID;
    public int guideID;

    public MainPlayerData(pt_usr_info_b102 _info)
    {
        serverInstanceID = _info.uid;
        name = _info.name;
        prof = (int)_info.prof;
        camp = (int)_info.camp;
        createTime = (int)_info.create_time;
        cosmeticID = (int)_info.model_clothes;
        starCount = (int)_info.sum_star;
        guideID = (int)_info.guide;
        baseValueDic[ActorBaseTag.Level] = (int)_info.level;
        baseValueDic[ActorBaseTag.PeakLv] = (int)_info.paragon_level;
        baseValueDic[ActorBaseTag.Exp] = (int)_info.exp;
        baseValueDic[ActorBaseTag.CurHP] = (int)_info.hp;
        baseValueDic[ActorBaseTag.CurMP] = (int)_info.mp;
        baseValueDic[ActorBaseTag.Coin] = (int)_info.coin;
        baseValueDic[ActorBaseTag.Diamond] = (int)_info.diamond;
        baseValueDic[ActorBaseTag.BindDiamond] = (int)_info.bind_diamond;
        baseValueDic[ActorBaseTag.Physical] = (int)_info.physical;
        baseValueDic[ActorBaseTag.Tird] = (int)_info.tird;
        baseValueDic[ActorBaseTag.Hornor] = (int)_info.honor;
        baseValueDic[ActorBaseTag.Emblem] = (int)_info.emblem;
        baseValueDic[ActorBaseTag.VipLevel] = (int)_info.vip_lev;
        baseValueDic[ActorBaseTag.VipExp] = (int)_info.vip_exp;
        baseValueDic[ActorBaseTag.FightValue] = (int)_info.fighting;
        baseValueDic[ActorBaseTag.MilitaryLv] = (int)_info.military;
    }
}
