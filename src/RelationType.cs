public enum RelationType
{
    NO_ATTAK = 0,//不可攻击
    AUTOMATEDATTACKS = 1,//自动攻击
    NOAUTOMATEDATTACKS = 2,//手动保护
    RedTeam = 3,
}
