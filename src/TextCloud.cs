/*
 * Chat cloud that shows only the text, without the nickname, and plays an AudioManager one-shot on
 * Start. After two seconds it fades out over half a second and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextCloud : ChatCloud
{
	public UILabel LblText;
	
	protected void Start()
	{
        AudioManager.PlayOneShot(AudioManager.Instance.气泡冒出);
    }

	public virtual void ShowPhrase(string nickname, string text)
	{
		if (LiaotianPanel.GetIsEmoticon(text))
		{
			text += "\n";
		}
		LblText.text = text;
		LblText.enabled = true;
		StartCoroutine(HideSmoothly(2.0f));
	}

	/// <summary>
	/// Shared with FigurelessTextCloud; the alpha scales down from its value when the coroutine
	/// starts.
	/// </summary>
	protected IEnumerator HideSmoothly(float showTime)
	{
		float oriAlpha = PnlCloud.alpha;
		yield return new WaitForSeconds(showTime);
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
