namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Reply to a server's host-detect probe. CmdType is set by the sender to the ack id of the
    /// server that probed.
    /// </summary>
    public class HBRes : Proto.HBRes, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public HBRes(long timestamp) : base(timestamp) { }

        public int CmdType { get; set; }
    }
}
