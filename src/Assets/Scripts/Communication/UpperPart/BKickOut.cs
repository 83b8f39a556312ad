/*
 * Receivable kick-out broadcast with log level 2; its Execute leaves all client state unchanged.
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class BKickOut : Assets.Scripts.Communication.Proto.BKickOut, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BKickOut() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
        }
    }
}
