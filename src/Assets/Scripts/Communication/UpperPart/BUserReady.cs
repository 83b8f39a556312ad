/*
 * Records a seat's ready flag, then refreshes the ready display and the first-person ready mark.
 * For the local seat it also updates the round end panel.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BUserReady : Assets.Scripts.Communication.Proto.BUserReady, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BUserReady() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            int seat = Seat;
            // Seat must be a valid index into WindPlayers; other values are only logged.
            if (0 <= seat && seat < CommonData.WindPlayers.Length)
            {
                // An empty seat gets a placeholder User named tmp so the ready flag can be stored.
                if (CommonData.WindPlayers[seat] == null)
                {
                    CommonData.WindPlayers[seat] = new User() {Username = "tmp"};
                }
                CommonData.WindPlayers[seat].Ready = ReadyOrNot;
                WindSubPanel.RefreshReadyInterface(seat);
                if (FirstPersonGamePanel.Instance)
                {
                    FirstPersonGamePanel.Instance.ShowReady(CommonData.WindID2FigID(Seat));
                }
                if (RoundEndPanel.Instance && Seat == CommonData.WindID)
                {
                    RoundEndPanel.Instance.DidGetReady();
                }
            }
            else
            {
                UnityEngine.Debug.LogError("seat错误==" + Seat);
            }
        }
    }
}
