public enum PlayCircleType
{
	
		BigCircle = 1,//大技能
        SmallCircle=2,//小技能
	
}
