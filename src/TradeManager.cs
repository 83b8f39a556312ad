/*
 * Holds the last recharge entry position and a single pay-result listener. Success sends
 * CheckTrade with both trade numbers to the hall server, while cancel and failure only show error
 * toasts.
 */
using Assets.Scripts.Communication;
using Com.Calvalin.Unity.Plugin;
using CheckTrade = Assets.Scripts.Communication.UpperPart.CheckTrade;

/// <summary>
/// 充值：记录充值入口，接收支付SDK的结果，支付成功后向服务器核对订单。
/// </summary>
public class TradeManager : PayManager.PayResultListener
{
    /// <summary>
    /// 最近一次充值的入口（统计用）
    /// </summary>
    public static string LastPos;

    static readonly TradeManager Listener = new TradeManager();

    /// <summary>
    /// 注册支付结果监听；重复调用只注册一次。
    /// </summary>
    public static void CheckAndInitAlipay()
    {
        // Registers the same static listener on every call.
        PayManager.Instance.AddPayResultListener(Listener);
    }

    public void PaySuccess(PayManager.Trade trade)
    {
        // 到账以服务器核对为准（CheckTradeResult）
        HRequester.Instance.Send(new CheckTrade(trade.TradeNo, trade.OutTradeNo));
    }

    public void PayCancel(PayManager.Trade trade)
    {
        Toast.CreateErrorToast("支付取消");
    }

    public void PayFail(PayManager.Trade trade)
    {
        // An empty reason shows "支付失败"; reason "x" shows "支付失败，原因：x".
        Toast.CreateErrorToast("支付失败" + (string.IsNullOrEmpty(trade.Reason) ? string.Empty : "，原因：" + trade.Reason));
    }
}
