/*
 * One gem of the player: level and experience from the server, name, picture, place, unlock level
 * and property from its diamond row, the experience a level takes from the diamondExp row.
 */
using st.net.NetBase;

public class GemInfo
{
    protected gem_list serverData;
    protected DiamondRef refData;

    public GemInfo(gem_list _data)
    {
        serverData = _data;
        refData = ConfigMng.Instance.GetDiamondRef((int)_data.gem_id);
    }

    public int ID { get { return (int)serverData.gem_id; } }

    public int LV { get { return (int)serverData.gem_lev; } }

    public int Exp { get { return (int)serverData.gem_exp; } }

    public int MaxExp
    {
        get
        {
            DiamondExpRef expRef = ConfigMng.Instance.GetDiamondExpRef(LV);
            return expRef == null ? 0 : expRef.exp;
        }
    }

    /// <summary>
    /// 在本部位的第几颗（1起）
    /// </summary>
    public int Order { get { return refData == null ? 0 : refData.order; } }

    public int OpenLv { get { return refData == null ? 0 : refData.openLv; } }

    public string Icon { get { return refData == null ? string.Empty : refData.picture; } }

    public string Name { get { return refData == null ? string.Empty : refData.diamonName; } }

    public ActorPropertyTag Property { get { return refData == null ? ActorPropertyTag.NULL : refData.attribute; } }

    public int PropertyValue { get { return refData == null ? 0 : refData.value * LV; } }
}
