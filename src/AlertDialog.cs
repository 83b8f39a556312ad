/*
 * Shows one shared alert panel. Load either brings the live instance to the front or shows the
 * prefab, then overwrites its text, button callbacks and close-button visibility. The panel
 * registers itself in Instance when it wakes and clears that on destroy only if it is still the
 * registered panel. A button click unloads the panel, then runs the stored callback.
 */
using UnityEngine;

/// <summary>
/// 提示对话框：内容、一到两个按钮，可带关闭按钮。
/// </summary>
public class AlertDialog : BaseTempSingletonPanel
{
    public delegate void OnButtonClickMethod();

    public UILabel LblContent;
    public UILabel LblButton1;
    public UILabel LblButton2;
    public GameObject Button2;
    public GameObject BtnClose;

    OnButtonClickMethod _onButton1Click;
    OnButtonClickMethod _onButton2Click;

    public static AlertDialog Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.OnDestroy();
    }

    static GameObject Prefab { get { return Resources.Load("UI/Foreground/AlertDialog") as GameObject; } }

    public static void Load(string content, string button1 = "确定", OnButtonClickMethod onButton1Click = null,
        string button2 = null, OnButtonClickMethod onButton2Click = null, bool showClose = false)
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else
        {
            MainRoot.ShowPanel(Prefab);
        }
        // The code reads Instance straight after ShowPanel with no null check, so the shown panel
        // must already have woken and registered itself by this point.
        Instance.LblContent.text = content;
        Instance.LblButton1.text = button1;
        Instance._onButton1Click = onButton1Click;
        // The second button shows only when button2 is non-null.
        Instance.Button2.SetActive(button2 != null);
        Instance.LblButton2.text = button2;
        Instance._onButton2Click = onButton2Click;
        Instance.BtnClose.SetActive(showClose);
    }

    /// <summary>
    /// One-button overload, so showClose can be set without passing the second button's two nulls.
    /// </summary>
    public static void Load(string content, string button, OnButtonClickMethod onButtonClick, bool showClose)
    {
        Load(content, button, onButtonClick, null, null, showClose);
    }

    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }

    public void OnButton1Click()
    {
        OnButtonClick(_onButton1Click);
    }

    public void OnButton2Click()
    {
        OnButtonClick(_onButton2Click);
    }

    void OnButtonClick(OnButtonClickMethod method)
    {
        // The panel closes before the callback runs; a null callback just closes it.
        Unload();
        if (method != null)
        {
            method();
        }
    }
}
