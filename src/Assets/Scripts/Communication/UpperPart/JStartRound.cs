/*
 * Outgoing start-round command with no fields set here; only CmdType, fixed at 322, is added to
 * the base message.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class JStartRound : Assets.Scripts.Communication.Proto.JStartRound, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public JStartRound()
        {
        }

        public int CmdType
        {
            get { return 322; }
        }
    }
}
