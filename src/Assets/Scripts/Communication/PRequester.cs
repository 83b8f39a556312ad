/*
 * Lazily creates one requester bound to PServerClient.Instance on first access; the private
 * constructor blocks any other instance.
 */
namespace Assets.Scripts.Communication
{
    /// <summary>
    /// 向P服务器（登录）发送请求
    /// </summary>
    public class PRequester : Requester
    {
        static PRequester _instance;

        public static PRequester Instance
        {
            get { return _instance ?? (_instance = new PRequester()); }
        }

        PRequester() : base(PServerClient.Instance)
        {
        }
    }
}
