/*
 * Shows one card sprite whose look follows a Poker value. A refresh builds the sprite name from an
 * orientation prefix plus the poker's LatterSpriteName, resizes the sprite and renames the
 * GameObject. It then either turns the collider off or moves its center and turns it on. Selection
 * and drag share one sprite tint: the drag tint wins, and deselecting clears the drag flag. A
 * cursor click passes the icon to the first-person panel's card layout, which toggles its
 * selection and marks the layout to evolve again.
 */
using Evterel.Math;
using UnityEngine;

public class CardIcon : MonoBehaviour
{
    public Poker poker;

    public UISprite uiSprite;

    private static readonly Color DefaultColor = Color.white;
    private static readonly Color SelectedColor = new Color(209f / 255, 140f / 255, 242f / 255);
    private static readonly Color DraggedColor = new Color(209f / 255, 200f / 255, 140f / 255);

    private bool _isSelected;

    public bool IsSelected
    {
        get { return _isSelected; }
        set
        {
            _isSelected = value;
            if (!_isSelected)
            {
                // Deselecting through this setter also drops the drag flag, so a card does not
                // stay dragged once unselected.
                isDragged = false;
            }
            uiSprite.color = _isSelected ? SelectedColor : DefaultColor;
        }
    }

    private bool isDragged;

    public bool IsDragged
    {
        get { return isDragged; }
        set
        {
            isDragged = value;
            // When drag ends, the colour falls back to the selection tint or to white, so turning
            // drag off brings back the selected look.
            uiSprite.color = isDragged ? DraggedColor : (_isSelected ? SelectedColor : DefaultColor);
        }
    }

    public enum CardType
    {
        Horizontal,
        Vertical,
        Small
    }

    public void RefreshWithCollider(CardType cardType, float colliderZ, float scaleFactor = 1)
    {
        _Refresh(cardType, scaleFactor);

        EnableCollider(colliderZ);
    }

    private void _Refresh(CardType cardType, float scaleFactor)
    {
        // The horizontal prefix is the fallback for any enum value outside the three cases; for
        // example, Vertical with LatterSpriteName "A" gives "v_A".
        string str = "h_";
        switch (cardType)
        {
            case CardType.Horizontal:
                str = "h_";
                break;
            case CardType.Vertical:
                str = "v_";
                break;
            case CardType.Small:
                str = "s_";
                break;
        }
        uiSprite.spriteName = str + poker.LatterSpriteName;
        uiSprite.MakePixelPerfect();

        // This multiplies the current scale, so two refreshes with factor 2 give 4 times the size;
        // the default of 1 leaves the scale as it is.
        transform.localScale *= scaleFactor;
        name = "Card Icon " + poker.pokerID + ":" + uiSprite.spriteName;
    }

    public void Refresh(CardType cardType = CardType.Horizontal, float scaleFactor = 1)
    {
        _Refresh(cardType, scaleFactor);

        DisableCollider();
    }

    public void DisableCollider()
    {
        collider.enabled = false;
    }

    public void EnableCollider(float colliderZ)
    {
        // Only the Z of the box center changes and X and Y are kept; layouts pass -order*0.01, so
        // each later card's collider sits 0.01 further along negative Z.
        GetComponent<BoxCollider>().center = GetComponent<BoxCollider>().center.SetV3Z(colliderZ);
        collider.enabled = true;
    }

    public override string ToString()
    {
        return poker.ToString() + " isSelected=" + _isSelected;
    }

    public void Show()
    {
        // Resetting alpha to 1 undoes fades such as CardLayout.TweenCard's fade to zero alpha, so
        // a recycled icon becomes visible again.
        uiSprite.alpha = 1;
        uiSprite.enabled = true;
        if (collider)
        {
            collider.enabled = true;
        }
    }

    public void Hide()
    {
        uiSprite.enabled = false;
        if (collider)
        {
            collider.enabled = false;
        }
    }

    public void HideAfter(float delay)
    {
        // CancelInvoke drops every pending Invoke on this component, so a second call restarts the
        // delay instead of stacking hides.
        CancelInvoke();
        Invoke("Hide", delay);
    }

    private void OnClickByCursor()
    {
        // Unity's object truthiness makes a click do nothing when the panel or its layout is
        // missing or destroyed.
        if (FirstPersonGamePanel.Instance && FirstPersonGamePanel.Instance.myCardLayout)
        {
            FirstPersonGamePanel.Instance.myCardLayout.ToggleSelecet(this);
            FirstPersonGamePanel.Instance.myCardLayout.ShouldEvolve = true;
        }
    }
}
