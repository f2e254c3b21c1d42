public class HerosChallengeRef
{
	public int id;
}
