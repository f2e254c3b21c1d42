/// <summary>
/// A SceneItemRef row, and its only field is id; SceneItemRefTable.infoList lists these rows.
/// </summary>
public class SceneItemRef
{
	public int id;
}
