/*
 * The smelting furnaces of the player, as the server last sent them: a furnace in the list is open,
 * at its level.
 */
public class PowerPotInfo
{
    protected pt_strength_oven_info_d186 serverData;

    public PowerPotInfo(MainPlayerMng _mng)
    {
    }

    public void GetPowerPotListSerData(pt_strength_oven_info_d186 _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// 熔炉_id的等级，未开启为-1
    /// </summary>
    public int GetPowerPotLev(int _id)
    {
        for (int i = 0; serverData != null && i < serverData.strength_oven_list.Count; i++)
        {
            if (serverData.strength_oven_list[i].id == _id)
            {
                return (int)serverData.strength_oven_list[i].lev;
            }
        }
        return -1;
    }
}
