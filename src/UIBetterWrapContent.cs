/*
 * The game's wrap content for card lists: NGUI's UIWrapContent as it is.
 */
public class UIBetterWrapContent : UIWrapContent
{
}
