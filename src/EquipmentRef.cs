public class EquipmentRef
{
	public int id;
	public int serverResId;
}
