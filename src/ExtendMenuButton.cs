/*
 * Shows one ExtendMenu slot's icon and label; on click it runs the slot's delegate if there is
 * one, then closes the current menu.
 */
using UnityEngine;

public class ExtendMenuButton : MonoBehaviour
{
    ExtendMenu.BaseSlot.DelMethod _delMethod;

    public float Height;

    public UISprite SprIcon;
    public UILabel Label;

    public void Reset(ExtendMenu.BaseSlot slot)
    {
        _delMethod = slot.MyMethod;

        SprIcon.spriteName = slot.SpriteName;
        Label.text = slot.Description;
    }

    public void OnExtendMenuBtnClick()
    {
        if (_delMethod != null) { _delMethod(); }

        if (ExtendMenu.Instance)
        {
            ExtendMenu.Instance.OnCloseBtnClick();
        }
    }
}
