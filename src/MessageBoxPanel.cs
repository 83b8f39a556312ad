/*
 * Single-instance message box that shows one text. It closes on Escape and falls back to an error
 * toast in TV-box cursor mode.
 */
using Assets.Scripts;
using UnityEngine;

public class MessageBoxPanel : BaseTempSingletonPanel
{
    public UILabel LblText;

    #region Singleton

    private static MessageBoxPanel _instance;

    public static MessageBoxPanel Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 MessageBoxPanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    private void Awake()
    {
        Instance = this;
    }
    protected override void OnDestroy()
    {
        Instance = null;
        base.OnDestroy();
    }

    static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/MessageBoxPanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else
        {
            if (!Prefab)
            {
                return;
            }
            MainRoot.ShowPanel(Prefab);
        }
        if (Instance)
        {
            Instance.Initialize();
        }
    }

    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }
    #endregion

	public static void Load(string text)
	{
		// In TV-box cursor mode the text appears as an error toast and no panel is loaded.
		if (ClientInfoHolder.Instance.UseTVBoxCursor)
		{
			Toast.CreateErrorToast(text);
		}
		else
		{
			Load();
			// A null text is shown as an empty label.
			Instance.LblText.text = text ?? string.Empty;
		}
	}

	/// <summary>
	/// Escape closes the box and returns true.
	/// </summary>
	public override bool OnEscapeClick()
	{
		UnloadInterface();
		return true;
	}
}
