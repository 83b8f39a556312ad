/*
 * Builds and runs the four-seat panel of a table as a single instance. On Awake it makes four
 * WindIcon copies from a template, places them at WindPositions in S, E, N, W order, and hides the
 * template. The static *Interface methods forward to the instance only when one exists. Their
 * refreshes copy CommonData.WindPlayers into the icons and update the host sign, the table number,
 * the change-table button and the ready button. Activate, Deactivate and DeactivateAfter show or
 * hide the panel, and a pending delayed hide can be cancelled. The button handlers send leave,
 * ready and match requests through HRequester or open the chat panel.
 */
using Com.Calvalin;
using Evterel.Math;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;

public class WindSubPanel : MonoBehaviour {
	// 单件实例
	private static WindSubPanel instance;

	public GameObject WindIconTemplate;
	public Vector2[] WindPositions;
	public WindIcon[] WindArray;//顺序是SENW
	public GameObject btnGetReadyGO;
	public GameObject btnChangeTable;

	public HostSign HostSign;

	public GameObject PadTableID;
	public UILabel LblTableID;
	public MultiSeatChatCloudContainer WindChatCloudContainer;

	private bool _hasInitialized;

	public static WindSubPanel Instance {
		get {
			return instance;
		}
		private set {
			// A second instance is only logged, and the newer one replaces the reference.
			if(instance != null)
				Debug.LogError("more than 1 WindSubPanel instance now!");
			instance = value;
		}
	}

	private void Awake() {
		Instance = this;
		Initialize();
	}

	private void OnDestroy() {
		// Clearing only when the reference still points here keeps a newer instance from being
		// unset by an older one's destruction.
		if(instance == this)
			instance = null;
	}

	public bool IsFull {
		get { return WindArray.All(wind => wind.User != null); }
	}

	public void Initialize() {
		// This guard makes sure the icons are built only once, even if Initialize is called again
		// after Awake.
		if(_hasInitialized)
			return;
		_hasInitialized = true;

		// WindPositions needs at least four entries, because all four are read below.
		if(WindArray == null || WindArray.Length != 4)
			WindArray = new WindIcon[4];
		for(int i = 0; i < 4; ++i) {
			WindIcon newWind = PrefabHelper.InstantiateAndReset<WindIcon>(WindIconTemplate, transform);
			newWind.transform.localPosition = WindPositions[i];
			newWind.name = "WindIcon " + i;
			newWind.WindID = i;
			WindArray[i] = newWind;
		}
		WindIconTemplate.SetActive(false);
		// Every new icon starts with its timer fill at zero.
		StopAllTimers();
	}

	public void Deactivate() {
		// Cancelling here stops an earlier DeactivateAfter from firing again after a direct call.
		CancelInvoke("Deactivate");
		if(gameObject.activeSelf)
			gameObject.SetActive(false);
	}

	public void DeactivateAfter(float delay) {
		// An inactive panel schedules nothing, because it is already hidden.
		if(gameObject.activeSelf)
			Invoke("Deactivate", delay);
	}

	public void Activate() {
		// A hide still pending from DeactivateAfter is cancelled, so it cannot hide the panel
		// right after it is shown.
		CancelInvoke("Deactivate");
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
	}

	public static void RefreshInterface() {
		if(Instance)
			Instance.Refresh();
	}

	private void Refresh() {
		for(int i = 0; i < WindArray.Length; i++) {
			_UpdateWindInfo(i);
		}
		
		HostSign.Refresh();

		if(CommonData.CurRoomContent != null) {
			// The table-number pad shows only when RoomType is 1.
			PadTableID.SetActive(CommonData.RoomType == 1);

			if(LblTableID)
				LblTableID.text = string.Format("{0:D2}", CommonData.CurTableContent.TableId + 1);

			if(!ClientInfoHolder.IsEnterprise) {
				// The host values are compared as ints. A target of 3 with team hosts 2 and 5
				// gives 3 < 5, which hides the button; with hosts 3 and 2 the maximum is 3, so the
				// button stays visible.
				if(CommonData.CurRoomContent.HasTargetHost//有目标庄家
					&& (int)CommonData.CurRoomContent.TargetHost < Mathf.Max((int)CommonData.Team1Host, (int)CommonData.Team2Host)) { //桌子的庄家已经==目标庄家
					btnChangeTable.SetActive(false);
				}
				else
					btnChangeTable.SetActive(true);
			}
		}
		else
			Debug.LogError("Refresh WSP 却没有RoomInfo");
		RefreshMyReady();
	}

