/// <summary>
/// A SceneNPCRef row, and its only field is id; SceneNPCRefTable lists these rows.
/// </summary>
public class SceneNPCRef
{
	public int id;
}
