/*
 * One friend list row, bound to an index in FriendData.FriendInfoList rather than to a friend
 * object. It shows the nickname and an online icon and toggles its menu with a tween. Its buttons
 * act on whichever friend is currently at that index: they send trace, detail or removal requests,
 * or open a chat.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Evterel.Math;
using JetBrains.Annotations;
using UnityEngine;
using TraceUser = Assets.Scripts.Communication.UpperPart.TraceUser;
using UFriendDetail = Assets.Scripts.Communication.UpperPart.UFriendDetail;
using URemoveFriend = Assets.Scripts.Communication.UpperPart.URemoveFriend;

public class FriendFrame : MonoBehaviour
{

	#region Variable

	/// <summary>
	/// Stays 0 until SetAndRefreshFriendInfoIndex stores a valid index. The list is reread on every
	/// click, so reordering the list changes which friend the row acts on.
	/// </summary>
	private int _i;

	public UILabel LblGainLoss;
	public UILabel LblNickname;
	public UISprite SprHeadIcon;
	public UISprite SprGainLoss;
	public UIPlayTween ButtonTween;

	private bool _selected;

	#endregion

	#region Method Unity
	#endregion


	#region Method

	public void SetAndRefreshFriendInfoIndex(int i)
	{
		// An out-of-range index or a null entry leaves the stored index and the display unchanged.
		if (i < 0 || i >= FriendData.FriendInfoList.Count || FriendData.FriendInfoList[i] == null)
		{
			return;
		}
		_i = i;
		RefreshFriendInfo(FriendData.FriendInfoList[_i]);
	}

	private void RefreshFriendInfo(FriendInfo friendInfo)
	{
		LblNickname.text = friendInfo.Nickname;
		// Online and Playing share the online icon; states not listed keep the previous sprite.
		switch (friendInfo.OnlineState)
		{
			case OnlineState.Online:
			case OnlineState.Playing:
				SprHeadIcon.spriteName = "friend-headicon-online";
				break;
			case OnlineState.Offline:
				SprHeadIcon.spriteName = "friend-headicon-offline";
				break;
		}
	}

	public void OnFriendFrameClick()
	{
		if (_i < 0 || _i >= FriendData.FriendInfoList.Count || FriendData.FriendInfoList[_i] == null)
		{
			return;
		}
		// Collapses every other row first, so opening this menu closes the rest.
		FriendListPanel.Instance.DeselectAllExcept(_i);
		if (_selected)
		{
			Deselect();
		}
		else
		{
			_selected = true;
			ButtonTween.playDirection = AnimationOrTween.Direction.Forward;
			ButtonTween.Play(true);
		}
	}

	public void Deselect()
	{
		_selected = false;
		ButtonTween.playDirection = AnimationOrTween.Direction.Reverse;
		ButtonTween.Play(true);
	}

	public void StartChat()
	{
		if (_i < 0 || _i >= FriendData.FriendInfoList.Count || FriendData.FriendInfoList[_i] == null)
		{
			return;
		}
		// Load runs before Instance is used, so the chat panel exists when Refresh is called.
		LiaotianPanel.Load();

		LiaotianPanel.Instance.Refresh(FriendData.FriendInfoList[_i].Username, FriendData.FriendInfoList[_i].Nickname);
	}

	public void OnTraceClick()
	{
		HRequester.Instance.Send(new TraceUser(FriendData.FriendInfoList[_i].Username));
	}

	public void OnPlayerInfoBtnClick()
	{
		HRequester.Instance.Send(new UFriendDetail(FriendData.FriendInfoList[_i].Username));
		UserBasePanel.Load(FriendData.FriendInfoList[_i].Username, true);
	}

	public void OnRemoveBtnClick()
	{
		// Only the first button's callback sends the removal; both buttons close the dialog.
		AlertDialog.Load("确定删除好友？", "删除", () =>
		{
			HRequester.Instance.Send(new URemoveFriend(FriendData.FriendInfoList[_i].Username));
			AlertDialog.UnloadInterface();
		}, "取消", AlertDialog.UnloadInterface, true);
	}
	#endregion

}
