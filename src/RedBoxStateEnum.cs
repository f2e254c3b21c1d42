public enum RedBoxStateEnum
{
	CAN = 1,	//已抢
}
