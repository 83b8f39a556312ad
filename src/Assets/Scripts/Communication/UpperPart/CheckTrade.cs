/*
 * Wraps the base trade-check message as a sendable upstream command that always reports type 201.
 */
namespace Assets.Scripts.Communication.UpperPart {
	public class CheckTrade : Proto.CheckTrade, ProtoBuffer.ISendable, IUpperSentCmd {
		public CheckTrade(string tradeNo, string outerTradeNo) : base(tradeNo, outerTradeNo) {}

		public int CmdType
		{
			get
			{
				return 201;
			}
		}
	}
}
