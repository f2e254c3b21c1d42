/*
 * The camp office a player holds, as scene_ply.camp_leader sends it; 0 is none.
 */
public enum CampLeaderTag
{
    NONE = 0,
    CAMP_OFFICE_LEADER = 1,
}
