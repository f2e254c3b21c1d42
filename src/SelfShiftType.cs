public enum SelfShiftType
{
    BLINK=0, //闪烁
    PATH=1,//路径
    DIRECTION=2,//方向
    NO=3
}
