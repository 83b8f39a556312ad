/*
 * Receivable login result with log level 2; executing it changes no client state.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
	public class CLoginResult : Assets.Scripts.Communication.Proto.CLoginResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
	{
		#region IReceiveable

		public CLoginResult() { }

		public int LogLevel
		{
			get { return 2; }
		}

		public void Execute()
		{
		}
		#endregion
	}
}
