/*
 * Routes chat clouds to one of several seat containers by index. A bad index or a null clip logs
 * an error, while null text is dropped silently.
 */
using UnityEngine;

public class MultiSeatChatCloudContainer : MonoBehaviour
{
	public ChatCloudContainer[] SubContainers;

	public void PopupTextCloud(int index, string nickname, string text)
	{
		// Null or destroyed entries fail the Unity bool check and count as bad indexes.
		if (index < 0 || index >= SubContainers.Length || !SubContainers[index])
		{
			Debug.LogError("index error");
			return;
		}
		if (text == null) return;

		SubContainers[index].PopupTextCloud(nickname, text);
	}

	public void PopupAudioCloud(int index, string nickname, AudioClip clip)
	{
		if (index < 0 || index >= SubContainers.Length || !SubContainers[index])
		{
			Debug.LogError("index error");
			return;
		}
		if (clip == null)
		{
			Debug.LogError("clip null!");
			return;
		}

		SubContainers[index].PopupAudioCloud(nickname, clip);
	}


}
