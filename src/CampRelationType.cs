/// <summary>
/// Camp relations as the relation table gives them: a friendly camp is one that cannot be attacked.
/// </summary>
public static class CampRelationType
{
	public const RelationType FRIEND = RelationType.NO_ATTAK;
}
