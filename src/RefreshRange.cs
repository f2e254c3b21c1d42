public enum RefreshRange
{
    ALLLINE = 0,//全线刷怪
    RANDOMLINE = 1,//随机一条线刷新
}
