public class StoryRewardRef
{
	public int id;
}
