/*
 * Handles the broadcast of a seat's play or pass. It exits early unless the state is on-table or
 * local. For another seat it draws the cards or a pass in the first-person view, or else in the
 * top-down view. Every run that gets past the state check then clears the hint pattern, the gong
 * info panel, kanggong signs, pool markers and the timer.
 */
using UnityEngine;
using Assets.Scripts.Communication;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BChuPai : Proto.BChuPai, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Outside the on-table and local states the command is only logged and ignored.
            if (!(StateManager.IsOnTable || StateManager.IsLocal))
            {
                Debug.LogWarning("Error State = "+StateManager.State.GetType());
                return;
            }
            // Counts as a real play only when Chupai is present, has a positive Type and holds at
            // least one poker. Anything else is drawn as a pass through BuChu.
            bool havePokers = HasChupai && Chupai.Type > 0 && Chupai.Pokers != null && Chupai.Pokers.Length > 0;
            if (Seat != CommonData.WindID)
            {
                // Seat is turned into the on-screen figure index that the panels and arrays below
                // are keyed by.
                int fig = CommonData.WindID2FigID(Seat);
                // The seated view, as GameUI.EnterStage opens it; a seatless spectator's is the top-down one.
                if (CommonData.WindID >= 0 && FirstPersonGamePanel.Instance)
                {
                    if (havePokers)
                    {
                        BasePokersPattern bp = BasePokersPattern.GetPatternFromProto(Chupai);
                        FirstPersonGamePanel.Instance.OtherChuPai(fig, bp);
                        // LastChuPai is updated only in the first-person branch; the top-down
                        // branch leaves it as it was.
                        GuandanData.LastChuPai = bp;
                    }
                    else
                    {
                        CardPool.Instance.BuChu(fig);
                    }
                    FirstPersonGamePanel.Instance.DidSomeoneChupaiOrBuchu();
                    // Stores the seat's remaining card count before asking the panel to redraw
                    // that count.
                    GuandanData.LeftNoPokersArray[fig] = LeftPokerCount;
                    FirstPersonGamePanel.Instance.RefreshLeftPokerCount(fig);
                }
                else if (TopdownGamePanel.Instance)
                {
                    if (havePokers)
                    {
                        BasePokersPattern bp = BasePokersPattern.GetPatternFromProto(Chupai);
                        TopdownGamePanel.Instance.ChuPai(fig, bp);
                    }
                    else
                    {
                        CardPool.Instance.BuChu(fig);
                    }

                    TopdownGamePanel.Instance.DidSomeoneChupaiOrBuchu();
                }
            }
            else
            {
                // The local seat's own play is not expected here; it only clears LastChuPai, then
                // falls through to the shared cleanup.
                Debug.LogError("不是说好我不收到的吗！");
                GuandanData.LastChuPai = null;
            }
            if(FirstPersonGamePanel.Instance)
            {
                // Clears the stored hint pattern after any seat's play, so a later hint does not
                // build on an earlier table state.
                FirstPersonGamePanel.Instance.LastTishiPattern = null;
            }
            GongInfoPanel.UnloadInterface();
            CardPool.Instance.ClearKanggongSigns();
            // Uses the server seat, not the figure index, unlike the calls above.
            CardPool.Instance.ClearNextWindsInPool(Seat);
            // 清理
            GameTimer.HideInterface();
        }
    }
}
