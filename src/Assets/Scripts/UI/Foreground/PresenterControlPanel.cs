/*
 * Presenter control panel whose button handlers send commands through HRequester, and whose
 * Refresh copies seated users' nicknames into the edit frames. Awake stores the panel in a static
 * Instance, so RefreshInterface and the static toggle properties can reach it; they do nothing or
 * read false when no panel exists. The PleaseClick methods schedule a delayed auto-click with
 * Invoke when the matching toggle is on. Most command buttons call CancelInvoke first, so a
 * pending auto-click cannot fire after a manual one.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;
using Evterel.Math;
using UnityEngine;

namespace Assets.Scripts.UI.Foreground
{
    using Assets.Scripts.Communication.UpperPart;
	public class PresenterControlPanel : MonoBehaviour
	{
		public static PresenterControlPanel Instance { get; private set; }

		private void Awake()
		{
			Instance = this;
		}

		public PresenterControl.EditNicknameFrame[] EditNicknameFrames;
		public UIInput IptTeam1Name, IptTeam2Name;
		public UIToggle TogAutoStartNextRound, TogAutoStartChupai, TogAutoShowMidStats;
		public UIInput IptRollingText;


		public void OnSetTeam1NameClick()
		{
			HRequester.Instance.Send(new SetTeamName(1, IptTeam1Name.value));
		}

		public void OnSetTeam2NameClick()
		{
			HRequester.Instance.Send(new SetTeamName(2, IptTeam2Name.value));
		}

		public static void RefreshInterface()
		{
			if (Instance)
			{
				Instance.Refresh();
			}
		}

		public void Refresh()
		{
			if (CommonData.CurTableContent == null) return;
			var users = CommonData.CurTableContent.GetUserArray();
			// Needs at least four entries in both the user array and EditNicknameFrames; an empty
			// seat (null) clears its field.
			for (var i = 0; i < 4; i++)
			{
				EditNicknameFrames[i].IptEditNickname.value = users[i] == null ? null : users[i].Nickname;
			}
		}


		public void OnPauseClick()
		{
			CancelInvoke();
			HRequester.Instance.Send(new JPauseGame());
		}

		public void OnResumeClick()
		{
			CancelInvoke();
			HRequester.Instance.Send(new JResumeGame());
		}

		public void OnStartNextRoundClick()
		{
			CancelInvoke();
			// The stats overlay is hidden before the next round is started.
			OnHideStatsClick();
			HRequester.Instance.Send(new JStartRound());
		}

		public void OnStartChupaiClick()
		{
			CancelInvoke();
			HRequester.Instance.Send(new JStartChupai());
		}

		public void OnShowMidStatsClick()
		{
			CancelInvoke();
			// Called directly here, while the auto path reaches the same method through Invoke by
			// name.
			ShowMidStatsCoroutine();
		}

		private void ShowMidStatsCoroutine()
		{
			HRequester.Instance.Send(new ShowStats(ShowStats.ShowWhat.MidRoundStat));
		}

		public void OnShowEndRoundStatsClick()
		{
			CancelInvoke();
			HRequester.Instance.Send(new ShowStats(ShowStats.ShowWhat.EndRoundStat));
		}

		public void OnHideStatsClick()
		{
			HRequester.Instance.Send(new ShowStats(ShowStats.ShowWhat.Nothing));
		}

		public void PleaseClickStartNextRound()
		{
			if (AutoStartNextRound)
			{
				CancelInvoke();
				// The delay is 7 s when mid-round stats auto-show is on, otherwise 5 s.
				Invoke("OnStartNextRoundClick", AutoShowMidStats ? 7f : 5f);
			}
		}

		public static bool AutoStartNextRound
		{
			get { return Instance && Instance.TogAutoStartNextRound.value; }
		}

		public void PleaseClickStartChupai()
		{
			if (AutoStartChupai)
			{
				CancelInvoke();
				Invoke("OnStartChupaiClick", 5f);
			}
		}

		public static bool AutoStartChupai
		{
			get { return Instance && Instance.TogAutoStartChupai.value; }
		}

		public void PleaseClickShowMidStats()
		{
			if (AutoShowMidStats)
			{
				// Cancels only the pending stats invoke, so an already scheduled auto-start stays
				// queued.
				CancelInvoke("ShowMidStatsCoroutine");
				Invoke("ShowMidStatsCoroutine", 1f);
			}
		}

		public static bool AutoShowMidStats
		{
			get { return Instance && Instance.TogAutoShowMidStats.value; }
		}

		public void OnShowSlideAdsClick()
		{
			HRequester.Instance.Send(new JShowSlideAds(true));
		}

		public void OnHideSlideAdsClick()
		{
			HRequester.Instance.Send(new JShowSlideAds(false));
		}

		public void OnPlayRollingTextClick()
		{
			RollingTextPanel.QueueAText(IptRollingText.value);
		}

		private static AlertDialog.OnButtonClickMethod ie;
		public void OnEditStatsClick()
		{
			if (CommonData.CurTableContent == null)
			{
				// Editing needs table content, so without it only an error toast is shown.
				Toast.CreateErrorToast("进桌后方可编辑战绩");
				return;
			}
			EditStatsPanel.Load();
		}

		public void OnResetAllClick()
		{
			// JEndGame is sent only when the confirm button of the dialog is pressed.
			AlertDialog.Load("确定要重置牌局吗？所有当前战绩都将清零！", "确定", () => HRequester.Instance.Send(new JEndGame()), "取消", null, true);
		}
	}
}
