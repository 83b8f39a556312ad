/*
 * Outgoing command contract that adds an integer command type to ISendable.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication
{
    public interface IUpperSentCmd : ISendable
    {
        int CmdType { get; }

    }
}
