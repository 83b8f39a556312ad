/*
 * Makes the Proto.JSetScoreHistory message sendable; both team scores and the win level go
 * straight to the base.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.UpperPart
{
    public class JSetScoreHistory : Proto.JSetScoreHistory, ISendable, IUpperSentCmd
    {
        public JSetScoreHistory(int team1Score, int team2Score, int winLevel)
            : base(team1Score, team2Score, winLevel)
        { }

        /// <summary>
        /// Constant command code for this message type.
        /// </summary>
        public int CmdType { get { return 361; } }
    }
}
