/*
 * The smelting furnaces of the player, as the server last sent them.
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
}
