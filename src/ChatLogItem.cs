/*
 * One chat log row. Text messages go into the label with black color markup. Voice messages show
 * the nickname plus a play button, reused across refreshes and anchored to the label's
 * bottom-right corner.
 */
using UnityEngine;
using System.Text;
using Evterel.Math;


public class ChatLogItem : MonoBehaviour
{

	public UILabel LblText;

	public GameObject BtnPlayAudioPrefab;
	private GameObject _btnPlayAudio;
	
	public void Refresh(string nickname, string text)
	{
		// Removes any play button left in this row by an earlier voice message.
		Destroy(_btnPlayAudio);

		var sb = new StringBuilder(nickname).Append('：');
		sb.AppendFormat(LiaotianPanel.GetIsEmoticon(text) ? "[000000]{0}\n[-]" : "[000000]{0}[-]", text);
		
		
		LblText.text = sb.ToString();
	}

	public void Refresh(string nickname, AudioClip clip)
	{
		var sb = new StringBuilder(nickname).Append('：');
		LblText.text = sb.ToString();

		if(!_btnPlayAudio)
		{
			_btnPlayAudio = PrefabHelper.InstantiateAndReset(BtnPlayAudioPrefab, transform);
		}

		PlayAudioButton playAudioBtn = _btnPlayAudio.GetComponent<PlayAudioButton>();
		playAudioBtn.SetAndRefresh(clip);

		// Reuses an existing anchor or adds one, then pins the button 16 px off the label's
		// corner.
		UIAnchor anchor = _btnPlayAudio.GetComponent<UIAnchor>() ?? _btnPlayAudio.AddComponent<UIAnchor>();
		anchor.uiCamera = null;
		anchor.container = LblText.gameObject;
		anchor.side = UIAnchor.Side.BottomRight;
		anchor.pixelOffset = new Vector2(16, 16);
	}
}
