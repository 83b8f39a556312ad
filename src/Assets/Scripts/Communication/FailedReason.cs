/*
 * Turns a ResultType status code from the server protocol into a Chinese message for display. It
 * uses a single stateless static switch, so any code can call it at any time. Codes without a case
 * get a fixed masked string instead of an exception.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication
{
    public class FailedReason
    {
        /// <summary>
        /// Each case returns its text directly. Several codes share the same text: the H_, G_ and
        /// C_ invalid-token codes all give the same string, so the text alone cannot show which
        /// server refused the request.
        /// </summary>
        public static string GetReasonFromResult(ResultType type)
        {
            switch (type)
            {
                // OK has a message too, so a caller can display any result, success included,
                // without checking for it first.
                case ResultType.OK:
                    return "请求成功";
                case ResultType.DATA_FAILED:
                    return "数据库操作失败";
                case ResultType.INVALID_PARAM:
                    return "参数错误";
                case ResultType.COMMODITY_USER_NOT_IN_DB:
                    return "用户在数据库中不存在";
                case ResultType.COMMODITY_BUY_MONEY_LIMIT:
                    return "用户钱数不够";
                case ResultType.COMMODITY_NOT_FOUND:
                    return "商品不存在";
                case ResultType.COMMODITY_BAG_NOT_IN_DB:
                    return "数据库中没有用户的背包数据";
                case ResultType.COMMODITY_USER_NOT_HAVE:
                    return "用户没有指定的商品";
                case ResultType.COMMODITY_COUNT_NOT_ENOUGH:
                    return "用户商品数量不够";
                case ResultType.COMMODITY_VALIDITY_EXPIRED:
                    return "商品已经过期";
                case ResultType.COMMODITY_ALREADY_IN_USE:
                    return "商品已经在使用中";
                case ResultType.COMMODITY_ALREADY_NOT_USE:
                    return "商品已经不再使用中";
                case ResultType.COMMODITY_USE_NOT_NECESSARY:
                    return "玩家没有必要使用该商品";
                case ResultType.LESS_THAN_THRESH_HOLD:
                    return "不满足房间的底限条件";
                // Going by their message text, the P_ group covers server registration, account
                // registration and login results.
                case ResultType.P_HSERVER_ALREADY_REGISTERED:
                    return "大厅服务器在玩家服务器中已经注册过了";
                case ResultType.P_REGISTER_USERNAME_ILLEGAL:
                    return "注册时用户名不合法";
                case ResultType.P_REGISTER_NICKNAME_ILLEGAL:
                    return "注册时昵称名不合法";
                case ResultType.P_REGISTER_PASSWORD_ILLEGAL:
                    return "注册时密码输入不合法";
                case ResultType.P_REGISTER_USER_EXIST:
                    return "用户名已存在";
                case ResultType.P_LOGIN_PASSWORD_WRONG:
                    return "用户密码错误";
                case ResultType.P_LOGIN_USER_NOT_FOUND:
                    return "用户不存在";
                case ResultType.P_LOGIN_NO_HALL_SERVER:
                    return "没有可用的大厅服务器";

                // Going by their message text, these H_ codes report another server registering
                // twice with the hall server.
                case ResultType.H_GSERVER_ALREADY_REGISTERED:
                    return "游戏服务器已经在大厅服务器中注册过了";
                case ResultType.H_CSERVER_ALREADY_REGISTERED:
                    return "聊天服务器已经在大厅服务器中注册过了";

                // The H_ validation codes cover an unknown player and a bad token.
                case ResultType.H_VALIDATE_PLAYER_NOT_FOUND:
                    return "没有发现用户";
                case ResultType.H_VALIDATE_INVALID_TOKEN:
                    return "无效的Token值";

                case ResultType.H_NO_GIFT:
                    return "没有礼物可以领取";
                case ResultType.H_GIFT_HAVE_BEEN_RECEIVED:
                    return "今天已经领过礼物了";
                // 游戏服务器
                case ResultType.G_USER_NOT_FOUND:
                    return "没有发现用户";
                case ResultType.G_INVALID_TOKEN:
                    return "无效的Token值";
                case ResultType.G_ROOM_NOT_FOUND:
                    return "没有发现房间";
                case ResultType.G_CHOOSE_TABLE_NOT_FOUND:
                    return "选桌时未找到该桌子";
                case ResultType.G_TABLE_FULL:
                    return "向已有桌子添加玩家时，桌子已满";
                case ResultType.G_PLAYER_ALREADY_IN:
                    return "向已有桌子添加玩家时，玩家已在";
                case ResultType.G_INVALID_POKER:
                    return "出的牌不对";
                case ResultType.G_NOT_CHUPAI_RIGHT:
                    return "没有出牌权";
                case ResultType.G_FORCE_CHUPAI:
                    return "务器端强制客户端出牌";
                // 聊天服务器
                case ResultType.C_USER_NOT_FOUND:
                    return "没有权限";
                case ResultType.C_INVALID_TOKEN:
                    return "无效的Token值";
                case ResultType.C_NO_TO_USERS:
                    return "没有语音的接收者";
                case ResultType.C_SPEAKER_NOT_ENOUGH:
                    return "喇叭个数不够";
                // Case order has no effect in a switch, so this G_ code matches wherever it sits
                // among the cases.
                case ResultType.G_INVALID_JINGONG:
                    return "进贡不合法";
                // Any value with no case, such as an int cast to ResultType that names no member,
                // gets this placeholder. A new ResultType member needs its own case here, or it
                // will show the placeholder.
                default:
                    return "******";
            }
        }
    }
}
