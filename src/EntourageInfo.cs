/*
 * One hero (entourage) of the player, by its server id: its star count; a hero the server reports
 * is owned, so it is active.
 */
public class EntourageInfo
{
    public ulong ServerInstanceID;
    public int CurStarNum;
    public bool IsActive = true;

    public EntourageInfo(ulong _id)
    {
        ServerInstanceID = _id;
    }
}
