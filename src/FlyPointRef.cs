public class FlyPointRef
{
	public int id;
	public int scene;
}
