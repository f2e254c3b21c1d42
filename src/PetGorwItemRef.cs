public class PetGorwItemRef
{
	public int id;
}
