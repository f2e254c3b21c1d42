/// <summary>
/// A SignsRewardsRef row, and its only field is id; SignsRewardsRefTable lists these rows.
/// </summary>
public class SignsRewardsRef
{
	public int id;
}
