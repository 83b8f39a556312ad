/*
 * Shows a clip's length in whole seconds, so 3.8 s reads 3". On click it plays the clip and runs a
 * color tween until that length has elapsed.
 */
using Evterel.Math;
using UnityEngine;

public class PlayAudioButton : MonoBehaviour
{

	public UILabel LblAudioLength;
	public TweenColor TweenColor;

	public AudioClip Clip { get; private set; }

	public void SetAndRefresh( AudioClip clip)
	{
		if (!clip)
		{
			Debug.LogError("clip null!");
			return;
		}

		Clip = clip;
		LblAudioLength.text = string.Format("{0}\"", (int)Clip.length);
	}

    void OnClick()
	{
		Play();
	}

	public void Play()
	{
		AudioSource.PlayClipAtPoint(Clip, AudioManager.Instance.transform.position);

		// Drops any pending stop from an earlier click, so a replay restarts the timer.
		CancelInvoke();
		Invoke("DidStop", Clip.length);

		TweenColor.enabled = true;
	}

	private void DidStop()
	{
		TweenColor.ResetToBeginning();
		TweenColor.enabled = false;
	}
}
