/*
 * Send button that shows its text directly in the phrase label.
 */
using UnityEngine;

using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Communication.Proto;

public class SendPhraseButton : BaseSendTextButton
{
	public UILabel LblPhrase;

	public override void Refresh()
	{
		LblPhrase.text = _text;
	}
}
