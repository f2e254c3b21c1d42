public class ArcheologyEnemyRef
{
	public int id;
}
