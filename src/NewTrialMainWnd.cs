/*
 * The trials window (GUIType.TRIALS); here only its opener: the trial farm manager keeps the open
 * day's type, which the window shows.
 */
public class NewTrialMainWnd : GUIBase
{
    public static void OpenTrialsWndByType(TrialsOpenType _type)
    {
        GameCenter.trialFarmMng.TrialsOpenType = _type;
        GameCenter.uIMng.SwitchToUI(GUIType.TRIALS);
    }
}
