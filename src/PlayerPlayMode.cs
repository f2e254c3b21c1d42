/// <summary>
/// 角色模式
/// </summary>
public enum PlayerPlayMode
{
    NormalMode=0,    //普通状态
    MercenariesMode,    //镖车护送销镖状态
}
