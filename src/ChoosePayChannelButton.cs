/*
 * Backs one payment-channel button on the channel-choice screen. SetAndRefresh must run first: it
 * stores the prepayment and channel and labels the button with the channel's name. A click sends a
 * trade-number request for that prepayment and channel, then closes the choice panel.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Com.Calvalin.Unity.Plugin;
using System.Collections.Generic;
using UnityEngine;
using RequestTradeNo = Assets.Scripts.Communication.UpperPart.RequestTradeNo;

/// <summary>
/// 选择支付渠道的界面上，每一个支付渠道的按钮组件。
/// 拥有预付款性质和我们的2级支付渠道的标识。
/// </summary>
public class ChoosePayChannelButton : MonoBehaviour
{
	public UILabel LblButton;

	public Prepayment Prepayment { get; private set; }

	public int PayChannel { get; private set; }

	public void SetAndRefresh(Prepayment prepayment, int payChannel)
	{
		this.Prepayment = prepayment;
		this.PayChannel = payChannel;

		this.LblButton.text = PayChannelHelper.GetChineseName(this.PayChannel);
	}

	public void OnPayClick()
	{
		// Prepayment is set only by SetAndRefresh, so clicking before that call would dereference
		// null.
		HRequester.Instance.Send(new RequestTradeNo(this.Prepayment.Name, 1, this.PayChannel));

		ChoosePayChannelPanel.UnloadInterface();

		// The click is logged to analytics after the panel is closed, using the prepayment name
		// and channel stored on this component.
		CalvalinAnalysis.Instance.OnEvent("choosepaychannel_startpay", new Dictionary<string, object>
		{
			{"pname", this.Prepayment.Name},
			{"paychannel", this.PayChannel},
		});
	}
}
