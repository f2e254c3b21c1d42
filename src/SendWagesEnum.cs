public enum SendWagesEnum
{
	CAN = 1,	//已发
}
