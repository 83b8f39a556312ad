/*
 * Shows one match's statistics as a pop-up panel: a title, the two team scores and one line per
 * round with each team's level. Load either focuses the live instance or shows the prefab from
 * Resources, then calls Initialize, and Refresh fills the labels from a BShowStats message.
 * Instance is set in Awake and cleared in OnDestroy, so the second check in Load finds the panel
 * only if showing the prefab has already run its Awake.
 */
using System.Text;
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.UI.Foreground
{
	/// <summary>
	/// Match statistics shown by BShowStats: the two team totals and each round's levels.
	/// </summary>
	public class StatsPanel : BaseTempSingletonPanel
	{
		#region Singleton

		private static StatsPanel _instance;

		public static StatsPanel Instance
		{
			get { return _instance; }
			private set
			{
				// A second panel replaces the first: the old one's object is destroyed and an
				// error is logged. Setting null never destroys anything.
				if (_instance && value)
				{
					Debug.LogError("more than 1 StatsPanel instance now!");
					Destroy(_instance.gameObject);
				}
				_instance = value;
			}
		}

		private void Awake()
		{
			Instance = this;
		}

		protected override void OnDestroy()
		{
			Instance = null;
			base.OnDestroy();
		}

		private static GameObject Prefab
		{
			// Loaded from Resources on every access; if loading gives null, Load shows nothing and
			// Instance stays unset.
			get { return Resources.Load("UI/Foreground/StatsPanel") as GameObject; }
		}

		public static void Load()
		{
			if (Instance)
				MainRoot.FocusPanel(Instance);
			else if (Prefab)
				MainRoot.ShowPanel(Prefab);

			if (Instance)
				Instance.Initialize();
		}

		public static void UnloadInterface()
		{
			if (Instance)
				Instance.Unload();
		}

		#endregion

		public UILabel LblTitle;
		public UILabel LblTeam1Score;
		public UILabel LblTeam2Score;
		public UILabel LblRounds;

		public void Refresh(BShowStats stats)
		{
			// The title reads as the final record for an end-of-round stat and as the current
			// record otherwise.
			LblTitle.text = stats.Type == ShowStats.ShowWhat.EndRoundStat ? "终局战绩" : "当前战绩";
			LblTeam1Score.text = stats.Team1Score.ToString();
			LblTeam2Score.text = stats.Team2Score.ToString();
			var rounds = new StringBuilder();
			foreach (var round in stats.ScoreList)
			{
				// Each line holds the round number and the two teams' levels, separated by two
				// spaces. Example: round 3 with hosts 10 and 12 gives 第3局  10  Q.
				rounds.AppendFormat("第{0}局  {1}  {2}\n", round.Round,
					HostName(round.Team1Host), HostName(round.Team2Host));
			}
			LblRounds.text = rounds.ToString();
		}

		/// <summary>
		/// 2..10 as numbers, 11..14 as J Q K A; the presenter may enter any number.
		/// </summary>
		public static string HostName(Communication.Proto.PokerNumType host)
		{
			var n = (int)host;
			// Example: 14 gives "JQKA"[3], A; 9 and 15 fall outside 11..14 and print as numbers.
			return n > 10 && n < 15 ? "JQKA"[n - 11].ToString() : n.ToString();
		}
	}
}
