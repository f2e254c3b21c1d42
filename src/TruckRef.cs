public class TruckRef
{
	public int id;
}
