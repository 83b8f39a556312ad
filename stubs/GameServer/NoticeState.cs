// Stand-in for the game's servers: the notices of P's configuration (billboard, hint items, launch ad, pictures, share texts) and the push tokens.
using System.Collections.Generic;
using System.Net;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;

    public partial class State
    {
        /// <summary>
        /// The billboard that the operator posted, or null for none.
        /// </summary>
        public string BillboardText;

        /// <summary>
        /// The hint items, one of each action, and the launch screen's ad (Pos 1); their ContentPic pictures are
        /// the hint pictures of VersionResult, their OuterPic pictures remote pictures.
        /// </summary>
        public readonly List<HintItem> HintItems;

        public State()
        {
            HintItems = new List<HintItem>
            {
                new HintItem((int)HintPosType.MIDDLE_LEFT, (int)HintItemAction.Web) { ContentPic = "hint_web.png", Size = 0, Url = "https://guandan.example/news" },
                new HintItem(3, (int)HintItemAction.WxInvite) { ContentPic = "hint_invite.png", Size = 1 },
                new HintItem(3, (int)HintItemAction.Prepayment) { ContentPic = "hint_recharge.png", Size = 0, Prepayment = Prepayments[0] },
                new HintItem(3, (int)HintItemAction.Commodity) { ContentPic = "hint_commodity.png", Size = 0, Commodity = Commodities[2] },
                new HintItem(3, (int)HintItemAction.Shop) { ContentPic = "hint_shop.png", Size = 0 },
                new HintItem(1, (int)HintItemAction.Web) { OuterPic = "launch_ad.png", Url = "http://guandan.example/launch" }
            };
        }

        /// <summary>
        /// The table background, one of the remote pictures.
        /// </summary>
        public string BgPic = "table_bg.png";

        /// <summary>
        /// The pictures served over HTTP, by file name, with their width and height. A name listed in
        /// VersionResult but missing here is answered 404.
        /// </summary>
        public readonly Dictionary<string, int[]> Pictures = new Dictionary<string, int[]>
        {
            { "hint_web.png", new[] { 600, 400 } },
            { "hint_invite.png", new[] { 800, 480 } },
            { "hint_recharge.png", new[] { 600, 400 } },
            { "hint_commodity.png", new[] { 600, 400 } },
            { "hint_shop.png", new[] { 600, 400 } },
            { "launch_ad.png", new[] { 960, 540 } },
            { "table_bg.png", new[] { 1280, 720 } }
        };

        public string WxUrl = "https://guandan.example/invite";
        public string WxInviteTitle = "来爱掼蛋一起打牌";
        public string WxInviteDescription = "四人组队，两副牌，好友对战";
        public string WxShareTitle = "我在爱掼蛋打牌";
        public string WxShareDescription = "掼蛋，一起来玩";

        /// <summary>
        /// The HTTP server of the pictures, and its address ("http://127.0.0.1:port/").
        /// </summary>
        public HttpListener PictureServer;
        public string PicturesUrl;

        /// <summary>
        /// The push token each user's client bound, by username.
        /// </summary>
        public readonly Dictionary<string, string> PushTokens = new Dictionary<string, string>();
    }
}
