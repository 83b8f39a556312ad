/*
 * Bridges WeChat sharing between the game and the native layer through a single MonoBehaviour on a
 * persistent GameObject named "Receiver". Outgoing share calls replace null arguments with
 * defaults and hand off to Plugins.WeChat, catching and logging any exception. Results come back
 * as string callbacks from the Java layer. Each callback parses the share type to an int and
 * passes it to every registered listener. Callers should get the object through Instance so that
 * the callbacks have a live object to reach.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Com.Calvalin.Unity.Plugin
{
    public class WechatShare : MonoBehaviour
    {
        /// <summary>
        /// These codes match the typeStr values the callbacks parse and pass to listeners.
        /// </summary>
        public const int SHARE_TYPE_TXT = 1;
        public const int SHARE_TYPE_PIC = 2;
        public const int SHARE_TYPE_WEB = 3;
        /// <summary>
        /// 分享场景
        /// </summary>
        public enum Scene
        {
            /// <summary>
            /// 分享到微信朋友
            /// </summary>
            WxSceneSession = 0,
            /// <summary>
            /// 分享到朋友圈
            /// </summary>
            WxSceneTimeline = 1
        }

        /// <summary>
        /// Implementations receive the share type already parsed to an int, one of the SHARE_TYPE_*
        /// codes.
        /// </summary>
        public interface WechatShareResultListener
        {
            /// <summary>
            /// 分享成功
            /// </summary>
            /// <param name="type">分享类型.</param>
            void ShareSuccess(int type);
            /// <summary>
            /// 分享取消
            /// </summary>
            /// <param name="type">分享类型.</param>
            void ShareCancel(int type);
            /// <summary>
            /// 分享失败
            /// </summary>
            /// <param name="type">分享类型.</param>
            void ShareFail(int type);
        }

        private const string TAG = "WechatShare";
        private const string RECEIVER = "Receiver";
        /// <summary>
        /// Unity's bool conversion treats a destroyed component as false, so Instance rebuilds the
        /// cache after it has been destroyed.
        /// </summary>
        private static WechatShare instance;
        /// <summary>
        /// Holds each listener at most once, because AddShareResultListener checks before adding.
        /// </summary>
        private List<WechatShareResultListener> listeners = new List<WechatShareResultListener>();

        /// <summary>
        /// The constructor is private, so the component only appears through AddComponent in
        /// Instance or by being attached to the scene.
        /// </summary>
        private WechatShare() { }

        public static WechatShare Instance
        {
            get
            {
                // Fast path. Later calls return the cached component without searching the scene.
                if (instance)
                {
                    return instance;
                }
                // The fixed name lets a "Receiver" object already in the scene be reused instead
                // of creating a second one.
                var obj = GameObject.Find(RECEIVER);
                if (!obj)
                {
                    obj = new GameObject(RECEIVER);
                }
                // A WechatShare already on the found object is reused, so there is never a second
                // component on it.
                var comp = obj.GetComponent<WechatShare>();
                if (comp)
                {
                    instance = comp;
                }
                else
                {
                    instance = obj.AddComponent<WechatShare>();
                }
                // Keeps the receiver, and so its callbacks and listener list, alive across scene
                // loads.
                DontDestroyOnLoad(obj);
                return instance;
            }
        }
        /// <summary>
        /// 回调接口，由java层回调.
        /// </summary>
        /// <param name="typeStr"> 1:文字分享，2：图片分享，3：链接分享</param>
        public void ShareSuccess(string typeStr)
        {
            XLog.Log(TAG, "分享成功," + typeStr);
            // int.Parse throws on text that is not numeric, and then no listener is notified. For
            // example, "2" reaches listeners as 2 (SHARE_TYPE_PIC).
            int type = int.Parse(typeStr);
            // A listener must not add or remove listeners from inside this callback, because
            // changing the list during foreach throws.
            foreach (var listener in listeners)
            {
                listener.ShareSuccess(type);
            }
        }
        /// <summary>
        /// 回调接口，由java层回调。
        /// </summary>
        /// <param name="typeStr"> 1:文字分享，2：图片分享，3：链接分享.</param>
        public void ShareCancel(string typeStr)
        {
            XLog.Log(TAG, "分享取消," + typeStr);
            int type = int.Parse(typeStr);
            foreach (var listener in listeners)
            {
                listener.ShareCancel(type);
            }
        }
        /// <summary>
        /// 回调接口，由java层回调。
        /// </summary>
        /// <param name="typeStr"> 1:文字分享，2：图片分享，3：链接分享.</param>
        public void ShareFail(string typeStr)
        {
            XLog.Log(TAG, "分享失败," + typeStr);
            int type = int.Parse(typeStr);
            foreach (var listener in listeners)
            {
                listener.ShareFail(type);
            }
        }
        /// <summary>
        /// 添加分享结果监听.
        /// </summary>
        /// <param name="listener">分享结果监听.</param>
        public void AddShareResultListener(WechatShareResultListener listener)
        {
            // A listener that is already registered is ignored, so it is never notified twice.
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }
        /// <summary>
        /// 删除分享结果监听.
        /// </summary>
        /// <param name="listener">分享结果监听.</param>
        public void RemoveShareResultListener(WechatShareResultListener listener)
        {
            // Removing a listener that was never added does nothing.
            if (listeners.Contains(listener))
            {
                listeners.Remove(listener);
            }
        }

        /// <summary>
        /// 注册Appid.
        /// </summary>
        /// <param name="appId">Application identifier.</param>
        public void RegisterApp(string appId)
        {
            // A null appId returns at once.
            if (appId == null)
                return;
            try
            {
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
        /// <summary>
        /// 分享图片.
        /// </summary>
        /// <param name="path">图片路径</param>
        /// <param name="title">标题</param>
        /// <param name="desc">描述</param>
        /// <param name="thumb">小图标名字</param>
        /// <param name="scene">分享对象.</param>
        public void SharePic(string path, string title, string desc, string thumb, Scene scene)
        {
            XLog.Log(TAG, "分享图片");
            int sceneInt = (int)scene;
            // Null text arguments become empty strings, and a null thumbnail falls back to
            // "thumb.png".
            if (path == null) path = string.Empty;
            if (title == null) title = string.Empty;
            if (desc == null) desc = string.Empty;
            if (thumb == null) thumb = "thumb.png";
            try
            {
                // Plugin exceptions are logged and not rethrown, so the caller does not learn of a
                // failure here. Results arrive only through the callbacks.
                Plugins.WeChat.SharePic(path, title);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
        /// <summary>
        /// 分享网页.
        /// </summary>
        /// <param name="url">链接.</param>
        /// <param name="title">标题.</param>
        /// <param name="desc">描述</param>
        /// <param name="thumb">缩略图.</param>
        /// <param name="scene">分享对象.</param>
        public void ShareWebpage(string url, string title, string desc, string thumb, Scene scene)
        {
            XLog.Log(TAG, "分享网页");
            int sceneInt = (int)scene;
            // Nulls are normalised the same way as in SharePic before the plugin call.
            if (url == null) url = string.Empty;
            if (title == null) title = string.Empty;
            if (desc == null) desc = string.Empty;
            if (thumb == null) thumb = "thumb.png";
            try
            {
                // As with SharePic, exceptions are logged and swallowed.
                Plugins.WeChat.ShareWebpage(url, title);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
    }
}
