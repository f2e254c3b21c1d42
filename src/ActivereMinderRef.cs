public class ActivereMinderRef
{
	public int id;
}
