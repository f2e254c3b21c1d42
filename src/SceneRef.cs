public class SceneRef
{
	public int id;
	public string name;
	public SceneType sort;
}
