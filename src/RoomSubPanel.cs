using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Communication.Proto;

/// <summary>
/// The hall's room list: one room icon per room of CommonData.TotalRoomInfoList, each with its name
/// and player count.
/// </summary>
public class RoomSubPanel : MonoBehaviour {
	// 单件实例
	private static RoomSubPanel instance;

	public GameObject RoomIconTemplate;
	public UIGrid Grid;

	private readonly List<RaceRoomIcon> _roomIcons = new List<RaceRoomIcon>();

	public static RoomSubPanel Instance {
		get {
			return instance;
		}
		private set {
			if(instance != null)
				Debug.LogError("more than 1 RoomSubPanel instance now!");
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
		CancelInvoke("Deactivate");
		if(gameObject.activeSelf)
			gameObject.SetActive(false);
	}

	public void DeactivateAfter(float delay) {
		if(gameObject.activeSelf)
			Invoke("Deactivate", delay);
	}

	public void Activate() {
		CancelInvoke("Deactivate");
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
	}

	public static void RefreshInterface() {
		if(Instance)
			ShowRooms(CommonData.TotalRoomInfoList, Instance.RoomIconTemplate, Instance.Grid, Instance._roomIcons);
	}

	/// <summary>
	/// Fills the icon pool, cloned from the template, one icon per room; surplus icons are hidden.
	/// The race and Ttz lists share it.
	/// </summary>
	public static void ShowRooms(List<Room> rooms, GameObject template, UIGrid grid, List<RaceRoomIcon> icons) {
		for(int i = 0; i < rooms.Count; ++i) {
			if(i >= icons.Count) {
				icons.Add(template.InstantiateAndReset<RaceRoomIcon>(grid.transform));
				icons[i].name = "RoomIcon " + i;
			}
			icons[i].gameObject.SetActive(true);
			icons[i].RoomInfo = rooms[i];
			icons[i].GetComponent<UILabel>().text = rooms[i].RoomName;
			icons[i].Refresh();
		}
		for(int i = rooms.Count; i < icons.Count; ++i)
			icons[i].gameObject.SetActive(false);
		// The template itself never shows as a room.
		template.SetActive(false);
		grid.repositionNow = true;
	}

	public static void RefreshPlayerNoInterface(Room room) {
		if(Instance) {
			var icon = Instance._roomIcons.Find(x => x.RoomInfo == room);
			if(icon)
				icon.RefreshPlayerNo();
		}
	}

	// === 动作 ===

	public void OnRoomClick(int index) {
		_roomIcons[index].OnCansaiBtnClick();
	}

	/// <summary>
	/// Back to the entrance; the hall login stays, so entering the hall again needs no request.
	/// </summary>
	public void OnFanhuiBtnClick() {
		MainRoot.Goto(MainRoot.UIStateName.Entrance);
		EntranceUI.RefreshInterface();
	}
}
