/*
 * Applies the in-game background texture, taken from a remote picture named in the current config
 * or else from a bundled texture. Each panel registers itself as the shared instance in Awake and
 * clears it in OnDestroy, and static Refresh reapplies the texture through that instance.
 */
using UnityEngine;

public class IngameBgPanel : MonoBehaviour 
{
    private static IngameBgPanel _instance;
    public static IngameBgPanel Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            // A second panel still replaces the first and only logs an error; assigning null never
            // logs.
            if(_instance && value)
            {
                Debug.LogError("more than 1 IngameBgPanel instance now!");
            }
            _instance = value;
        }
    }
    public UITexture IngameBgTexture;

    private void Awake()
    {
        Instance = this;
    }
    
    private void OnDestroy()
    {
        // Clear only if the slot still holds this panel, so a newer panel stays registered.
        if(_instance == this)
        {
            _instance = null;
        }
    }
    
    // Use this for initialization
    void Start () 
    {
        RefreshCoroutine();
    }

    /// <summary>
    /// Static, so when the config names no picture, the texture from an earlier refresh is kept.
    /// </summary>
    private static Texture2D _tex;

    private void RefreshCoroutine()
    {
        string path = null;
        if(CommonData.CurrentConfigs != null 
            && CommonData.CurrentConfigs.InGameConfig != null
            && CommonData.CurrentConfigs.InGameConfig.HasBgPic)
        {
            path = CommonData.CurrentConfigs.InGameConfig.BgPic;
            _tex = RemotePicturesConfigManager.GetTexture2DByPicName(path);
        }

        if (_tex == null)
        {
            var defaultTex = Resources.Load("Textures/Hall-Bg", typeof(Texture2D)) as Texture2D;
            if (defaultTex)
            {
                _tex = defaultTex;
            }
        }
        
        if (_tex != null)
        {
            // Create a material only when the widget has none.
            if (IngameBgTexture.material == null)
            {
                IngameBgTexture.material = new Material(Shader.Find("Unlit/Texture"));
            }
            IngameBgTexture.material.mainTexture = _tex;
        }
        else
        {
            Debug.LogError("找不到可用的背景Texture2D了.pic:" + path);
        }
    }

    public static void Refresh()
    {
        // Does nothing when no panel is registered.
        if(Instance)
        {
            Instance.RefreshCoroutine();
        }
    }
}
