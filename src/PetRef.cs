public class PetRef
{
	public int id;
	public int petItemId;
}
