/*
 * Asks the player to confirm leaving the game; confirming may quit the application, and an ads
 * click triggers the confirm handler through a short delayed call.
 */
using Assets.Scripts;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;

public class ConfirmLogoutPanel : BaseTempSingletonPanel
{
    private static ConfirmLogoutPanel _instance;

    public static ConfirmLogoutPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 ConfirmLogoutPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/ConfirmLogoutPanel") as GameObject; }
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

    public void Confirm()
    {

        // Application.Quit runs only when the sale channel's IsYidongJidi check is false.
        if (ClientInfoHolder.Instance.SaleChannel.IsYidongJidi())
        {
        }
        else
        {
            Application.Quit();
        }
    }


    #region 广告
    public void OnAdsClick()
    {
        // Invoke calls OnConfirmClick by name after 0.02 seconds instead of at once, letting the
        // current click handler finish first; the string must match the method name exactly or
        // Unity finds nothing to call.
        Invoke("OnConfirmClick", 0.02f);
    }
    #endregion
}
