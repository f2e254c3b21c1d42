public enum LimitType
{
    NONE = 0,
    NO = 1,
    PRIVATE = 2,//个人限购
    SERVER = 3,	//全服限购
}
