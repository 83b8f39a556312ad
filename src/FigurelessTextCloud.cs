/*
 * Text cloud that prefixes the nickname, allows up to 16 label lines, and hides smoothly after two
 * seconds.
 */
using JetBrains.Annotations;
using UnityEngine;

public class FigurelessTextCloud : TextCloud
{
	public override void ShowPhrase(string nickname, string text)
	{
		LblText.maxLineCount = 16; //动态高度
		if (LiaotianPanel.GetIsEmoticon(text))
		{
			text += "\n";
		}
		LblText.text = string.Format("{0}:{1}",nickname, text);
		LblText.enabled = true;
		StartCoroutine(HideSmoothly(2.0f));
		
	}
}
