/*
 * Shows a launch screen as a single instance loaded from the "UI/LaunchUI" resource prefab, and
 * reactivates it if it already exists instead of building another. Leaving the stage clears the
 * static reference before the base class's off-stage steps run, so the next EnterStage builds a
 * fresh copy. The fade-out coroutine lowers the panel alpha to zero. An ad picture name and URL
 * cached in PlayerPrefs by CacheAds1Info set the launch texture on Start and give the page opened
 * on click. ShowCountdown drives a label that counts down once per second and then counts the time
 * waited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.Calvalin.Unity.Plugin;
using Evterel.Math;
using UnityEngine;

public class LaunchUI : BaseUI {
	static LaunchUI _instance;

	public static LaunchUI Instance {
		get { return _instance; }
		// Assigning a non-null value while another instance is alive destroys the older object
		// first; assigning null only clears the reference.
		private set {
			if(_instance && value) {
				Debug.LogError("more than 1 LaunchUI instance now!");
				Destroy(_instance.gameObject);
			}
			_instance = value;
		}
	}

	public UITexture TxrLaunch;
	public UILabel LblCountdown;


	// 单件
	protected override void Release() { }

	private static GameObject Prefab {
		get {
			var prefab = Resources.Load("UI/LaunchUI") as GameObject;
			return prefab;
		}
	}


	public static LaunchUI EnterStage() {
		if(Instance) {
			Instance.gameObject.SetActive(true);
			return Instance;
		}
		var prefab = Prefab;
		if(!prefab)
			return null;
		Instance = PrefabHelper.InstantiateAndReset<LaunchUI>(prefab, MainRoot.UIParent);
		Instance.OnStage();
		return Instance;
	}

	public override void OffStage() {
		Instance = null;
		base.OffStage();
	}

	public static void ExitStage() {
		if(Instance)
			Instance.OffStage();
	}

	protected override IEnumerator OnStageCoroutine() {
		yield break;
	}

	protected override IEnumerator OffStageEffectCoroutine() {
		var startTime = Time.realtimeSinceStartup;
		var uiPanel = GetComponent<UIPanel>();
		while (Time.realtimeSinceStartup < startTime + OffStageDuration) {
			// Alpha falls linearly with real time, so a game-time pause does not stall it; with a
			// duration of 0.5, at 0.25 seconds the alpha is 0.5.
			uiPanel.alpha = 1 - (Time.realtimeSinceStartup - startTime) / OffStageDuration;
			yield return new WaitForEndOfFrame();
		}
		// The loop can end on a frame with alpha still slightly above zero, so it is forced to
		// exactly zero.
		uiPanel.alpha = 0;
	}


	private const String PicNameKey = "Ads1PicName";
	private const String AdsUrlKey = "Ads1Url";
	public static void CacheAds1Info(String picname, String url) {
		PlayerPrefs.SetString(PicNameKey, picname);
		PlayerPrefs.SetString(AdsUrlKey, url);
	}

	private void Start() {
		var picName = PlayerPrefs.GetString(PicNameKey);
		if(!String.IsNullOrEmpty(picName)) {
			var texture = RemotePicturesConfigManager.GetTexture2DByPicName(picName);
			if(texture)
				TxrLaunch.mainTexture = texture;
		}
	}

	private int _leftTime;
	public void ShowCountdown(int leftTime) {
		_leftTime = leftTime;
		// The first Tick runs at once, then one runs every second.
		InvokeRepeating("Tick", 0, 1f);
	}

	/// <summary>
	/// Starting from 2, the label reads 2, 1 and 0 seconds left, then 1, 2, … seconds waited once
	/// _leftTime goes negative.
	/// </summary>
	private void Tick() {
		LblCountdown.text = _leftTime < 0
			? string.Format("已等待: [FF1111]{0}[-] 秒", -_leftTime)
			: string.Format("剩余时间: [FF1111]{0}[-] 秒", _leftTime);
		_leftTime--;
	}

	public void OnAdsClick() {
		var url = PlayerPrefs.GetString(AdsUrlKey);
		// With no cached URL, a click neither opens a page nor logs the click_ads event.
		if(!String.IsNullOrEmpty(url)) {
			MainController.OpenWebPageWithUsername(url);
			var args = new Dictionary<string, object>();
			args.Add("pos", 1);
			CalvalinAnalysis.Instance.OnEvent("click_ads", args);
		}
	}
}
