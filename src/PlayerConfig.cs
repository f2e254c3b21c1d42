public class PlayerConfig
{
	public int id;
}
