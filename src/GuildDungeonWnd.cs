/*
 * The guild's dungeon tab (SubGUIType.GUILDDUNGEON) of GuildMainWnd; the main window only closes
 * it.
 */
public class GuildDungeonWnd : SubWnd
{
}
