// Stand-in for the TalkingData analytics SDK: nothing is reported; it only keeps whether a session is open.
public static class TalkingDataGA
{
    public static bool isSessionOpen;

    public static void OnStart(string appId, string channelId)
    {
        isSessionOpen = true;
    }

    public static void OnEnd()
    {
        isSessionOpen = false;
    }
}
