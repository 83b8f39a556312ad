// Stand-in for the game's servers: the chat's ready phrases, part of P's configuration.
using System.Collections.Generic;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;

    public partial class State
    {
        /// <summary>
        /// The phrases of the chat panel, sent with VersionResult.
        /// </summary>
        public readonly TextChatPresets TextChatPresets = new TextChatPresets
        {
            ChatMsgList = new List<string> { "快点吧，我等得花儿都谢了", "你的牌打得太好了", "不要走，决战到天亮", "合作愉快" }
        };
    }
}
