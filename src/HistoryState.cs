public enum HistoryState
{
		AddFriends=1,        //添加好友
        
		Enemy = 2,             //仇敌
		Praise=4,                //点赞
}
