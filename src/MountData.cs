/*
 * A mount as the server sent it: the skin in use and the skins owned, its level and exp, the
 * levels of its six equipment slots (MountEqPosition) and whether it is ridden. The player's own
 * comes whole (pt_ret_ride_info_e111); another player's only as the scene sees it (skin, riding).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class MountData
{
    public int curSkin;
    public List<skin_list> skins = new List<skin_list>();
    public int level;
    public int exp;
    public int[] eqLevels = new int[6];
    public bool isRiding;

    public MountData(pt_ret_ride_info_e111 _pt)
    {
        curSkin = (int)_pt.currskin;
        skins = _pt.skin;
        for (int i = 0; i < _pt.props.Count; i++)
        {
            SetProp(_pt.props[i].prop_name, (int)_pt.props[i].num);
        }
    }

    /// <summary>
    /// 预览用：皮肤_skin，装备等级_eqLevels
    /// </summary>
    public MountData(int _skin, int[] _eqLevels)
    {
        curSkin = _skin;
        eqLevels = _eqLevels;
    }

    public MountData(pt_broadcast_ride_info_e114 _pt)
    {
        curSkin = (int)_pt.currskin;
        isRiding = _pt.ride_state == 1;
    }

    /// <summary>
    /// 按MountPropChangeType设置一项值
    /// </summary>
    public void SetProp(int _type, int _num)
    {
        switch ((MountPropChangeType)_type)
        {
            case MountPropChangeType.ID:
                level = _num;
                break;
            case MountPropChangeType.EXP:
                exp = _num;
                break;
            case MountPropChangeType.RIDINGSTATE:
                isRiding = _num == 1;
                break;
            case MountPropChangeType.MOUNTCHANGE:
                curSkin = _num;
                break;
            default:
                if (_type >= (int)MountPropChangeType.EQONE && _type <= (int)MountPropChangeType.EQSIX)
                {
                    eqLevels[_type - (int)MountPropChangeType.EQONE] = _num;
                }
                break;
        }
    }
}
