/// <summary>
/// A mastery growth step, keyed by its level in HeroMasteryGrowRef's lookup.
/// </summary>
public class HeroMasteryGrowStepRef
{
	public int level;
}
