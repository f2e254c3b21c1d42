public class SourceRef
{
	public int id;
	public string sourceName;
	public string pic;
	public int sysId;
	public GUIType guiType;
	public SubGUIType subWndType;
}
