/*
 * Incoming command contract that adds a log level and an Execute action to IReceiveable.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication
{
    public interface IUpperReceivedCmd : IReceiveable
    {
        int LogLevel { get; }
        void Execute();
    }
}
