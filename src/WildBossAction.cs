/*
 * Field boss requests sent as pt_action_int_d003.
 */
public enum WildBossAction
{
    TRANS = 1616,   //传送到野外BOSS（BOSS的怪物ID）
}
