public class HeroExpeditionRef
{
	public int id;
}
