/*
 * The battlefield window's record page (SubGUIType.BATTLERECORD).
 */
public class BattleRecordSubWnd : SubWnd
{
}
