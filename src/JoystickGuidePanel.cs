/*
 * Shows a guide panel that closes on an Enter or Back key-up read from FocusCursor.NibiruKeyUp, or
 * on escape. Load focuses an open panel or shows it from its Resources prefab, and a second
 * instance replaces the first.
 */
using UnityEngine;
using Com.Calvalin.Unity.Plugin;

public class JoystickGuidePanel : BaseTempSingletonPanel
{
    #region singleton

    private static JoystickGuidePanel _instance;

    public static JoystickGuidePanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 JoystickGuidePanel instance now!");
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
            var prefab = Resources.Load("UI/Foreground/JoystickGuidePanel") as GameObject;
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

    private void Update()
    {
        // Update runs every frame while the panel is active; a key-up on either key is enough, and
        // both keys are read from the same FocusCursor table.
        if (FocusCursor.NibiruKeyUp[AndroidTVPadPlugin.TVEventType.Enter]
            || FocusCursor.NibiruKeyUp[AndroidTVPadPlugin.TVEventType.Back])
        {
            UnloadInterface();
        }
    }

    /// <summary>
    /// Escape closes the panel in the same way as the two keys, then returns true.
    /// </summary>
    public override bool OnEscapeClick()
    {
        UnloadInterface();
        return true;
    }
}
