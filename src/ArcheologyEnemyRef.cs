/// <summary>
/// An enemy row, named by an archeology point's enemy field.
/// </summary>
public class ArcheologyEnemyRef
{
	public int id;
	public string name;
}
