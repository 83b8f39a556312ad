/*
 * Hall screen kept as a single instance. EnterStage reactivates the existing one, or loads the
 * prefab from Resources and puts it on stage, and OffStage clears the instance. The Escape key is
 * routed to the return button of the innermost open sub-panel.
 */
using System.Linq;
using Assets.Scripts;
using Evterel.Math;
using UnityEngine;
/// <summary>
/// 大厅界面
/// </summary>
public class HallUI : BaseUI {
	private static HallUI _instance;
	public static HallUI Instance {
		get { return _instance; }
		private set {
			// A second live instance logs an error, and the older one is destroyed before being
			// replaced.
			if (_instance && value) {
				Debug.LogError("more than 1 HallUI instance now!");
				Destroy(_instance.gameObject);
			}
			_instance = value;
		}
	}

	public GameObject[] HideForEnterprise;
	public HallPanel HallPanel;
	public PersonInfoPanel PersonInfoPanel;
	public FriendListPanel FriendListPanel;
	public LeftPanelTurn1 LeftPanelTurn1;

	protected override void Release() {
	}

	private static GameObject Prefab {
		get {
			var go = Resources.Load("UI/HallUI") as GameObject;
			return go;
		}
	}

	public static HallUI EnterStage() {
		if (Instance) {
			Instance.gameObject.SetActive(true);
			return Instance;
		}

		GameObject go = Prefab;
		if (!go) {
			// A missing prefab returns null without creating anything.
			return null;
		}

		Instance = PrefabHelper.InstantiateAndReset<HallUI>(go, MainRoot.UIParent);
		Instance.OnStage();
		return Instance;
	}

	public override void OffStage() {
		Instance = null;
		base.OffStage();
	}
	
	public static void ExitStage() {
		if (Instance) {
			Instance.OffStage();
		}
	}


	private void Start() {
		if (ClientInfoHolder.IsEnterprise) {
			// Null entries in the list are skipped.
			foreach (var go in HideForEnterprise.Where(go => go)) {
				go.SetActive(false);
			}
		}
		BillboardPanel.UnloadInterface();
	}
	
	public override bool OnEscapeClick() {
		if (StateManager.IsOnTable) {
			if (WindSubPanel.Instance) {
				WindSubPanel.Instance.OnWindReturnBtnClick();
			}
		} else if (StateManager.IsInsideRoom) {
			if (TableSubPanel.Instance) {
				TableSubPanel.Instance.OnTableReturnBtnClick();
			}
		} else if (StateManager.IsInHall) {
			if (RoomSubPanel.Instance) {
				RoomSubPanel.Instance.OnFanhuiBtnClick();
			}
		}
		// Reports the key as handled in every state, even when no sub-panel acted.
		return true;
	}
}
