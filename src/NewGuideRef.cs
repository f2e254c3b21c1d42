public class NewGuideRef
{
	public int id;
	public int taskID;
	public int taskStep;
}
