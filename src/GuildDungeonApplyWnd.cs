/*
 * The guild team dungeon window of a chairman or vice chairman (GUIType.GUILDDUNGEONAPPLY);
 * GuildMng only looks it up to release it.
 */
public class GuildDungeonApplyWnd : GUIBase
{
}
