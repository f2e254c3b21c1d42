public enum RefreshType
{
    CYCLE = 0,//固定间隔刷新
    TIME = 1,//指定时间刷新
    SCRIPT = 2//脚本控制刷新
}
