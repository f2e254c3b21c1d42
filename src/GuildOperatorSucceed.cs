/// <summary>
/// 公会操作成功类型（success_action）
/// </summary>
public enum GuildOperatorSucceed
{
	DELATE = 1,			//被弹劾
	OUTTED = 2,			//退出/被踢出
	DISMISS = 3,		//解散
	CHANGEMEMBER = 4,	//成员变动
	JOIN = 5,			//加入
}
