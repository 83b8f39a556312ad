/*
 * Shows the player's consecutive login days and claims the login reward when closed. Refresh must
 * be called after Load to fill the label. Both the claim button and the escape key send the reward
 * request and then close the panel.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

public class ContinueLoginPanel : BaseTempSingletonPanel
{
    private static ContinueLoginPanel _instance;
    public UILabel LblDays;
    private LoginRewardConfig _config;

    public static ContinueLoginPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 ContinueLoginPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/ContinueLoginPanel") as GameObject; }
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

    public void Refresh(LoginRewardConfig config)
    {
        _config = config;
        // The config must be non-null; its MyLoginDays is shown as plain digits.
        LblDays.text = _config.MyLoginDays.ToString();
    }

    public void OnClaimRewardClick()
    {
        // The request is sent before the panel unloads, and its argument is always 0.
        HRequester.Instance.Send(new RequestLoginReward(0));
        UnloadInterface();
    }

    public override bool OnEscapeClick()
    {
        // The escape key cannot dismiss the panel without claiming: it runs the same claim path
        // and returns true.
        OnClaimRewardClick();
        return true;
    }
}
