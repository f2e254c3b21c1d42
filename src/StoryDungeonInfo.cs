/*
 * One story dungeon as the main player's class sees it.
 */
public class StoryDungeonInfo
{
    protected StoryDungeonRef refData;

    public StoryDungeonInfo(StoryDungeonRef _ref, int _prof)
    {
        refData = _ref;
    }

    public int id
    {
        get { return refData.id; }
    }
}
