/// <summary>
/// A guide row tied to a task step and level, with widget and text.
/// </summary>
public class NewGuideRef
{
	public int id;
	public int taskID;
	public int taskStep;
	public int level;
	public int widgetID;
	public int islock;
	public int direction;
	public string text;
}
