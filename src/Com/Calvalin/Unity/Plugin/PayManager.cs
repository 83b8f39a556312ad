/*
 * Payment hub that lives as a component on a persistent GameObject named Receiver. Pay normalizes
 * null product fields and hands the order to Payment.BillingService.Pay along with that object
 * name. The result methods PaySuccess, PayCancel and PayFail each take a JSON string, parse it
 * into one Trade and pass that Trade to every registered PayResultListener in registration order.
 * Obtain the manager through Instance so the component and its GameObject exist once and survive
 * scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJson;

namespace Com.Calvalin.Unity.Plugin
{
    public sealed class PayManager : MonoBehaviour
    {
        public const string TAG = "PayManager";

        /// <summary>
        /// Channel codes run from 1 to 20 with no code 11; the chosen value is forwarded as is to
        /// the billing call, and Trade.FromJson reads the same kind of code from payChannel.
        /// </summary>
        public const int ALIPAY_WEB = 1;  //支付宝web
        public const int ALIPAY_CLIENT = 2;  //支付宝客户端
        public const int IOS_IAP = 3; //内购支付
        public const int SMS_WIYUN = 4;  //联通沃支付
        public const int SMS_LIANTONG = 5;  //联通支付
        public const int ALIPAY_IOS = 6;  //手机浏览器支付宝支付
        public const int TAOBAO = 7;    //淘宝
        public const int SMS_YIDONG = 8;   //易动支付计费（支持移动，联通，电信）
        public const int SMS_DIANXIN = 9;  //电信支付
        public const int BAO_RUAN = 10;  //宝软计费
        public const int KUAIYONG = 12;  //快用计费
        public const int MLD_LIANTONG = 13; //联通支付（斑马）
        public const int XIAOMI = 14;  //小米支付
        public const int NDUO = 15;		//N多支付
        public const int UNI_PAY = 16;  //银联支付
        public const int NIBIRU = 17;	//尼毕鲁支付
        public const int YIDONG_MM = 18;//移动MM支付
        public const int MDO = 19;		//联通多盒支付
        public const int MILI = 20;		//米娱支付

        /// <summary>
        /// Name of the GameObject that hosts the manager; the same string is passed to the billing
        /// call in Pay, so one constant governs both.
        /// </summary>
        private const string RECEIVER = "Receiver";
        /// <summary>
        /// Cached component, tested with Unity's overloaded bool conversion, so a destroyed
        /// component counts as missing and is looked up again.
        /// </summary>
        private static PayManager instance = null;
        /// <summary>
        /// Per-instance list; AddPayResultListener refuses duplicates.
        /// </summary>
        private List<PayResultListener> listeners = new List<PayResultListener>();

        private PayManager()
        {
        }

        public static PayManager Instance
        {
            get
            {
                if (instance)
                {
                    return instance;
                }
                // Reuse an existing Receiver object if the scene has one, otherwise create it,
                // then reuse or add the PayManager component, so repeated calls never stack a
                // second component on the same object.
                GameObject receiver = GameObject.Find(RECEIVER);
                if (!receiver)
                {
                    receiver = new GameObject(RECEIVER);
                }
                PayManager pm = receiver.GetComponent<PayManager>();
                if (pm)
                {
                    instance = pm;
                }
                else
                {
                    instance = receiver.AddComponent<PayManager>();
                }
                // Keeps the receiver and its listener list alive across scene changes; without it
                // a scene load would destroy the object and Instance would rebuild it with no
                // listeners.
                DontDestroyOnLoad(receiver);

                return instance;
            }
        }

        public void AddPayResultListener(PayResultListener listener)
        {
            // Adding the same listener twice is a no-op, so each listener is notified once per
            // result.
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        public void RemovePayResultListener(PayResultListener listener)
        {
            if (listeners.Contains(listener))
            {
                listeners.Remove(listener);
            }
        }

        public void SetCheckInterval(int time)
        {
        }

        public void SetPayTimeout(int timeout)
        {
        }

        public void SetAliConfig(string partnerId, string sellerId, string rsaPrivateKey)
        {
            if (partnerId == null || sellerId == null || rsaPrivateKey == null)
            {
                return;
            }
        }

        public void Pay(string productId, string productName, string productDesc, string price, string outTradeNo, int payChannel, string notifyUrl, string extra, string json)
        {
            // Null product fields become empty strings rather than being rejected.
            if (productId == null)
            {
                productId = string.Empty;
            }

            if (productName == null)
            {
                productName = string.Empty;
            }

            if (productDesc == null)
            {
                productDesc = string.Empty;
            }
            // Hands the receiver name, merchant order number, channel code and price to the
            // billing service, in that order.
            Payment.BillingService.Pay(RECEIVER, outTradeNo, payChannel, price);
        }

        public void PostTrade(string outTradeNo)
        {
            // The log line is written before the null check, so it appears even for a null order
            // number.
            XLog.Log(TAG, "发货完成");
            if (outTradeNo == null)
            {
                return;
            }
        }

        public void PostTradeFail(string outTradeNo)
        {
            XLog.Log(TAG, "发货失败");
            if (outTradeNo == null)
            {
                return;
            }
        }

        public void PaySuccess(string json)
        {
            XLog.Log(TAG, "支付成功," + json);
            // A fresh Trade is parsed per callback and every listener receives the same instance,
            // so a listener that mutates it affects the listeners after it. Listeners must not add
            // or remove listeners from inside the callback, because List enumeration throws once
            // the list changes.
            Trade trade = new Trade();
            trade.FromJson(json);
            foreach (PayResultListener listener in listeners)
            {
                listener.PaySuccess(trade);
            }
        }

        public void PayCancel(string json)
        {
            XLog.Log(TAG, "支付取消," + json);
            Trade trade = new Trade();
            trade.FromJson(json);
            foreach (PayResultListener listener in listeners)
            {
                listener.PayCancel(trade);
            }
        }

        /// <summary>
        /// Same parse-and-broadcast flow as PaySuccess, calling PayFail on each listener.
        /// </summary>
        public void PayFail(string json)
        {
            XLog.Log(TAG, "支付失败," + json);
            Trade trade = new Trade();
            trade.FromJson(json);
            foreach (PayResultListener listener in listeners)
            {
                listener.PayFail(trade);
            }
        }


        /// <summary>
        /// Snapshot of one order as reported in a result JSON; FromJson fills it field by field.
        /// </summary>
        public class Trade
        {
            /// <summary>
            /// Order states are consecutive integers from 0 (created) to 8 (timeout handled), each
            /// defined as the previous one plus one, so inserting a state shifts every later value.
            /// </summary>
            public const int STATE_CREATE = 0;						   //订单生成
            public const int STATE_PAYED = STATE_CREATE + 1;			   //已支付
            public const int STATE_CANCELED = STATE_PAYED + 1;		   //已取消
            public const int STATE_FAILED = STATE_CANCELED + 1;		   //失败
            public const int STATE_POSTED = STATE_FAILED + 1;			   //已通知通知
            public const int STATE_POST_FAILED = STATE_POSTED + 1;	   //通知失败
            public const int STATE_CANCEL_FINISHED = STATE_POST_FAILED + 1;//取消后处理完成
            public const int STATE_FAIL_FINISHED = STATE_CANCEL_FINISHED + 1;//失败后处理完成
            public const int STATE_TIMEOUT_FINISH = STATE_FAIL_FINISHED + 1;//超时处理完成

            public string ProductId { get; set; }		//产品ID
            public string ProductName { get; set; }	//产品名称
            public string ProductDesc { get; set; }	//产品描述
            public string Price { get; set; }			//商品单价，单位分
            public string TradeNo { get; set; }		//支付渠道的订单号
            public string OutTradeNo { get; set; }	//商户自身的订单号（最好是自己维护一个自增长的订单号，这样可以方便查询）
            public int State { get; set; }			//订单状态
            public int PayChannel { get; set; }		//支付渠道
            public long CreateTime { get; set; }		//生成的时间
            public string Extra { get; set; }			//额外描述
            public int NotifyTimes { get; set; }		//通知次数
            public string Reason { get; set; }		//失败原因
            public string Receipt { get; set; }		//IOS内购收据

            /// <summary>
            /// Each property is assigned only when its key is present, so missing keys leave the
            /// defaults: null for the strings and 0 for State, PayChannel, NotifyTimes and
            /// CreateTime. For example {"outTradeNo":"A1","state":1} yields OutTradeNo "A1" and
            /// State 1 (STATE_PAYED), and every other field keeps its default. Conversions to
            /// string, int or long are done by JsonNode's casts.
            /// </summary>
            public void FromJson(string json)
            {
                JsonNode jsonNode = JsonNode.FromJson(json);

                JsonNode productId = jsonNode["productId"];
                if (productId != null)
                {
                    ProductId = (string)productId;
                }

                JsonNode productName = jsonNode["productName"];
                if (productName != null)
                {
                    ProductName = (string)productName;
                }

                JsonNode productDesc = jsonNode["productDesc"];
                if (productDesc != null)
                {
                    ProductDesc = (string)productDesc;
                }

                JsonNode price = jsonNode["price"];
                if (price != null)
                {
                    Price = (string)price;
                }

                JsonNode tradeNo = jsonNode["tradeNo"];
                if (tradeNo != null)
                {
                    TradeNo = (string)tradeNo;
                }

                JsonNode outTradeNo = jsonNode["outTradeNo"];
                if (outTradeNo != null)
                {
                    OutTradeNo = (string)outTradeNo;
                }

                JsonNode state = jsonNode["state"];
                if (state != null)
                {
                    State = (int)state;
                }

                JsonNode payChannel = jsonNode["payChannel"];
                if (payChannel != null)
                {
                    PayChannel = (int)payChannel;
                }

                JsonNode createTime = jsonNode["createTime"];
                if (createTime != null)
                {
                    CreateTime = (long)createTime;
                }

                JsonNode extra = jsonNode["extra"];
                if (extra != null)
                {
                    Extra = (string)extra;
                }

                JsonNode notifyTimes = jsonNode["notifyTimes"];
                if (notifyTimes != null)
                {
                    NotifyTimes = (int)notifyTimes;
                }

                JsonNode reason = jsonNode["reason"];
                if (reason != null)
                {
                    Reason = (string)reason;
                }

                JsonNode receipt = jsonNode["receipt"];
                if (receipt != null)
                {
                    Receipt = (string)receipt;
                }
            }
        }

        /// <summary>
        /// Result callbacks that PayManager invokes from its PaySuccess, PayCancel and PayFail
        /// methods.
        /// </summary>
        public interface PayResultListener
        {
            void PaySuccess(Trade trade);
            void PayCancel(Trade trade);
            void PayFail(Trade trade);
        }
    }
}
