public enum MountPracticeType
{
    Normal = 1,//根据时间消耗决定随机概率
    Better = 2,//优质成功率大
    Best = 3,//顶级成功率最大
}
