/*
 * Holds per-build client settings, set in the inspector, and exposes the most recently woken
 * holder through Instance. The static IsEnterprise and IsAppStore read that instance.
 */
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// 客户端信息：渠道、版本、服务器地址等设置。
    /// </summary>
    public class ClientInfoHolder : MonoBehaviour
    {
        public static ClientInfoHolder Instance { get; private set; }

        public SaleChannelEnum SaleChannel = SaleChannelEnum.iguandan_com;
        public int ClientVersion = 1;
        public string SoftwareVersion = "1.0.0";
        /// <summary>
        /// P服务器地址，默认本机
        /// </summary>
        public string IP = "127.0.0.1";
        public bool Test;
        public bool Enterprise;
        public bool UseTVBoxCursor;
        public bool ShowJoystickGuide;

        /// <summary>
        /// Throws if read before any holder's Awake has run, because Instance is still null.
        /// </summary>
        public static bool IsEnterprise { get { return Instance.Enterprise; } }

        public static bool IsAppStore { get { return Instance.SaleChannel == SaleChannelEnum.AppStore; } }

        void Awake()
        {
            Instance = this;
        }
    }
}
