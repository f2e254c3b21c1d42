public enum OpenServiceType //强力转换类型
{
    Warfare=1,         //战力  
    Level,              //等级
    Hero,               //英雄级别
    Gs,                 //gs
    Guild,              //公会等级
}
