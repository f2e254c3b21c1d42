/// <summary>
/// A scene config row with id, name, SceneType, description and fatigue flag.
/// </summary>
public class SceneRef
{
	public int id;
	public string name;
	public SceneType sort;
	public string des;
	public bool fatigueEnable;
}
