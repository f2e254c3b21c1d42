/*
 * Stand-in for the other platform SDK wrapper (LynSdkManager), which the game tells the player's
 * progress. No platform runs on this machine: there is nobody to tell.
 */
public class LynSdkManager
{
    static LynSdkManager instance;
    public static LynSdkManager Instance { get { return instance ?? (instance = new LynSdkManager()); } }

    // Reports the player's new level to the platform.
    public void UsrLevelUp(int level) { }
}
