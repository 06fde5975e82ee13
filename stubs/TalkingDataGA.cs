// Stand-in for the TalkingData analytics SDK: nothing is reported.
public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
    }

    public static void OnEnd()
    {
    }
}
