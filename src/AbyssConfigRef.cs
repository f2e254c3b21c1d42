public class AbyssConfigRef
{
	public int id;
}
