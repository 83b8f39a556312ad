/*
 * Shows one seat of the table, with WindID 0 to 3 in S, E, N, W order. For an occupied seat it
 * shows the player's nickname, level, title, win and loss texts, currency amount and head figure;
 * for an empty one it shows blanks. Refresh redraws all of this and then updates the ready seal,
 * the head portrait and whether the seat can be clicked. Clicking an empty seat sends ChooseSeat.
 * Clicking another player's seat opens an info panel whose kick, add-friend and profile buttons
 * send requests or open the user base panel. A coroutine lowers a timer sprite's fill from 1 to 0
 * over the given time.
 */
using Evterel.Math;
using System;
using System.Collections;
using UnityEngine;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Data.Helpers;
using ChooseSeat = Assets.Scripts.Communication.UpperPart.ChooseSeat;
using KickOut = Assets.Scripts.Communication.UpperPart.KickOut;
using UAddFriendRequestFromSender = Assets.Scripts.Communication.UpperPart.UAddFriendRequestFromSender;

public class WindIcon : MonoBehaviour {
	/// <summary>
	/// These values index Int2CharHigh and Int2CharLow, so wind 2 maps to 'N' and 'n'.
	/// </summary>
	public const int S = 0, E = 1, N = 2, W = 3;
	public const string Int2CharHigh = "SENW", Int2CharLow = "senw";

	public int WindID;
	public UISprite SprWind;
	public UISprite SprTeam;
	public User User;
	public UILabel LblNickname;
	public FigureOrHead Figure;
	public UILabel LblLevel;
	public UILabel LblChenghao;
	public UILabel Lbl2;
	public UILabel LblDescription;
	public AnimatedLabel AnmLblWinRate;
	public GameObject ReadySeal;
	public UISprite SprTimer;

	// info panel
	public GameObject WindInfoPanel;
	public UIButton BtnKick;
	public UIButton BtnJiaweihaoyou;
	

	public void Refresh() {
		// Refresh writes three entries, so the array is rebuilt whenever it is missing or has a
		// different length.
		if (AnmLblWinRate.texts == null || AnmLblWinRate.texts.Length != 3)
			AnmLblWinRate.texts = new String[3];

		// For example, WindID 1 gives the sprite name "wind-e".
		SprWind.spriteName = "wind-" + Int2CharLow[WindID];
		// Odd IDs (E, W) get the blue light and even IDs (S, N) get the yellow one, which pairs
		// the seats across the table.
		SprTeam.spriteName = WindID % 2 == 1 ? "windlight-Blue" : "windlight-Yellow";

		// An occupied seat also takes this blanking branch when no room content is set.
		if (User != null && CommonData.CurRoomContent != null) {
			LblNickname.text = NicknameFrame.GetVipNicknameString(User.Vip, User.Nickname);
			LblNickname.color = User.IsSameUsernameWith(CommonData.Username)
				? new Color32(54, 255, 0, 255) : new Color32(255, 255, 255, 255);

			LblLevel.text = User.GetFormattedLevelString();
			LblChenghao.text = User.Title ?? String.Empty;
			AnmLblWinRate.texts[0] = string.Format("{0}胜", User.WinCount);
			// Losses are rounds minus wins, so 10 rounds with 4 wins shows "6负".
			AnmLblWinRate.texts[1] = string.Format("{0}负", User.RoundCount - User.WinCount);
			AnmLblWinRate.texts[2] = User.GetWinRateString();

			var currencyType = (CurrencyHelper.CurrencyType)CommonData.CurRoomContent.CurrencyType;
			Lbl2.text = CurrencyHelper.GetPriceLabel(User.GetCurrencyAmount(currencyType), currencyType);

			// Kicking or befriending is disabled on the player's own seat.
			bool isMe = User.IsSameUsernameWith(CommonData.MyUser);
			if(BtnKick)
				BtnKick.isEnabled = !isMe;
			if (BtnJiaweihaoyou)
				BtnJiaweihaoyou.isEnabled = !isMe;
			if(LblDescription)
				LblDescription.text = User.Description ?? "填写描述让大家认识你吧";
		}
		else {
			WindInfoPanel.SetActive(false);
			LblNickname.text = null;
			LblLevel.text = String.Empty;
			LblChenghao.text = String.Empty;
			AnmLblWinRate.texts[0] = String.Empty;
			AnmLblWinRate.texts[1] = String.Empty;
			AnmLblWinRate.texts[2] = String.Empty;
			Lbl2.text = String.Empty;
		}
		AnmLblWinRate.RefreshNow();
		RefreshReady();
		RefreshHeadPortrait();
		RefreshBtnEnabled();
	}

