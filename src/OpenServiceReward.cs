public enum OpenServiceReward
{
    NoReceive,//未领取
    HasReceive,//已领取
    Cannot,//条件不满足
}
