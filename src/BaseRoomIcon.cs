/*
 * Base for room icon widgets. Subclasses fill Refresh and RefreshPlayerNo from the assigned
 * RoomInfo. They share a picture loader that reloads only when the picture name changes and hides
 * the texture when nothing loads.
 */
using UnityEngine;
using Assets.Scripts.Communication.Proto;

public abstract class BaseRoomIcon : MonoBehaviour
{
    public string PlayerNoString
    {
        get { return RoomInfo != null ? RoomInfo.CurrentPlayerNum.ToString() : "99"; }
    }

    public Room RoomInfo;

    public UILabel LblPlayerNo;
    private string _lastPicName;
    public UITexture TxrContent;
    public UIDragScrollView DragContent;

    public abstract void Refresh();

    public abstract void RefreshPlayerNo();

    protected void RefreshPicIfThereIsNoPic(string picFilename)
    {
        // The name is stored before loading, so a name whose texture failed to load is not retried
        // until a different name comes in.
        if (_lastPicName == picFilename) { return; }

        _lastPicName = picFilename;

        Texture2D tex = null;

        if (!string.IsNullOrEmpty(picFilename))
        {
            tex = RemotePicturesConfigManager.GetTexture2DByPicName(picFilename);
        }

        if (tex == null)
        {
            TxrContent.enabled = false;
        }
        else
        {
            TxrContent.enabled = true;
            TxrContent.mainTexture = null;
            TxrContent.mainTexture = tex;
            TxrContent.MakePixelPerfect();
        }
    }
}
