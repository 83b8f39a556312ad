/*
 * Creates a toast from the Resources prefab through MainRoot.ShowPanel, logs and sets its text,
 * and destroys it after a delay of three seconds by default. Error toasts wrap the text in NGUI's
 * red color tags.
 */
using UnityEngine;

/// <summary>
/// 屏幕中间的提示，几秒后淡出。
/// </summary>
public class Toast : MonoBehaviour
{
    const float DefaultDuration = 3f;

    public UILabel LblContent;

    static GameObject Prefab { get { return Resources.Load("UI/Foreground/Toast") as GameObject; } }

    public static Toast CreateToast(string text)
    {
        Debug.Log("Toast:" + text);
        Toast toast = MainRoot.ShowPanel(Prefab).GetComponent<Toast>();
        toast.LblContent.text = text;
        return toast.PromptToFade(DefaultDuration);
    }

    public static Toast CreateErrorToast(string text)
    {
        return CreateToast("[FF0000]" + text + "[-]");
    }

    /// <summary>
    /// seconds秒后淡出
    /// </summary>
    public Toast PromptToFade(float seconds)
    {
        // A new call cancels the old timer, so the latest delay wins.
        CancelInvoke("Fade");
        Invoke("Fade", seconds);
        return this;
    }

    void Fade()
    {
        // Destroys the toast at once; nothing here animates it.
        Destroy(gameObject);
    }
}
