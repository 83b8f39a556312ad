/*
 * Plays a voice clip once at the AudioManager's position and keeps its cloud visible for the
 * clip's length. It then fades the cloud out and destroys it.
 */
using JetBrains.Annotations;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioCloud : ChatCloud
{
	
	public virtual void StartPlaying( string nickname, AudioClip audioClip)
	{
		AudioSource.PlayClipAtPoint(audioClip, AudioManager.Instance.transform.position);
		StartCoroutine(PlayCircleAnimation(audioClip.length));
	}

	IEnumerator PlayCircleAnimation( float len)
	{
		// The fade is linear over 0.5 s from the starting alpha: with alpha 1, t = 0.25 gives 0.5.
		float oriAlpha = PnlCloud.alpha;
		yield return new WaitForSeconds(len);
		float t = 0;

		while (t < 0.5f)
		{
			PnlCloud.alpha = oriAlpha * (1 - t / 0.5f);
			yield return new WaitForEndOfFrame();
			t += Time.deltaTime;
		}

		Destroy(gameObject);

	}
}
