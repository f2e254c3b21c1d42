public class CampRef
{
	public int campId;
}
