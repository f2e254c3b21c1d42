/*
 * The game's panel: an NGUI panel that effects (UISortBehavior) are sorted within.
 */
public class UIPanelEx : UIPanel
{
}
