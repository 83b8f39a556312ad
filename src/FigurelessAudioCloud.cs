/*
 * Voice cloud that writes "nickname:" on a single label line before starting playback and the
 * fade.
 */
using JetBrains.Annotations;
using UnityEngine;

public class FigurelessAudioCloud : AudioCloud
{
	public UILabel phraseLbl;

	public override void StartPlaying(string nickname, AudioClip audioClip)
	{
		phraseLbl.maxLineCount = 1;
		phraseLbl.text = nickname+":";
		base.StartPlaying(nickname, audioClip);
	}
}
