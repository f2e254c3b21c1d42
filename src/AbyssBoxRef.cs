/// <summary>
/// A row of the abyss box table: its id and scene.
/// </summary>
public class AbyssBoxRef
{
	public int id;
	public int sceneId;
}
