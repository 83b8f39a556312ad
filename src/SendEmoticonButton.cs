/*
 * Send button whose text is a sprite name, shown as the emoticon image.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

public class SendEmoticonButton : BaseSendTextButton
{
	public UISprite SprEmoticon;

	public override void Refresh()
	{
		SprEmoticon.spriteName = _text;
	}
}
