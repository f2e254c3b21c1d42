public class ActivitiesRef
{
	public int id;
}
