public enum SeverStatusType
{
    Empty = 1,//空闲
    Busy = 2,//繁忙
    Full = 3,//爆满
    Maintain = 4,//维护
    Close = 5,//关闭
    New = 6,//新区
    Introduce=7,//推荐
}
