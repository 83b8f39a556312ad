/*
 * Processes the server's answer to a payment check, and only an OK result does anything. It
 * credits the purchased currency to the local user and shows it as a popup, shows any gift pack
 * and requests fresh user info. It then posts the trade to the pay manager, opens a thank-you
 * dialog and reports the purchase to analytics using the matching prepayment package. Other result
 * values fall through the switch with no effect.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Com.Calvalin.Unity.Plugin;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class CheckTradeResult : Assets.Scripts.Communication.Proto.CheckTradeResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public CheckTradeResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            switch ((ResultType)Result)
            {
                case ResultType.OK:
                    {
                        // Read before the flag is cleared on the next line, so the first-recharge
                        // analytics event further down can still fire for this trade.
                        bool isFirstCharge = CommonData.IsFirstCharge;//是否是第一次充值
                        CommonData.IsFirstCharge = false;//第二次充值一定不是第一次充值了
                        //2014/12/1增加代币存在与否判断
                        if (HasCurrencyType && HasAddedCurrencyCount)
                        {
                            // Currency type 0 credits Money and type 1 credits SecondMoney. Any
                            // other type, or a count of zero or less, credits nothing but still
                            // reaches the gift panel call below.
                            if (CurrencyType == 0 && AddedCurrencyCount > 0)
                            {
                                CommonData.MyUser.Money += AddedCurrencyCount;
                                NumericalGift.PopANumericalGift(Vector3.zero, -200f, CurrencyHelper.GetPriceLabel(AddedCurrencyCount, CurrencyHelper.CurrencyType.Jindan)).AddMoney = AddedCurrencyCount;
                            }
                            else if (CurrencyType == 1 && AddedCurrencyCount > 0)
                            {
                                CommonData.MyUser.SecondMoney += AddedCurrencyCount;
                                NumericalGift.PopANumericalGift(Vector3.zero, -200f, CurrencyHelper.GetPriceLabel(AddedCurrencyCount, CurrencyHelper.CurrencyType.Yinpiao)).AddCash = AddedCurrencyCount;
                            }
                            if (GiftPanel.Instance)
                                GiftPanel.Instance.ShowACurrencyGift(new Assets.Scripts.Communication.Proto.Currency(CurrencyType, AddedCurrencyCount));
                        }
                        if (HasGift)
                            if (Gift != null)
                                BaseGiftPack.PopGiftPacks(Gift, Vector3.zero);
                        // Requests the user record again from the server after the local credit
                        // above.
                        HRequester.Instance.Send(
                            new RequestUserInfo(CommonData.Username));
                        PayManager.Instance.PostTrade(Trade.OutTradeNo);
                        AlertDialog.Load("恭喜您充值成功！爱掼蛋感谢您的支持，请尽情享受游戏的乐趣^_^", "确认");
                        //统计服数据收入数据
                        var t = Trade;//保存在局部变量，防止线程影响属性值
                        // The price and name reported to analytics come from the locally known
                        // prepayment list, looked up by the trade's package name.
                        var prepay = CommonData.GetPrepayment(t.PrepaymentName);
                        if (prepay != null)
                        {
                            int channel = -1;
                            // Maps the trade's PayChannel to the analytics channel number: 3 gives
                            // 1; 1, 2 and 6 give 2; 8 and 18 give 5; 5 gives 6; 9 gives 7; any
                            // other value leaves -1.
                            switch (t.PayChannel)
                            {
                                case 3:
                                    channel = 1;
                                    break;
                                case 1:
                                case 2:
                                case 6:
                                    channel = 2;
                                    break;
                                case 8:
                                case 18:
                                    channel = 5;
                                    break;
                                case 5:
                                    channel = 6;
                                    break;
                                case 9:
                                    channel = 7;
                                    break;
                            }
                            // Currency type 0 counts one per unit and any other type counts 100
                            // per unit; for example, type 1 with CurrencyCount 5 reports 500.
                            long amount = (prepay.CurrencyType == 0 ? 1 : 100) * prepay.CurrencyCount;
                            CalvalinAnalysis.Instance.Pay(prepay.Price, prepay.Name, 1, amount, channel);
                            if (isFirstCharge)
                                CalvalinAnalysis.Instance.OnEvent("did_firstrecharge",
                                    new Dictionary<string, object>{
                                   {"pname",prepay.Name},
                                    {"price",prepay.Price}});
                            CalvalinAnalysis.Instance.OnEvent("checktrade_success",
                            new Dictionary<string, object>{
                                {"paychannel",t.PayChannel},
                                 {"pname",prepay.Name},
                                 {"price",prepay.Price}});
                        }
                        else
                            Debug.LogError("找不到充值包，无法统计。name:" + t.PrepaymentName);
                        break;
                    }
            }
        }
    }
}
