/// <summary>
/// One story dungeon table row; StoryDungeonInfo reads its id.
/// </summary>
public class StoryDungeonRef
{
	public int id;
}
