/*
 * Single-instance panel that shows download progress as the width of a sprite. Each Load resets
 * the bar to empty, and the panel stays open on Escape.
 */
using System;
using UnityEngine;

public class PicDownloadPanel : BaseTempSingletonPanel
{
    public UISprite SprProgress;

    #region Singleton

    private static PicDownloadPanel _instance;

    public static PicDownloadPanel Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 PicDownloadPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/PicDownloadPanel") as GameObject; }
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
    
    public float Progress
    {
        // Maps progress to a width of up to 393 units, with truncation: 0.5 gives 196 and 1 gives
        // 393. Values outside 0 to 1 are not clamped.
        set { SprProgress.width = (int) (value * 393); }
    }

    protected override void Initialize()
    {
        // Runs on every Load with no run-once guard, so each Load empties the bar.
        Progress = 0;
    }

    public override bool OnEscapeClick()
    {
        // Returns true without unloading, so Escape leaves the panel open.
        return true;
    }
}
