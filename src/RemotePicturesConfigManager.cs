/*
 * A single scene instance downloads the picture URLs from CommonData's current configs into a Pics
 * folder under persistentDataPath. It later loads a saved picture as a Texture2D by its file name.
 * Files are keyed by the URL's file name: SyncAllRemotePics passes the URL list to
 * DownloadAllPics, and GetTexture2DByPicName reads from the same path that GetSavedPicPath builds.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 远端配置下载管理器 UI资源
/// <para>同步短名称对应的图片下载地址</para>
/// <para>下载保存在 Application.persistentDataPath 目录下</para>
/// </summary>
public class RemotePicturesConfigManager : MonoBehaviour
{
    
    #region 单例模式

    private static RemotePicturesConfigManager _instance;

    public static RemotePicturesConfigManager Instance
    {
        get { return _instance; }
        // Setting a second instance while one exists destroys the older instance's GameObject and
        // keeps the new one.
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 RemotePicturesConfigManager instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    #endregion //-单例模式
    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    

    #region 下载保存图片 & 加载远端配置

    public void DownloadAllPics(IEnumerable<string> urlList)
    {
        // The folder is created before the null check, so it exists even when there is nothing to
        // download.
        if (!Directory.Exists(ImageSavedFolder))
        {
            Directory.CreateDirectory(ImageSavedFolder);
        }
        if (urlList == null) return;

        foreach (var url in urlList)
        {
            var picName = Path.GetFileName(url);
            var savedPath = GetSavedPicPath(picName);
            // Files already on disk are skipped, so each file name is fetched at most once. URLs
            // that share a file name share one saved file.
            if (File.Exists(savedPath)) continue;

            DownloadMgr.Instance.DownloadFile(url, savedPath, result =>
            {
                // On any status other than 200, the file left at the path is deleted. A failed
                // download is therefore tried again on the next call instead of being skipped.
                if (result.StatusCode == 200) return;
                if (File.Exists(savedPath))
                {
                    File.Delete(savedPath);
                }
                Debug.LogWarning("Download Pic failed.StatusCode:" + result.StatusCode + ",Url:" + result.Url);
            });
        }
    }

    public void SyncAllRemotePics()
    {
        if (CommonData.CurrentConfigs != null && CommonData.CurrentConfigs.HasPicurls)
        {
            DownloadAllPics(CommonData.CurrentConfigs.Picurls.UrlList);
        }
    }

    /// <summary> 下载保存的图片 </summary>
    private static string ImageSavedFolder { get { return Path.Combine(Application.persistentDataPath,"Pics/"); } }

    public static string GetSavedPicPath(string picName)
    {
        // Null parts become empty strings, so a null name returns the folder path itself.
        var path = Path.Combine( ImageSavedFolder ?? string.Empty, picName ?? string.Empty);
        return path;
    }

    public static Texture2D GetTexture2DByPicName(string picName)
    {
        string path = GetSavedPicPath(picName);
        if(!File.Exists(path))
        {
            Debug.LogError("Pic not exist. path:" + path);
			return null;
        }
        var imgBytes = File.ReadAllBytes(path);
        // The 1×1 size is a placeholder: LoadImage replaces the texture's size and contents with
        // the decoded image. It returns false when the bytes cannot be decoded.
        var tex = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        bool ret = tex.LoadImage(imgBytes);
        if(ret) { return tex; }
        Debug.LogError("Can't load bytes to image. picName:" + picName);    
        return null;
    }

    #endregion//-下载保存图片

}
