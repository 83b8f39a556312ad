// Stand-in for the WeChat SDK behind WechatShare: it takes a share and answers through the receiver's callbacks.
using System.IO;
using UnityEngine;

namespace Plugins
{
    public static class WeChat
    {
        public static void ShareWebpage(string url, string title)
        {
            Answer(3, !string.IsNullOrEmpty(url), url, title);
        }

        public static void SharePic(string path, string title)
        {
            Answer(2, File.Exists(path), path, title);
        }

        /// <summary>
        /// WeChat refuses a web page without an address and a picture that is not there. The answer goes to
        /// the "Receiver" object's ShareSuccess or ShareFail with the share type, as WeChat sends it back.
        /// </summary>
        static void Answer(int type, bool ok, string target, string title)
        {
            Debug.Log("WeChat: " + (ok ? "shared " : "refused ") + target + " \"" + title + "\"");
            GameObject.Find("Receiver").SendMessage(ok ? "ShareSuccess" : "ShareFail", type.ToString());
        }
    }
}
