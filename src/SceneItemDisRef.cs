/// <summary>
/// A SceneItemDisRef row, and its only field is id; SceneItemDisRefTable lists these rows.
/// </summary>
public class SceneItemDisRef
{
	public int id;
}
