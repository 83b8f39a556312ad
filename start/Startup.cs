// The host's part: builds the startup scene's root objects and hands them to the stand-in player.
using System;
using UnityEngine;

public static class Startup
{
    /// <summary>The startup scene's root objects, in the order their Awake needs them.</summary>
    static readonly string[] Roots =
    {
        "ClientInfoHolder", "CoroutineManager", "AudioManager", "MusicManager", "MainRoot",
        "RemotePicturesConfigManager", "LoadingMask", "GiftPanel", "MainController"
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
    }

    public static void Main(string[] args)
    {
        CreateScene();
        Player.Run(Console.In);
    }
}
