public class PowerFurnRef
{
	public int id;
}
