public enum InscriptionSort
{
    PowerOne,//战力一倒序
    PowerTwo,//战力二倒序
    BuffPower,//属性战力倒序
    BuffTime,//属性持续时间倒序
    Percentage,//百分比数值
}
