/// <summary>
/// An EquipImpRewardRef config row; the class holds only its id.
/// </summary>
public class EquipImpRewardRef
{
	public int id;
}
