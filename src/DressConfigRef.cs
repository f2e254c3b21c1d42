public class DressConfigRef
{
	public int id;
	public int dressItem;
}
