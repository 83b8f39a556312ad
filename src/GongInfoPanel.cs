/*
 * Shows a singleton panel of text to which lines are added one at a time through AddOneRow; Load
 * focuses an open panel or shows it from its Resources prefab.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;

public class GongInfoPanel : BaseTempSingletonPanel
{
    #region singleton

    private static GongInfoPanel _instance;

    public static GongInfoPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 GongInfoPanel instance now!");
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

    private static GameObject Prefab
    {
        get
        {
            var prefab = Resources.Load("UI/Foreground/GongInfoPanel") as GameObject;
            return prefab;
        }
    }

    public static void Load()
    {
        if (Instance)
            MainRoot.FocusPanel(Instance);
        else if(Prefab)
            MainRoot.ShowPanel(Prefab);

        if (Instance)
            Instance.Initialize();
    }

    public static void UnloadInterface()
    {
        if (Instance)
            Instance.Unload();
    }
    #endregion

    public UILabel LblContent;

    /// <summary>
    /// Each call puts a newline before its text, so the first row added sits below whatever the
    /// label already holds, and an empty label gets a leading blank line.
    /// </summary>
    public void AddOneRow(string text)
    {
        LblContent.text += "\n" + text;
    }


}
