/*
 * The guild team dungeon window of a member (GUIType.GUILDDUNGEONPLAYER); GuildMng only looks it up
 * to release it.
 */
public class GuildDungeonPlayerWnd : GUIBase
{
}
