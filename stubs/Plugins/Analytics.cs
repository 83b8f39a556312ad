// Stand-in for the analytics SDKs (UMeng, TalkingData): each call is written to the log.
namespace Plugins
{
    public static class Analytics
    {
        public static void Send(string call, params object[] args)
        {
            UnityEngine.Debug.Log("Analytics " + call + "(" + string.Join(", ", args) + ")");
        }
    }
}
