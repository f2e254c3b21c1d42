/*
 * The turning-wheel records of the player.
 */
public class PlayCircleInfo
{
    protected PlayCircleData serverData;

    public PlayCircleInfo(PlayCircleData _data)
    {
        serverData = _data;
    }

    public void Update(PlayCircleData _data)
    {
        serverData = _data;
    }
}
