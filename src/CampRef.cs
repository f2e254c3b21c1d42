public class CampRef
{
	public int campId;
	public string campDes;
}
