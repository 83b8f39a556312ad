/*
 * Shows a loading overlay whose instance registers itself and starts loading on Awake, and hides
 * it after ten seconds even when EndLoading is never called.
 */
using Evterel.Math;
using UnityEngine;

public class LoadingMask : MonoBehaviour {
	public const float TimeToUnload = 0.5f;
	public static LoadingMask Instance { get; private set; }

	private float _timeToHide;

	void Awake() {
		Instance = this;
		StartLoading();
	}

	public static void StartLoading() {
		if(Instance != null) {
			Instance.gameObject.SetActive(true);
			// Each call restarts the ten-second deadline that Update checks.
			Instance._timeToHide = Time.time + 10f;
		}
	}

	public static void EndLoading() {
		if(Instance != null) {
			Instance.gameObject.SetActive(false);
		}
	}

	void Update() {
		if(Time.time > _timeToHide)
			EndLoading();
	}
}
