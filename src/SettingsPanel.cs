/*
 * Singleton panel whose two toggles mirror Setting.MusicOn and Setting.AudioOn. Initialize copies
 * the stored flags into the toggles, and each change writes its flag back and applies it at once.
 */
using UnityEngine;

/// <summary>
/// 设置：音乐、音效开关，存于PlayerPrefs。
/// </summary>
public class SettingsPanel : BaseTempSingletonPanel
{
    #region Singleton

    private static SettingsPanel _instance;

    public static SettingsPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 SettingsPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/SettingsPanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
            MainRoot.FocusPanel(Instance);
        else if (Prefab)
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

    public UIToggle TogMusic;
    public UIToggle TogSound;

    protected override void Initialize()
    {
        // Load calls Initialize on every open, so the toggles always reflect the current settings.
        TogMusic.value = Setting.MusicOn;
        TogSound.value = Setting.AudioOn;
    }

    public void OnMusicCheckChanged()
    {
        Setting.MusicOn = TogMusic.value;
        // Turning music on fades it up to full volume, while turning it off cuts it to 0 at once.
        if (TogMusic.value)
            MusicManager.Instance.TuneMusicSmoothly(1f);
        else
            MusicManager.Instance.TurnSound(0);
    }

    public void OnSoundCheckChanged()
    {
        Setting.AudioOn = TogSound.value;
        // Sound goes to both AudioManager and NGUI's own UI sound volume, as 1 or 0.
        AudioManager.Instance.TurnSound(TogSound.value ? 1 : 0);
        NGUITools.soundVolume = TogSound.value ? 1 : 0;
    }
}
