/*
 * Scene singleton for the current room's table list. Refresh shows the room name and fills a label
 * pool from CommonData.TotalTableInfoList, cloning from the template only past the pool's size and
 * hiding extras. RefreshInterface(int) updates one existing label or rebuilds the whole list.
 * Activate, Deactivate and DeactivateAfter toggle the GameObject, with a pending delayed hide
 * cancelled by Activate. Clicks send ChooseTable, LeaveRoom or QuickStart to the hall server.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Data.Helpers;

/// <summary>
/// The table list of the current room (CommonData.TotalTableInfoList), one entry per table with
/// its number and the nicknames seated at it.
/// </summary>
public class TableSubPanel : MonoBehaviour {
	// 单件实例
	private static TableSubPanel instance;

	public UILabel LblRoomName;
	public GameObject TableTemplate;
	public UIGrid Grid;

	private readonly List<UILabel> _tableLabels = new List<UILabel>();

	public static TableSubPanel Instance {
		get {
			return instance;
		}
		private set {
			// A second instance replaces the first; only an error is logged.
			if(instance != null)
				Debug.LogError("more than 1 TableSubPanel instance now!");
			instance = value;
		}
	}

	private void Awake() {
		Instance = this;
	}

	private void OnDestroy() {
		// A replaced instance being destroyed leaves the newer one registered.
		if(instance == this)
			instance = null;
	}

	public void Deactivate() {
		// Drops any pending delayed call before hiding directly.
		CancelInvoke("Deactivate");
		if(gameObject.activeSelf)
			gameObject.SetActive(false);
	}

	public void DeactivateAfter(float delay) {
		// Schedules only while visible.
		if(gameObject.activeSelf)
			Invoke("Deactivate", delay);
	}

	public void Activate() {
		// Cancelling here keeps an earlier DeactivateAfter from hiding the panel once it is shown
		// again.
		CancelInvoke("Deactivate");
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
	}

	public static void RefreshInterface() {
		if(Instance)
			Instance.Refresh();
	}

	private void Refresh() {
		// Without current room content, the previous room name stays.
		if(CommonData.CurRoomContent != null)
			LblRoomName.text = CommonData.CurRoomContent.RoomName;

		int count = CommonData.TotalTableInfoList.Count;
		for(int i = 0; i < count; ++i) {
			if(i >= _tableLabels.Count) {
				_tableLabels.Add(TableTemplate.InstantiateAndReset<UILabel>(Grid.transform));
				_tableLabels[i].name = "Table " + i;
			}
			_tableLabels[i].gameObject.SetActive(true);
			_UpdateTableInfo(i);
		}
		for(int i = count; i < _tableLabels.Count; ++i)
			_tableLabels[i].gameObject.SetActive(false);
		TableTemplate.SetActive(false);
		RepositionGrid();
	}

	/// <summary>
	/// A table not shown yet rebuilds the whole list.
	/// </summary>
	public static void RefreshInterface(int tableIndex) {
		if(Instance) {
			// An index past the pool rebuilds everything, which also creates that label.
			if(tableIndex < Instance._tableLabels.Count)
				Instance._UpdateTableInfo(tableIndex);
			else
				Instance.Refresh();
		}
	}

	private void _UpdateTableInfo(int tableIndex) {
		var table = CommonData.TotalTableInfoList[tableIndex];
		var nicknames = table.GetUserArray().Select(user => user != null ? user.Nickname : "空").ToArray();
		// D2 pads the number, so table 3 with one seated user and one empty seat reads "03桌
		// <nickname> 空".
		_tableLabels[tableIndex].text = string.Format("{0:D2}桌 {1}", table.DispInd(), string.Join(" ", nicknames));
	}

	public void RepositionGrid() {
		Grid.repositionNow = true;
	}

	// === 动作 ===

	/// <summary>
	/// The request's type is the character chosen on entering the hall (player, watcher or
	/// presenter).
	/// </summary>
	public void OnTableClick(int tableIndex) {
		// The row index is a list position; the server gets the table's TableId.
		long tableId = CommonData.TotalTableInfoList[tableIndex].TableId;
		HRequester.Instance.Send(new ChooseTable(tableId, (int)CommonData.Character));
	}

	public void OnTableReturnBtnClick() {
		HRequester.Instance.Send(new LeaveRoom());
	}

	public void OnFastJoinBtnClick() {
		HRequester.Instance.Send(new QuickStart());
	}
}
