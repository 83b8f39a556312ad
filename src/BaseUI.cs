/*
 * Base for main screens: OnStage starts a subclass entry coroutine, and OffStage waits for the
 * exit effect, then calls Release and destroys the object. OnEscapeClick returns false unless a
 * subclass handles the key.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 主界面基类：上台、下台（下台效果结束后销毁）与返回键。
/// </summary>
public abstract class BaseUI : MonoBehaviour
{
    /// <summary>
    /// 下台效果的时长（秒）
    /// </summary>
    public float OffStageDuration = 0.5f;

    protected abstract void Release();

    public virtual void OnStage()
    {
        StartCoroutine(OnStageCoroutine());
    }

    protected virtual IEnumerator OnStageCoroutine()
    {
        yield break;
    }

    public virtual void OffStage()
    {
        // Runs on MainRoot, so the Destroy(gameObject) at the end of the coroutine can't stop it,
        // and the exit effect goes on even if this object is disabled.
        MainRoot.Instance.StartCoroutine(OffStageCoroutine());
    }

    IEnumerator OffStageCoroutine()
    {
        yield return MainRoot.Instance.StartCoroutine(OffStageEffectCoroutine());
        Release();
        Destroy(gameObject);
    }

    protected virtual IEnumerator OffStageEffectCoroutine()
    {
        yield break;
    }

    /// <summary>
    /// 返回true表示已处理
    /// </summary>
    public virtual bool OnEscapeClick()
    {
        return false;
    }
}
