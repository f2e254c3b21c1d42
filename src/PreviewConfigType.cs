public enum PreviewConfigType
{
	Dialog = 0,	//对话调用的
	Task = 1,	//任务调用的
}
