public enum PetType
{
    None,
	FoundationE,	//基础
	ImprovementE,	//进阶
}
