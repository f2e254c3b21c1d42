/*
 * What the player does on reaching the end of a traced route; none by default.
 */
public enum ActionTypeAfterReach
{
    NONE = 0,
    WildeTreature = 1,  //到达寻宝点后挖宝
}
