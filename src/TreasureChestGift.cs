/*
 * A chest that opens on click or after 8 seconds, then plays a sound, pops its gift at its own
 * position and shows optional text.
 */
using Assets.Scripts;
using Assets.Scripts.Communication.Proto;
using Evterel.Math;
using UnityEngine;


public class TreasureChestGift : BaseGiftPack {
	public string Text;
	public AudioClip AudioOpen;
	public GameObject Chest;

	public Gift Gift { private get; set; }
	
	void Start() {
		Invoke("OnClick", 8f);
	}

	protected override void OnClick() {
		// Cancels the 8-second auto-open first; then the sound plays at 0.13 s, gifts at 0.6 s,
		// toast and shrink from 3.5 s, and destruction at 4 s.
		CancelInvoke();
		base.OnClick();
		Chest.animation.Play();
		Invoke("PlaySound", 0.13f);
		Invoke("PopGifts", 0.6f);
		Invoke("ShowToast", 3.5f);
		var tw = TweenScale.Begin(gameObject, 0.3f, new Vector3(0, 0, 1));
		tw.method = UITweener.Method.EaseOut;
		tw.delay = 3.5f;
		Destroy(gameObject, 4.0f);
	}

	void PlaySound() {
		AudioManager.PlayOneShot(AudioOpen);
	}

	void PopGifts() {
		AudioManager.PlayOneShot(AudioManager.Instance.礼物炸开);
		BaseGiftPack.PopGiftPacks(Gift, transform.position);
	}

	void ShowToast() {
		if (Text != null) {
			Toast.CreateToast(Text);
		}
	}	
}
