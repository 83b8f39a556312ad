/*
 * Outgoing message for binding the user's push info; its CmdType is the BindUserPushInfo header
 * command ID.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BindUserPushInfo : Assets.Scripts.Communication.Proto.BindUserPushInfo, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public BindUserPushInfo()
        {
        }

        public int CmdType
        {
            get { return (int)HeaderCmdId.BindUserPushInfo; }
        }
    }
}
