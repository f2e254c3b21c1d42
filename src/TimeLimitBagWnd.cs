/*
 * The limited-time gift bag window (GUIType.TIMELIMITBAG); only its type is used here.
 */
public class TimeLimitBagWnd : GUIBase
{
}
