// The host's part: builds the startup scene's root objects and hands them to the stand-in player.
using System;
using System.Linq;
using UnityEngine;

public static class Startup
{
    /// <summary>The startup scene's root objects, in the order their Awake needs them.</summary>
    static readonly string[] Roots =
    {
        "ClientInfoHolder", "CoroutineManager", "AudioManager", "MusicManager", "MainRoot",
        "RemotePicturesConfigManager", "LoadingMask", "GiftPanel", "MainController", "UniLog"
    };

    /// <summary>Builds the scene; configure gets ClientInfoHolder before the rest wakes.</summary>
    public static void CreateScene(Action<Assets.Scripts.ClientInfoHolder> configure = null)
    {
        foreach (string name in Roots)
        {
            var root = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(name));
            root.SetActive(true);
            if (configure != null && name == "ClientInfoHolder")
            {
                configure(root.GetComponent<Assets.Scripts.ClientInfoHolder>());
            }
        }
        // NGUI's UIRoot scales the layout to the screen: its height is 2 world units.
        MainRoot.UIParent.localScale = Vector3.one * (2f / MainRoot.StdCameraRange.y);
        // The TV box cursor moves in MainRoot's layout; it removes itself unless ClientInfoHolder uses it.
        ((GameObject)Resources.Load("FocusCursor")).InstantiateAndReset(MainRoot.UIParent);
        // The scene's presenter panel is MainController's object, shown in enterprise mode; the rolling text runs over the layout.
        MainController.Instance.PresenterControlPanel.GetComponent<Assets.Scripts.UI.Foreground.PresenterControlPanel>();
        ((GameObject)Resources.Load("RollingTextPanel")).InstantiateAndReset(MainRoot.UIParent);
    }

    /// <summary>
    /// "demo" runs the plug-in test screen alone. Otherwise each argument "Field=value" sets a field of
    /// ClientInfoHolder, e.g. UseTVBoxCursor=true.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Contains("demo"))
        {
            new GameObject("Demo").AddComponent<Demo>();
        }
        else
        {
            CreateScene(holder => Array.ForEach(args, arg => Player.Execute("set ClientInfoHolder." + arg.Replace('=', ' '))));
        }
        Player.Run(Console.In);
    }
}
