/*
 * The loading screen shown while a scene loads; windows that pop up meanwhile wait until it is gone.
 */
public class LoadingWnd : GUIBase
{
}
