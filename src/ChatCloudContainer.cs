/*
 * Spawns text or voice chat clouds from prefabs under this object's transform, and mirrors each
 * cloud's pad sprite when the arrow should point right.
 */
using Evterel.Math;
using UnityEngine;
using Random = System.Random;

public class ChatCloudContainer : MonoBehaviour
{
	public GameObject PopupTextCloudPrefab;
	public GameObject PopupAudioCloudPrefab;

	public enum Direction { Left, Right }
	public Direction ArrowDirection;

	// 普通字符
	public void PopupTextCloud( string nickname, string text)
	{
		TextCloud textCloud = PrefabHelper.InstantiateAndReset<TextCloud>(PopupTextCloudPrefab, transform);

		// ShowPhrase starts the cloud's own hide timer, so the container keeps no reference to it.
		textCloud.ShowPhrase(nickname, text);

		// A local Y rotation of 180 flips the pad horizontally; Left keeps the prefab's
		// orientation.
		if (ArrowDirection == Direction.Right)
		{
			Vector3 angle = textCloud.SprPad.transform.localEulerAngles;
			angle.y = 180;
			textCloud.SprPad.transform.localEulerAngles = angle;
		}
	}

	// 语音
	public void PopupAudioCloud( string nickname, AudioClip clip)
	{
		AudioCloud audioCloud = PrefabHelper.InstantiateAndReset<AudioCloud>(PopupAudioCloudPrefab, transform);

		if (ArrowDirection == Direction.Right)
		{
			Vector3 angle = audioCloud.SprPad.transform.localEulerAngles;
			angle.y = 180;
			audioCloud.SprPad.transform.localEulerAngles = angle;
		}

		audioCloud.StartPlaying(nickname, clip);
	}

}
