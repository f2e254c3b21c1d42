/*
 * One player's damage in the fight's damage statistics (from battle_damage_list).
 */
using st.net.NetBase;

public class BattleDamageInfo
{
    protected string playerName;
    protected int damageValue;

    public BattleDamageInfo(battle_damage_list _data)
    {
        playerName = _data.name;
        damageValue = (int)_data.damage;
    }

    public string PlayerName
    {
        get { return playerName; }
    }

    public int DamageValue
    {
        get { return damageValue; }
    }
}
