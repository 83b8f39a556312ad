// Stand-in for the phone's side of NormalPlugin: the push service's device token and the system toast.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Plugins
{
    public static class Phone
    {
        /// <summary>
        /// The push service registers the device: its token is a hash of the device id.
        /// </summary>
        public static string PushToken
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier))); }
        }

        public static void Toast(string text)
        {
            Debug.Log("Phone toast: " + text);
        }
    }
}
