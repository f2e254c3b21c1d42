/// <summary>
/// One step of TechnologyExpRef, which finds it there by its level.
/// </summary>
public class TechnologyStepRef
{
	public int level;
	public int needexp;
	public int propid;
	public int propVal;
}
