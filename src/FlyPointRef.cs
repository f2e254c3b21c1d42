/// <summary>
/// Config row of one fly point: scene, sort, camp, target scene, x and z.
/// </summary>
public class FlyPointRef
{
	public int id;
	public int scene;
	public FlyPointSort sort;
	public int camp;
	public int targetScene;
	public int x;
	public int z;
}
