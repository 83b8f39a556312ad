/*
 * Passes the system message text to RollingTextPanel.QueueAText, with no table or state check.
 */
using Assets.Scripts.UI.Foreground;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BSysTextMsg : Assets.Scripts.Communication.Proto.BSysTextMsg, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable
        
        public BSysTextMsg() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            RollingTextPanel.QueueAText(Msg);
        }

        #endregion
    }
}