	public static void RefreshHostInterface() {
		if(Instance)
			Instance.HostSign.Refresh();
	}

	public static void RefreshWindInterface(int windID) {
		if(Instance)
			Instance.RefreshWind(windID);
	}

	private void RefreshWind(int windID) {
		// Seat updates are ignored while not on a table; the full Refresh has no such check.
		if(!StateManager.IsOnTable)
			return;
		_UpdateWindInfo(windID);
	}

	private void _UpdateWindInfo(int windID) {
		// Copying null clears the icon, so leaving players blank their seats.
		if(CommonData.WindPlayers[windID] != null) {
			WindArray[windID].User = CommonData.WindPlayers[windID];
		}
		else {
			WindArray[windID].User = null;
		}
		WindArray[windID].Refresh();
	}

	public static void RefreshHeadPortraitInterface(string username) {
		if(instance)
			instance.RefreshHeadPortrait(username);
	}

	public void RefreshHeadPortrait(string username) {
		// A negative ID means the user is not seated, so no icon is touched.
		int windID = CommonData.GetPlayerWindID(username);
		if(windID >= 0)
			WindArray[windID].RefreshHeadPortrait();
		else
			print("not in windsubpanel?");
	}

	public static void RefreshMyReadyInterface() {
		if(Instance)
			Instance.RefreshMyReady();
	}

	public void RefreshMyReady() {
		// Enterprise clients skip this entirely, so seat buttons and the ready button are not
		// updated for them.
		if (ClientInfoHolder.IsEnterprise)
			return;
		var readied = CommonData.MyUser.Ready == 1;
		foreach (var wind in WindArray) {
			wind.RefreshBtnEnabled();
		}
		btnGetReadyGO.SetActive(!readied);
	}

	public static void RefreshReadyInterface(int windID) {
		if(Instance)
			Instance.RefreshReady(windID);
	}

	private void RefreshReady(int windID) {
		WindArray[windID].RefreshReady();
	}

	public void StopAllTimers() {
		foreach(WindIcon wind in WindArray) {
			wind.StopCountdown();
		}
	}

	// === 动作 ===

	public void OnWindReturnBtnClick() {
		// RoomType 1 leaves only the table; any other type leaves the room.
		if(CommonData.RoomType == 1)
			HRequester.Instance.Send(new LeaveTable());
		else
			HRequester.Instance.Send(new LeaveRoom());
	}

	/// <summary>
	/// A click on the seat of that wind.
	/// </summary>
	public void OnWindClick(int windID) {
		WindArray[windID].OnWindFrameBtnClick();
	}

	public void OnGetReadyBtnClick() {
		HRequester.Instance.Send(new Ready(1));
	}

	public void OnCancelReadyBtnClick() {
		HRequester.Instance.Send(new Ready(0));
	}

	public void OnChangeTableBtnClick() {
		// Room types other than 1 and 2 do nothing.
		switch(CommonData.RoomType) {
			case 1:
				TableSubPanel.Instance.OnFastJoinBtnClick();
				break;
			case 2:
				HRequester.Instance.Send(new Match());
				break;
		}
	}

	public void OnLiaotianBtnClick() {
		LiaotianPanel.Load();

		var type = ActionType.ChatOn;
		var dic = new Dictionary<string, string>();
		dic.Add("position", "inTable");
		GuandanAnalysis.OnEvent(type, dic);
	}

	private void Update() {
	}

	public static void NibiruGetReady() {
		// Ready is sent only while the ready button is showing, which RefreshMyReady allows only
		// while the local player is not ready.
		if (Instance && Instance.btnGetReadyGO.activeSelf)
			Instance.OnGetReadyBtnClick();
	}
}
