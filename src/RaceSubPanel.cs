/*
 * The panel registers itself as the single instance in Awake and clears it in OnDestroy.
 * Deactivate, DeactivateAfter and Activate toggle its object, and Activate cancels a pending
 * delayed hide. RefreshInterface draws only when an instance exists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The race rooms (RaceId above 0) of CommonData.TotalRoomInfoList, shown with the room list's
/// icons; leaving a race room comes back here.
/// </summary>
public class RaceSubPanel : MonoBehaviour {
	// 单件实例
	private static RaceSubPanel instance;

	public GameObject RoomIconTemplate;
	public UIGrid Grid;

	private readonly List<RaceRoomIcon> _roomIcons = new List<RaceRoomIcon>();

	public static RaceSubPanel Instance {
		get {
			return instance;
		}
		private set {
			if(instance != null)
				Debug.LogError("more than 1 RaceSubPanel instance now!");
			instance = value;
		}
	}

	private void Awake() {
		Instance = this;
	}

	private void OnDestroy() {
		if(instance == this)
			instance = null;
	}

	public void Deactivate() {
		// Cancelling here also drops any other queued hide, even when the panel is already hidden.
		CancelInvoke("Deactivate");
		if(gameObject.activeSelf)
			gameObject.SetActive(false);
	}

	public void DeactivateAfter(float delay) {
		// Nothing is scheduled when the panel is already inactive.
		if(gameObject.activeSelf)
			Invoke("Deactivate", delay);
	}

	public void Activate() {
		CancelInvoke("Deactivate");
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
	}

	public static void RefreshInterface() {
		if(Instance) {
			var rooms = CommonData.TotalRoomInfoList.FindAll(x => x.RaceId > 0);
			RoomSubPanel.ShowRooms(rooms, Instance.RoomIconTemplate, Instance.Grid, Instance._roomIcons);
		}
	}

	// === 动作 ===

	public void OnRoomClick(int index) {
		// The index must fall within the icons last built by RefreshInterface.
		_roomIcons[index].OnCansaiBtnClick();
	}

	public void OnFanhuiBtnClick() {
		HallPanel.Instance.GotoRoomSubPanel();
	}
}
