/*
 * Static device helpers: opening a web page goes through Unity's Application.OpenURL, the push
 * token and toast go through Plugins.Phone, and the sound and exit queries return fixed values.
 */
using System;
using UnityEngine;
using SimpleJson;

namespace Com.Calvalin.Unity.Plugin
{
    public class NormalPlugin
    {
        private const string TAG = "NormalPlugin";//XLog的TAG

        /**
         * 转跳到应用商城评分
         * @param appId iTunnes中的唯一id
         */
        public static void StoreRating(string appId)
        {
            if (appId == null || appId.Equals(string.Empty))
            {
                return;
            }
        }

        /**
         * 截图分享
         * @param filePath 图片路径
         */
        public static void ScreenShot(string filePath)
        {
            if (filePath == null)
            {
                return;
            }
        }
        
        /**
         * 清除应用未读消息数量
         */
        public static void RemoveBadges()
        {
        }

        /**
         * 打开网页
         */
        public static void OpenWebPage(string url)
        {
            // Null or empty URLs are dropped before they reach OpenURL.
            if (url == null || url.Equals(string.Empty))
            {
                return;
            }

            Application.OpenURL(url);
        }

        public static string Token()
        {
            // Returns whatever Plugins.Phone currently holds, read fresh on each call.
            return Plugins.Phone.PushToken;
        }

        /**
         * 获取是否开启声音
         * @return
         */
        public static bool SoundEnable()
        {
            // Constant, so callers always see sound as enabled.
            return true;
        }

        /**
         * 更多游戏
         */
        public static void MoreGame()
        {
        }

        /**
         * 是否存在更多游戏按钮
         */
        public static bool Exit()
        {
            // Always false, whatever the platform state.
            return false;
        }

        /**
         * 弹出Toast
         * @param toast 文本
         */
        public static void ShowToast(string toast)
        {
            // The text is passed through without a null check.
            Plugins.Phone.Toast(toast);
        }
    }
}
