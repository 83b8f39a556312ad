/*
 * Backs one editable row of a per-round score table. SetAndRefresh stores the round number and
 * shows it, and GetRoundScore later turns the row's two team inputs into a RoundScore for that
 * round. Callers must check for a null result.
 */
using System.Globalization;
using Assets.Scripts.Communication.Proto;
using UnityEngine;
using Assets.Scripts.Communication;
using Com.Calvalin.Unity.Plugin;

namespace Assets.Scripts.UI.Foreground.EditStats
{
	using PokerNumType = Assets.Scripts.Communication.Proto.PokerNumType;

	public class OneRoundSlot : MonoBehaviour
	{
		public UILabel LblRoundNo;
		public UIInput IptTeam1Host;
		public UIInput IptTeam2Host;

		public int RoundNo { get; private set; }

		public void SetAndRefresh(int roundNo)
		{
			this.RoundNo = roundNo;
			this.LblRoundNo.text = this.RoundNo.ToString(CultureInfo.InvariantCulture);
		}

		public RoundScore GetRoundScore()
		{
			string str = this.IptTeam1Host.value;
			int team1Host = 0;
			// An empty field is not an error, so team1Host keeps its default of 0.
			if (!string.IsNullOrEmpty(str))
			{
				// On a parse failure the method returns at once, so team 2's input is never read
				// and the caller gets null.
				if (!int.TryParse(str, out team1Host))
				{
					Toast.CreateErrorToast("格式错误。位置:第" + this.RoundNo + "局队伍1");
					return null;
				}
			}
			str = this.IptTeam2Host.value;
			int team2Host = 0;
			if (!string.IsNullOrEmpty(str))
			{
				if (!int.TryParse(str, out team2Host))
				{
					Toast.CreateErrorToast("格式错误。位置:第" + this.RoundNo + "局队伍2");
					return null;
				}
			}

			// Each parsed integer is cast directly to PokerNumType; for example, typing 3 gives
			// (PokerNumType)3.
			return new RoundScore(this.RoundNo, (PokerNumType)team1Host, (PokerNumType)team2Host);
		}
	}
}
