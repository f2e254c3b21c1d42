public class TargetMainRef
{
	public int id;
}
