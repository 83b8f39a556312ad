/*
 * Lazily creates one requester bound to HServerClient.Instance on first access; the private
 * constructor blocks any other instance.
 */
namespace Assets.Scripts.Communication
{
    /// <summary>
    /// 向H服务器（大厅、游戏）发送请求
    /// </summary>
    public class HRequester : Requester
    {
        static HRequester _instance;

        public static HRequester Instance
        {
            get { return _instance ?? (_instance = new HRequester()); }
        }

        HRequester() : base(HServerClient.Instance)
        {
        }
    }
}
