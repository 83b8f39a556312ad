// Stand-in for the game's P server: the version check, registration and logins.
namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class PHandlers
    {
        public static void Register(Listener p)
        {
            p.On<Up.ClientVersion, ClientVersion>((conn, msg) => conn.Send(Cmd.GetVersionResult,
                NoticeHandlers.Fill(conn.State, new VersionResult((int)ResultType.OK) { TextChatPresets = conn.State.TextChatPresets })));
            p.On<Up.VisitorLogin, VisitorLogin>(OnVisitorLogin);
            p.On<Up.PLogin, PLogin>(OnPLogin);
            p.On<Up.PRegister, PRegister>((conn, msg) =>
                conn.Send(Cmd.PRegisterResult, new PRegisterResult((int)Register(conn, msg.Username, msg.Password, msg.Sex, msg.Nickname, Cmd.PToast))));
        }

        static void OnVisitorLogin(Connection conn, VisitorLogin msg)
        {
            Account account = conn.State.Visitor(msg.DeviceId, msg.Nickname);
            conn.Send(Cmd.VisitorLoginResult, new VisitorLoginResult((int)ResultType.OK)
            {
                Username = account.Username,
                Token = conn.State.NewToken(account),
                HallServerAddr = conn.Listener.Server.HallAddress
            });
        }

        static void OnPLogin(Connection conn, PLogin msg)
        {
            Account account;
            ResultType result = !conn.State.Accounts.TryGetValue(msg.Username, out account) ? ResultType.P_LOGIN_USER_NOT_FOUND
                : account.Password == null || account.Password != msg.Password ? ResultType.P_LOGIN_PASSWORD_WRONG : ResultType.OK;
            if (result != ResultType.OK)
            {
                // PLoginResult shows nothing on a failure, so the reason goes out as a toast too.
                conn.Send(Cmd.PToast, new Toast { Type = ToastType.ErrorToast, Content = FailedReason.GetReasonFromResult(result) });
                conn.Send(Cmd.PLoginResult, new PLoginResult((int)result));
                return;
            }
            conn.Send(Cmd.PLoginResult, new PLoginResult((int)ResultType.OK)
            {
                Username = account.Username,
                Token = conn.State.NewToken(account),
                HallServerAddr = conn.Listener.Server.HallAddress
            });
        }

        /// <summary>
        /// P's PRegister and H's HRegister. The result classes show nothing on a failure, so a taken
        /// name also gets an error toast (toastCmd: PToast or SToast).
        /// </summary>
        public static ResultType Register(Connection conn, string username, string password, int sex, string nickname, int toastCmd)
        {
            if (conn.State.Register(username, password, sex, nickname) != null)
            {
                return ResultType.OK;
            }
            conn.Send(toastCmd, new Toast { Type = ToastType.ErrorToast, Content = FailedReason.GetReasonFromResult(ResultType.P_REGISTER_USER_EXIST) });
            return ResultType.P_REGISTER_USER_EXIST;
        }
    }
}
