/// <summary>
/// 列表刷新方式（crud_state）
/// </summary>
public enum UpdateGuildState
{
	NEW = 1,		//重新下发
	ADD = 2,		//增加
	DELETENEW = 3,	//删除
	CHANGE = 4,		//修改
}
