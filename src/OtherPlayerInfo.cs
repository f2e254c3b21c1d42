/*
 * Another player seen in the scene (OtherPlayerData from scene_ply): level and team besides the
 * player's common display data.
 */
public class OtherPlayerInfo : PlayerBaseInfo
{
    public OtherPlayerInfo(OtherPlayerData _data)
    {
        ProcessServerData(_data);
    }

    protected new OtherPlayerData serverData
    {
        get { return base.serverData as OtherPlayerData; }
    }

    public OtherPlayerData GetServerData()
    {
        return serverData;
    }

    public int Level
    {
        get { return GetBaseValue(ActorBaseTag.Level); }
    }

    public int TeamID
    {
        get { return serverData.teamID; }
    }
}
