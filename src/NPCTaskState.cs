public enum NPCTaskState
{

	None = 0,
	CanTake = 1,	//可接
	CanCommit = 2,	//可交
	HasTake = 3
}
