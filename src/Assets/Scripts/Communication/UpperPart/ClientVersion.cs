/*
 * Outgoing version report with CmdType 1. It is filled in with the sale channel, the version from
 * Setting, platform 3, the network reachability and the device model.
 */
using Assets.Scripts.Communication.UpperPart;
using ProtoBuffer;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ClientVersion : Assets.Scripts.Communication.Proto.ClientVersion, ISendable, IUpperSentCmd
    {
        public ClientVersion(int version)
            : base(version)
        {
            Product = null;//为null说明是标准版本，掼蛋手机版和比赛
            SaleChannel = ClientInfoHolder.Instance.SaleChannel.ToString();
            Version = Setting.version;
            Platform = 3;
            // Casts Unity's NetworkReachability enum to its integer value.
            NetworkType = (int)Application.internetReachability;
            ModelString = SystemInfo.deviceModel;
        }

        public int CmdType
        {
            get { return 1; }
        }
    }
}
