/*
 * Starts WeChat webpage shares: Share posts to the timeline with the share title and description,
 * and Invite sends to a chat session with the invite ones. Both use the config's invite URL. One
 * static listener receives the result, logging a success event and showing a toast.
 */
using Assets.Scripts.Communication.Proto;
using Com.Calvalin.Unity.Plugin;

/// <summary>
/// 微信分享（朋友圈）与邀请（好友），内容取自InGameConfig，结果以Toast提示。
/// </summary>
public class ShareManager : WechatShare.WechatShareResultListener
{
    static readonly ShareManager Listener = new ShareManager();

    /// <summary>
    /// 位置_动作，分享成功时统计为"<_eventId>_success"
    /// </summary>
    static string _eventId;

    static InGameConfig Config
    {
        get { return CommonData.CurrentConfigs == null ? null : CommonData.CurrentConfigs.InGameConfig; }
    }

    public static void Share(string pos)
    {
        // Without loaded configs, a fresh InGameConfig supplies the fields.
        var config = Config ?? new InGameConfig();
        Send(pos + "_share", config.WxInviteUrl, config.WxShareTitle, config.WxShareDescription, WechatShare.Scene.WxSceneTimeline);
    }

    public static void Invite(string pos)
    {
        var config = Config ?? new InGameConfig();
        Send(pos + "_invite", config.WxInviteUrl, config.WxInviteTitle, config.WxInviteDescription, WechatShare.Scene.WxSceneSession);
    }

    static void Send(string eventId, string url, string title, string desc, WechatShare.Scene scene)
    {
        _eventId = eventId;
        WechatShare.Instance.AddShareResultListener(Listener);
        WechatShare.Instance.ShareWebpage(url, title, desc, null, scene);
    }

    public void ShareSuccess(int type)
    {
        // Share("hall") is logged as "hall_share_success".
        CalvalinAnalysis.Instance.OnEvent(_eventId + "_success");
        Toast.CreateToast("分享成功");
    }

    public void ShareCancel(int type)
    {
        Toast.CreateToast("分享已取消");
    }

    public void ShareFail(int type)
    {
        Toast.CreateErrorToast("分享失败");
    }
}
