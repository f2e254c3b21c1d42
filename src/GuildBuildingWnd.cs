/*
 * The guild's building tab (SubGUIType.GUILDBUILDING) of GuildMainWnd; the main window only closes
 * it.
 */
public class GuildBuildingWnd : SubWnd
{
}
