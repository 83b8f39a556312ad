// Stand-in for the payment SDK's billing service: it charges no one, so it answers every order unpaid unless a test sets AnswerPaid.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Payment
{
    /// <summary>
    /// Takes the orders of PayManager.Pay and answers through the receiver object's PaySuccess or
    /// PayCancel, as the SDK's native side does. The servers read which orders it reported paid.
    /// </summary>
    public static class BillingService
    {
        static readonly HashSet<string> Paid = new HashSet<string>();
        static int _tradeCount;

        /// <summary>
        /// Set only by a test's own call: the following orders are answered paid.
        /// </summary>
        public static bool AnswerPaid { get; set; }

        /// <summary>
        /// Whether an order (the game's outTradeNo) was reported paid.
        /// </summary>
        public static bool IsPaid(string outTradeNo)
        {
            lock (Paid)
            {
                return Paid.Contains(outTradeNo);
            }
        }

        public static void Pay(string receiver, string outTradeNo, int payChannel, string price)
        {
            bool paid = AnswerPaid;
            if (paid)
            {
                lock (Paid)
                {
                    Paid.Add(outTradeNo);
                }
            }
            string json = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { "tradeNo", "B" + ++_tradeCount },
                { "outTradeNo", outTradeNo },
                { "payChannel", payChannel },
                { "price", price },
                { "state", paid ? 1 : 2 }
            });
            GameObject.Find(receiver).SendMessage(paid ? "PaySuccess" : "PayCancel", json);
        }
    }
}
