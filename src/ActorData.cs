/*
 * The server's data of one actor (player, pet, npc ...): its id, base values (level, HP, money ...)
 * and properties, class, camp, looks and the place it starts at in the scene.
 */
using System.Collections.Generic;

public class ActorData
{
    public ulong serverInstanceID;
    public Dictionary<ActorBaseTag, int> baseValueDic = new Dictionary<ActorBaseTag, int>();
    public Dictionary<ActorPropertyTag, int> propertyValueDic = new Dictionary<ActorPropertyTag, int>();
    public int prof;
    public int camp;
    public int cosmeticID;
    public int starCount;
    public int dir;
    public float startPosX;
    public float startPosY;
    public float startPosZ;
    /// <summary>
    /// 身上装备的ID
    /// </summary>
    public List<int> equipTypeList = new List<int>();
    /// <summary>
    /// 镶嵌的宝石
    /// </summary>
    public List<DiamondServerData> diamondDataList = new List<DiamondServerData>();
}
