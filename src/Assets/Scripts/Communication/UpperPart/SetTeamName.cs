/*
 * Makes the Proto.SetTeamName message sendable, passing team and name unchanged to the base.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.UpperPart
{
    public class SetTeamName : Proto.SetTeamName, ISendable, IUpperSentCmd
    {
        public SetTeamName(int team, string name) : base(team, name)
        { }

        public int CmdType { get { return 301; } }
    }
}
