/*
 * What the game shows and uses of one actor, read from its server data (ActorData); the subclasses
 * (players, pets, npcs, outfits) keep their own kind of data in it.
 */
public class ActorInfo
{
    protected ActorData data;

    public ulong ServerInstanceID
    {
        get { return data.serverInstanceID; }
    }

    public int Prof
    {
        get { return data.prof; }
    }

    public int Camp
    {
        get { return data.camp; }
    }

    /// <summary>
    /// 是否活着：有血量的角色血量大于0；没有血量的（NPC、宠物）一直活着
    /// </summary>
    public virtual bool IsAlive
    {
        get { return !data.baseValueDic.ContainsKey(ActorBaseTag.CurHP) || data.baseValueDic[ActorBaseTag.CurHP] > 0; }
    }
}
