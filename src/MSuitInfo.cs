/*
 * An outfit set the player has, by its id in the server's list.
 */
public class MSuitInfo
{
    protected int id;

    public MSuitInfo(int _id)
    {
        id = _id;
    }

    public void Update(int _id)
    {
        id = _id;
    }
}
