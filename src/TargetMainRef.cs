public class TargetMainRef
{
	public int id;
	public int valCount;
}
