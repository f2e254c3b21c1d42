/// <summary>
/// One source entry: its name, picture, system id, and window types.
/// </summary>
public class SourceRef
{
	public int id;
	public string sourceName;
	public string pic;
	public int sysId;
	/// <summary>
	/// 功能的分页
	/// </summary>
	public int tab;
	public GUIType guiType;
	public SubGUIType subWndType;
}
