/*
 * Where now stands against an activity's time of day: before it, in it, or after it.
 */
public enum ActiveTime
{
    TIMEFRONT = 0,  //未开始
    INTIME = 1,     //进行中
    TIMEAFTER = 2,  //已结束
}
