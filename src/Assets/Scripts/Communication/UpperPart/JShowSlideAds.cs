/*
 * Outgoing request to show or hide the slide ads. It passes the flag to the base constructor, with
 * CmdType fixed at 371.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class JShowSlideAds : Assets.Scripts.Communication.Proto.JShowSlideAds,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public JShowSlideAds(bool show)
            : base(show)
        {
        }

        public int CmdType
        {
            get { return 371; }
        }
    }
}
