/*
 * Stand-in for the platform SDK's wrapper (LanreroSdkManager). No platform runs on this machine:
 * calls answer as a platform with nobody signed in would.
 */
using UnityEngine;

public class LanreroSdkManager
{
    static LanreroSdkManager instance;
    public static LanreroSdkManager Instance { get { return instance ?? (instance = new LanreroSdkManager()); } }

    // The channel id the platform reports.
    public string sourceId = "0";

    public string GetSourceId() { return sourceId; }

    // The platform's login sends its result to method on the object named objName; here the
    // result is empty: nobody signed in.
    public void UsrLogin(string objName, string method)
    {
        GameObject go = GameObject.Find(objName);
        if (go != null) go.SendMessage(method, "", SendMessageOptions.DontRequireReceiver);
    }

    // Platform pages and sharing: there is no platform to show them.
    public void OpenUrlBYSDK(int type) { }
    public void UsrShare(int type, string title, string text, string url, string image) { }
}
