/*
 * A boss of a hero challenge step: the monster (MonsterConfig) and its reward item.
 */
public class HeroDekaronProp
{
	public int monsterid;
	public int awardid;
}
