public class HeroDekaronRef
{
	public int level;
}
