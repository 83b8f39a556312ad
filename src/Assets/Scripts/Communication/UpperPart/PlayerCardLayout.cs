/*
 * Carries one seat's card arrangement. It can be built with a seat for sending, with CmdType 351.
 * When a non-player receives it, it replaces that seat's stored columns and chosen cards in
 * CommonData, then makes the top-down panel redraw that seat.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class PlayerCardLayout : Assets.Scripts.Communication.Proto.PlayerCardLayout,
        ProtoBuffer.ISendable, ProtoBuffer.IReceiveable, IUpperReceivedCmd, IUpperSentCmd
    {
        public PlayerCardLayout(int seat) : base(seat)
        {
        }

        /// <summary>
        ///     目前只用于接受消息,IUpperXXX不具有可分配性,所以实例化为不带参数的构造函数
        /// </summary>
        public PlayerCardLayout()
        {
        }

        public int CmdType
        {
            get { return 351; }
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Players ignore this message with a warning; only other roles store layouts.
            if (CommonData.IsPlayer)
            {
                Debug.LogWarning("玩家不应该收到此消息！");
                return;
            }
            if (CommonData.VerticalCardsLayouts[Seat] == null)
                CommonData.VerticalCardsLayouts[Seat] = new System.Collections.Generic.List<System.Collections.Generic.List<byte>>();
            // Cleared before filling so a new layout fully replaces the old one; a null
            // CardColumnList leaves the seat with no columns.
            CommonData.VerticalCardsLayouts[Seat].Clear();
            if (CardColumnList != null)
                for (int i = 0; i < CardColumnList.Count; i++)
                {
                    var piles = CardColumnList[i];
                    CommonData.VerticalCardsLayouts[Seat].Add(new System.Collections.Generic.List<byte>());
                    // Each column is copied id by id; for example, columns [1,2] and [3] become
                    // two inner lists in the same order.
                    foreach (byte pokerId in piles)
                        CommonData.VerticalCardsLayouts[Seat][i].Add(pokerId);
                }

            if (CommonData.ChosenCardss[Seat] == null)
                CommonData.ChosenCardss[Seat] = new System.Collections.Generic.List<byte>();
            CommonData.ChosenCardss[Seat].Clear();
            if (ChosenCards != null)
                foreach (byte pokerId in ChosenCards)
                    CommonData.ChosenCardss[Seat].Add(pokerId);
            if(TopdownGamePanel.Instance)
                TopdownGamePanel.Instance.CardLayouts[Seat].Evolve();
        }
    }
}
