/*
 * Handles the server's reply to this player's play. On success it updates the panel, records this
 * seat's remaining hand size, clears the following seats in the card pool and hides the timer;
 * failures show an error toast. After any result, the local hand is reconciled with the server's
 * MyPokers list and the announcement panel is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuffer;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChuPaiResult : Assets.Scripts.Communication.Proto.ChuPaiResult, IReceiveable, IUpperReceivedCmd
    {
        public ChuPaiResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // The reply is ignored unless the client is on a table or playing locally.
            if (!StateManager.IsOnTable && !StateManager.IsLocal)
            {
                Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }
            switch ((ResultType)Result)
            {
                case ResultType.G_FORCE_CHUPAI:
                case ResultType.OK:
                    //我方出牌成功
                    FirstPersonGamePanel.Instance.ChupaiOrBuchuSucceed(this);
                    // The seat index comes from converting this client's wind ID to a figure ID; a
                    // null MyPokers counts as zero cards left.
                    GuandanData.LeftNoPokersArray[CommonData.WindID2FigID(CommonData.WindID)] = MyPokers == null? 0 : MyPokers.Length;//如果剩余手牌null,则为0
                    CardPool.Instance.ClearNextWindsInPool(CommonData.WindID);
                    GameTimer.HideInterface();
                    break;
                case ResultType.G_CHUPAI_NO_MATCHED_PATTERN:
                    FirstPersonGamePanel.Instance.ChuPaiFailed();
                    Toast.CreateErrorToast("不符合牌型");
                    break;
                case ResultType.G_CHUPAI_NO_GREATER:
                    FirstPersonGamePanel.Instance.ChuPaiFailed();
                    Toast.CreateErrorToast("出牌不够大");
                    break;
                case ResultType.G_INVALID_POKER:
                    FirstPersonGamePanel.Instance.ChuPaiFailed();
                    Toast.CreateErrorToast("出牌不够大");
                    break;
                case ResultType.G_NOT_CHUPAI_RIGHT:
                    Toast.CreateErrorToast("网络情况不佳");
                    break;
                default:
                    FirstPersonGamePanel.Instance.ChuPaiFailed();
                    Debug.LogError("请重新出牌\n未知错误:" + Result);
                    break;
            }
            // Runs for failures too, so the held hand always ends up matching what the server
            // sent.
            InsureMyPokers(MyPokers);
            GongInfoPanel.UnloadInterface();
        }

        /// <summary>
        /// Reconciles GuandanData.MyPokers with the server's card ids as a multiset. Each local
        /// card consumes one matching id, local cards without a match are destroyed and removed,
        /// and leftover ids are added as new cards. For example, local 3,5,5 against server 5,7
        /// removes 3 and the second 5, then adds 7, giving 5,7. A null list removes every local
        /// card.
        /// </summary>
        private static void InsureMyPokers(IEnumerable<byte> newMyPokers)
        {
            List<byte> csv;
            var successful = true;
            if (newMyPokers == null)
                csv = new List<byte>();
            else
            {
                csv = new List<byte>();
                foreach (byte b in newMyPokers)
                    csv.Add(b);
            }

            // The index advances only on a match, because RemoveAt shifts the next card into slot
            // i.
            for (var i = 0; i < GuandanData.MyPokers.Count;)
            {
                int j = csv.FindIndex(x => x == GuandanData.MyPokers[i].pokerID);
                if (j >= 0)
                {
                    csv.RemoveAt(j);
                    i++;
                }
                else
                {
                    successful = false;
                    Debug.LogError("MyPokers里有多余(pid=" + GuandanData.MyPokers[i].pokerID);
                    CardIcon card = FirstPersonGamePanel.Instance.myCardLayout.TakeOutCard(GuandanData.MyPokers[i].pokerID, FirstPersonGamePanel.Instance.transform);
                    UnityEngine.Object.Destroy(card.gameObject);
                    GuandanData.MyPokers.RemoveAt(i);
                }
            }
            if (csv.Count > 0)
            {
                successful = false;
                Debug.LogError("MyPokers里缺少张数=" + csv.Count);
                GuandanData.MyPokers.AddRange(Poker.GetPokerListFromProto(csv.ToArray()));
            }
            // Relayout runs only when something changed, so a matching hand keeps its current
            // arrangement.
            if (!successful)
            {
                FirstPersonGamePanel.Instance.myCardLayout.VerticalityLipai();
                FirstPersonGamePanel.Instance.myCardLayout.LipaiAsDefault();
                FirstPersonGamePanel.Instance.myCardLayout.ShouldEvolve = true;
            }
        }
    }
}
