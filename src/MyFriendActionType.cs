public enum MyFriendActionType
{
    AskForFriends=1044,//1030-1031
    AskForAddSearchFriend=1032,//1032-1033
    AskForRecommend=1034,//1034-1035
    AskForAddFriend=1027, //加好友
    AskForAddAll = 1028,	//一键加好友
    AskForDelFriend=1029, //删除好友
    AskForRevenge=1031,//加仇人
    AskForDelRevenge=1035,
    AskForPraise=1030,//点赞
    AskForHistoryAdd=1049,//申请添加近期拜访
   
    AskForEnemyInfo=1261,  //仇敌信息
    AddBlackListForId=1270,//添加黑名单通过ID
    AddBlackListForName=1271,//添加黑名单通过NAME
    AskForBalckListData=1272,//黑名单列表
    DelBlackListForId=1273,//删除黑名单

    AskFriendsScene=1274,//好友所在地图


    AskNamePriase=1326,//名人堂点赞

}
