/// <summary>
/// Config row linking entourageId to targetEntourageId, with a name and maxLevel.
/// </summary>
public class FiliationRef
{
	public int id;
	public int entourageId;
	public string friendlyName;
	public int maxLevel;
	/// <summary>
	/// 羁绊对象（英雄）
	/// </summary>
	public int targetEntourageId;
}
