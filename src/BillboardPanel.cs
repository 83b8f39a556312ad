/*
 * Shows the billboard text from the current configs in a singleton panel and logs an analytics
 * event when it is confirmed.
 */
using Assets.Scripts.Communication;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;

public class BillboardPanel : BaseTempSingletonPanel
{
    private static BillboardPanel _instance;
    public UILabel LblContent;

    public static BillboardPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 BillboardPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/BillboardPanel") as GameObject; }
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
            // Initialize is overridden in this panel, so each Load, including a refocus, re-reads
            // the billboard content.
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

    protected override void Initialize()
    {
        // The text is wrapped in an NGUI colour tag; if CurrentConfigs or Billboard is null, the
        // null-conditional gives null and string.Format inserts an empty string, so the label
        // shows nothing instead of throwing.
        LblContent.text = string.Format("[915326]{0}[-]", CommonData.CurrentConfigs?.Billboard?.Content);
    }

    public override void OnConfirmClick()
    {
        base.OnConfirmClick();
        CalvalinAnalysis.Instance.OnEvent("billboard_close");
    }
}
