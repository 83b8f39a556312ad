/*
 * Base for responders: each subclass turns a received Packet into a command, and Execute runs that
 * command.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication
{
    /// <summary>
    /// 响应者抽象类：把收到的包转成命令并执行
    /// </summary>
    public abstract class BaseResponder
    {
        public abstract void Response(Packet packet);

        public void Execute(IUpperReceivedCmd cmd)
        {
            cmd.Execute();
        }
    }
}
