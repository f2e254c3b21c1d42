public enum HeroTaskType
{
	Task = 1,//待接任务
	DoingTask= 2  ,//已接任务
}
