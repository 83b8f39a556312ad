/*
 * Shows a player's figure sprite, chosen by sex, and swaps in an expression sprite for two seconds
 * before going back to the base sprite.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;

/// <summary>
/// 玩家形象（或头像）与表情：笑、不开心、炸黑。
/// </summary>
public class FigureOrHead : MonoBehaviour
{
    const float ExpressionTime = 2f;

    public UISprite SprFigure;

    string _baseName;

    public void SetAndRefresh(User user, bool tempLeave = false)
    {
        gameObject.SetActive(true);
        // Sex 1 picks the male sprite and any other value picks the female one; expressions append
        // a suffix to this base name.
        _baseName = user.Sex == 1 ? "figure-m" : "figure-f";
        SprFigure.spriteName = _baseName;
        SprFigure.alpha = tempLeave ? 0.5f : 1;
    }

    public void ResetToHide()
    {
        gameObject.SetActive(false);
    }

    public void Laugh()
    {
        ShowExpression("laugh");
    }

    public void Unhappy()
    {
        ShowExpression("unhappy");
    }

    public void Zhahei()
    {
        ShowExpression("zhahei");
    }

    void ShowExpression(string expression)
    {
        SprFigure.spriteName = _baseName + "-" + expression;
        // Cancelling first restarts the two-second timer, so an older expression's reset never
        // cuts a newer one short.
        CancelInvoke("ResetExpression");
        Invoke("ResetExpression", ExpressionTime);
    }

    void ResetExpression()
    {
        SprFigure.spriteName = _baseName;
    }
}
