public class RandPropRef
{
	public int id;
}
