/// <summary>
/// 支付渠道的显示名：优先用服务器下发的PayChannelList里的名字。
/// </summary>
public static class PayChannelHelper
{
    public static string GetChineseName(int payChannel)
    {
        // A server-supplied display name takes priority. Without one, the known channel constants
        // get fixed names, and any other id gets a generic label with its number.
        var channel = CommonData.PayChannelList.Find(x => x.PayChannelId == payChannel);
        if (channel != null && channel.HasDisplayName)
        {
            return channel.DisplayName;
        }
        switch (payChannel)
        {
            case CommonData.PaymentType.Alipay:
                return "支付宝";
            case CommonData.PaymentType.IOS:
                return "苹果支付";
            case CommonData.PaymentType.WeChat:
                return "微信支付";
            default:
                return "支付方式" + payChannel;
        }
    }
}
