public enum SortStateType
{
	CONVENTIONAL = -1, //常规条件Flag
    STORYTASKS = 0,//剧情任务
    DAILYTASKS=4,//日常任务
	FORTHETASK = 5,//专业任务
    TASKREWARDS = 6,//任务奖励
    TASKDESCRIPTION = 7//进程
    
}
