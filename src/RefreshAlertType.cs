public enum RefreshAlertType
{
    NO = 0,
    WORLD = 1,//世界公告
    AREA = 2,//地区公告
    SCENE = 3,//场景公告
}
