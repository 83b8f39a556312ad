/*
 * Shows a help panel whose contents are pruned at Initialize by sale channel and platform, and
 * which can open an update dialog. Both Initialize and the update handler log an analytics event.
 */
using UnityEngine;
using Assets.Scripts;
using Com.Calvalin;

public class HelpPanel : BaseTempSingletonPanel
{
    #region singleton

    private static HelpPanel _instance;

    public static HelpPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 HelpPanel instance now!");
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
            var prefab = Resources.Load("UI/Foreground/HelpPanel") as GameObject;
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

    public GameObject GrpForYidong;
    public GameObject GrpNotForYidong;

    public GameObject BtnUpdateNewVersion;


    protected override void Initialize()
    {
        // Exactly one of the two groups is destroyed: GrpNotForYidong when IsYidongJidi is true,
        // GrpForYidong otherwise.
        Destroy(ClientInfoHolder.Instance.SaleChannel.IsYidongJidi() ? GrpNotForYidong : GrpForYidong);

        // The update button survives on the Windows player or editor, and on any platform once
        // CommonData.UpdateDownloadUrl is set.
        if (Application.platform != RuntimePlatform.WindowsPlayer
            && Application.platform != RuntimePlatform.WindowsEditor
            && string.IsNullOrEmpty(CommonData.UpdateDownloadUrl))
        {
            Destroy(BtnUpdateNewVersion);
        }
        GuandanAnalysis.OnEvent(ActionType.HelpOpen, null);
    }

    public void OnUpdateNewVersionBtnClick()
    {
        if (string.IsNullOrEmpty(CommonData.UpdateDownloadUrl))
        {
            Toast.CreateToast("尚无更新");
        }
        else
        {
            // When a URL is present, the dialog shows CommonData.UpdateText and the panel closes
            // right after opening it; the check-update event is logged on both branches.
            AlertDialog.Load(CommonData.UpdateText, "现在更新", () =>
            {
            }, "下次吧", null, false);
            UnloadInterface();
        }
        GuandanAnalysis.OnEvent(ActionType.HelpCheckUpdate, null);
    }
}
