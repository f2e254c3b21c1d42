/// <summary>
/// A herosChallenge row that HeroKillerInfo reads for the dungeon, unlock level, reward, name, text
/// and icon.
/// </summary>
public class HerosChallengeRef
{
	public int id;
	public int dungeonId;
	public int level;
	public int reward;
	public string name;
	public string des;
	public string icon;
}
