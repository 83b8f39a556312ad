/*
 * Base for pop-up panels: confirm and escape both destroy the panel's object, and escape reports
 * it as handled. Subclasses override Initialize for setup and OnDestroy for cleanup.
 */
using UnityEngine;

/// <summary>
/// 临时弹出面板基类：Load时显示，Unload时销毁。
/// </summary>
public abstract class BaseTempSingletonPanel : MonoBehaviour
{
    protected virtual void Initialize()
    {
    }

    public virtual void Unload()
    {
        Destroy(gameObject);
    }

    public virtual void OnConfirmClick()
    {
        Unload();
    }

    public virtual bool OnEscapeClick()
    {
        Unload();
        return true;
    }

    protected virtual void OnDestroy()
    {
    }
}
