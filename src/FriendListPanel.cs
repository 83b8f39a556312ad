/*
 * Friend list panel kept as a static singleton, with one FriendFrame row per entry of
 * FriendData.FriendInfoList. A full refresh trims surplus rows, creates missing ones at evenly
 * spaced positions, then rebinds every row to its index. The static helpers refresh everything,
 * one index, or the row for a given username, and do nothing while no panel exists. Buttons
 * collapse the menus, enter the friend room, and request a list refresh or a user search.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Evterel.Math;

using System.Linq;
using ChooseRoom = Assets.Scripts.Communication.UpperPart.ChooseRoom;
using URefreshFriendList = Assets.Scripts.Communication.UpperPart.URefreshFriendList;


public class FriendListPanel : MonoBehaviour
{

	private static FriendListPanel _instance;

	public GameObject FriendFramePrefab;
	public Transform ListContainer;
	public Vector3 TPos;
	public Vector3 Offset;

	public List<FriendFrame> FriendFrameList = new List<FriendFrame>();

	void Awake()
	{
		// A second panel logs an error and replaces the first, and OnDestroy clears the reference if it is still this panel.
		Instance = this;
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			Instance = null;
		}
	}


	void Start()
	{
		_RefreshAll();
	}

	/// <summary>
	/// The setter is private; only Awake and OnDestroy change it.
	/// </summary>
	public static FriendListPanel Instance
	{
		get { return _instance; }
		private set
		{
			if (_instance && value)
			{
				Debug.LogError("more than 1 FriendListPanel instance now!");
			}
			_instance = value;
		}
	}

	public static void RefreshAll()
	{
		if (Instance)
		{
			Instance._RefreshAll();
		}
	}

	// 提供比较, 重新加载界面列表
	private void _RefreshAll()
	{
		// 多余的列表显示项摧毁
		if (FriendData.FriendInfoList.Count < FriendFrameList.Count)
		{
			// With 5 rows and 3 friends, rows 3 and 4 are destroyed, then RemoveRange(3, 2) drops
			// them from the list.
			for (int n = FriendData.FriendInfoList.Count; n < FriendFrameList.Count; n++)
			{
				Destroy(FriendFrameList[n].gameObject);
				Destroy(FriendFrameList[n]);
			}
			FriendFrameList.RemoveRange(FriendData.FriendInfoList.Count, FriendFrameList.Count - FriendData.FriendInfoList.Count);
		}
		// 不足的列表显示项生成
		for (int i = FriendFrameList.Count; i < FriendData.FriendInfoList.Count; i++)
		{
			GameObject rowObj = PrefabHelper.InstantiateAndReset(FriendFramePrefab, ListContainer);
			rowObj.name = i.ToString();
			// Row i sits at TPos + Offset * i; with Offset (0,-100,0), row 2 lands 200 units below
			// TPos.
			rowObj.transform.localPosition = TPos + Offset * i;
			FriendFrame row = rowObj.GetComponent<FriendFrame>();
			FriendFrameList.Add(row);
			row.SetAndRefreshFriendInfoIndex(i);
		}
		// 刷新列表显示状态
		for (int i = 0; i< FriendFrameList.Count; i++)
		{
			// Existing rows are rebound too, since changed data may put a different friend at the
			// same index.
			FriendFrameList[i].SetAndRefreshFriendInfoIndex(i);
		}
	}
	public static void Refresh(string userID)
	{
		if (Instance)
		{
			// An unknown username gives -1 and nothing is refreshed.
			int index = FriendData.FriendInfoList.FindIndex((x) => x.Username == userID);
			if (index >= 0)
			{
				Instance._RefreshAt(index);
			}
		}
	}

	public static void RefreshAt(int i)
	{
		if(Instance)
		{
			Instance._RefreshAt(i);
		}
	}

	private void _RefreshAt(int i)
	{
		// Bounds are checked against rows, not friends; a row whose entry is missing is skipped by
		// SetAndRefreshFriendInfoIndex.
		if (i < 0 || i > FriendFrameList.Count - 1)
		{
			return;
		}
		FriendFrameList[i].SetAndRefreshFriendInfoIndex(i);
	}

	public void DeselectAllExcept(int i)
	{
		for(int k = 0;k<FriendFrameList.Count;k++)
		{
			if (i == k)
			{
				continue;
			}
			FriendFrameList[k].Deselect();
		}
	}

	// 收起明细菜单
	public void OnDeselectBtnClick()
	{
		foreach (FriendFrame friendFrame in FriendFrameList)
		{
			friendFrame.Deselect();
		}
	}

	public void OnEnterFriendFieldClick()
	{
		Room friendRoom = CommonData.TotalRoomInfoList.Find(x => x.Type == (int)RoomType.Friendroom);
		if (friendRoom == null)
		{
			Toast.CreateErrorToast("朋友场已关闭，请过几天再来！");
			return;
		}
		if (StateManager.IsOnTable)
		{
			// When the player is already at a table, the room change waits for confirmation.
			AlertDialog.Load("确定要离开当前牌桌，进入朋友场吗？", "去朋友场", () => HRequester.Instance.Send(new ChooseRoom((int)friendRoom.RoomId)), true);
		}
		else
		{
			HRequester.Instance.Send(new ChooseRoom((int)friendRoom.RoomId));
		}
	}

	public void OnRefreshListBtnClick()
	{
		HRequester.Instance.Send(new URefreshFriendList());
	}

	public void OnSearchFriendBtnClick()
	{
		SearchUserPanel.Load();
	}
}
