/*
 * Base for chat buttons that hold a string, redraw through the subclass's Refresh whenever the
 * string is set, and pass it to the responder on click if one is assigned.
 */
using UnityEngine;

using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;

public abstract class BaseSendTextButton : MonoBehaviour
{
	protected string _text;
	public string Text
	{
		get { return _text; }
		set { _text = value; Refresh(); }
	}
	
	public ISendStringButtonResponder Responder;

	public void OnSendTextButtonClick()
	{
		if(Responder != null)
		{
			Responder.SendString(_text);
		}
	}

	public abstract void Refresh();
}
