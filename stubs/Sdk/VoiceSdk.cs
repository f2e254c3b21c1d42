/*
 * Stand-in for the voice SDK's wrapper (YvVoiceSdk). No microphone or speaker is used: nothing is
 * recorded, and playing a voice message ends at once.
 */
using System;
using System.Net.NetworkInformation;

public static class YvVoiceSdk
{
    public static void YvVoiceRecordVoice() { }

    // Hands over the recording's text and url; with nothing recorded it is not called.
    public static void YvVoiceStopRecordVoice(Action<string, string> onUploaded) { }

    public static void YvVoicePlayVoiceCallBack(string url, Action onFinished)
    {
        if (onFinished != null) onFinished();
    }

    public static bool IsWifiNetWork()
    {
        foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            if (n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 && n.OperationalStatus == OperationalStatus.Up) return true;
        return false;
    }
}
