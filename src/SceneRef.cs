public class SceneRef
{
	public int id;
}