	public void RefreshReady() {
		if(User != null) {
			if(User.Ready != 1)
				ReadySeal.SetActive(false);
			else if(User.Ready == 1)
				ReadySeal.SetActive(true);

			bool isMe = User.IsSameUsernameWith(CommonData.MyUser);
			if(isMe)
				WindSubPanel.Instance.RefreshMyReady();
		}
		else
			ReadySeal.SetActive(false);
	}

	public void RefreshHeadPortrait() {
		if(User != null) {
			if(Figure)
				Figure.SetAndRefresh(User, false);
		}
		else {
			if(Figure)
				Figure.ResetToHide();
		}
	}

	public void RefreshBtnEnabled() {
		var btn = GetComponent<UIButton>();
		// IDs from 4 upward are always disabled. An empty seat can be clicked only while the local
		// player is not ready, and an occupied one only when it is someone else's.
		if(WindID < 4) {
			if(User != null)
				btn.isEnabled = !User.IsSameUsernameWith(CommonData.MyUser);
			else
				btn.isEnabled = CommonData.MyUser.Ready != 1;
		}
		else
			btn.isEnabled = false;//暂时不支持观战

		// Disabling a seat also closes its info panel if it is open.
		if (!btn.isEnabled)
			OnWindInfoCancelBtnClick();

	}

	public void StartCountdown(float leftTime) {
		StopCoroutine("Countdown");
		StartCoroutine(Countdown(leftTime));
	}

	/// <summary>
	/// The fill is the remaining fraction, so with 10 seconds and 4 left it is 0.4. The first
	/// decrement comes after one end-of-frame wait.
	/// </summary>
	IEnumerator Countdown(float leftTime) {
		SprTimer.fillAmount = 1f;
		float t = leftTime;
		while(true) {
			yield return new WaitForEndOfFrame();
			t -= Time.deltaTime;
			if(t <= 0)
				break;
			SprTimer.fillAmount = t / leftTime;
		}
		SprTimer.fillAmount = 0f;
	}

	public void StopCountdown() {
		// This stops any running Countdown on this icon as well as any other coroutine it has.
		StopAllCoroutines();
		SprTimer.fillAmount = 0f;
	}

	public void OnWindFrameBtnClick() {
		// An empty seat requests to sit there, another player's seat opens the info panel, and the
		// player's own seat does nothing.
		if(WindSubPanel.Instance.WindArray[WindID].User == null) {
			HRequester.Instance.Send(new ChooseSeat(WindID));
		}
		else if(!WindSubPanel.Instance.WindArray[WindID].User.IsSameUsernameWith(CommonData.MyUser)) {
			WindInfoPanel.SetActive(true);
		}
	}

	public void OnWindInfoCancelBtnClick() {
		WindInfoPanel.SetActive(false);
	}

	public void OnKickBtnClick() {
		if(User != null)
			HRequester.Instance.Send(new KickOut(WindID));
		else
			Debug.LogError("踢人却找不到PlayerInfo WindIcon.cs:132");
		OnWindInfoCancelBtnClick();
	}

	public void OnJiaweihaoyouBtnClick() {
		// This reads CommonData.WindPlayers directly rather than the User field set by the panel.
		if(CommonData.WindPlayers[WindID] == null) {
			OnWindInfoCancelBtnClick();
			return;
		}
		HRequester.Instance.Send(new UAddFriendRequestFromSender(CommonData.WindPlayers[WindID].Username));
		Toast.CreateToast("请求已发送");
		OnWindInfoCancelBtnClick();
	}

	public void OnSeeUserBaseBtnClick() {
		if(CommonData.WindPlayers[WindID] == null)
			return;
		var user = CommonData.WindPlayers[WindID];
		UserBasePanel.Load(user.Username, false);
		UserBasePanel.Refresh(user, false);
		// Halving the world position puts the panel halfway between the world origin and this
		// seat, while keeping the panel's own z.
		UserBasePanel.Instance.transform.position = (transform.position * 0.5f).SetV3Z(UserBasePanel.Instance.transform.position.z);
		//把UserBase的位置从桌子中央移动到离自己稍近点
		UserBasePanel.Instance.transform.localPosition += new Vector3(0, 128);
	}
}
