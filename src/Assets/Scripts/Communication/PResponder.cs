/*
 * Dispatches packets the same way HResponder does, for a small set of types: version,
 * registration, login, visitor-login and toast replies. Each becomes a command that is parsed,
 * logged by LogLevel and passed to Execute. Failures are logged and swallowed. No host-detect case
 * exists here, so every other type reaches the error log.
 */
using System;
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.Communication {
    using Assets.Scripts.Communication.UpperPart;

    public class PResponder : BaseResponder {

        /// <summary>
        /// A static field separate from HResponder's, so the two singletons are independent
        /// objects.
        /// </summary>
        static PResponder _instance;

        protected PResponder() { }

        public static PResponder Instance {
            get { return _instance ?? (_instance = new PResponder()); }
        }

        public override void Response(Packet packet) {
            IUpperReceivedCmd upperReceivedCmd = null;

            switch (packet.Type) {
                case Cmd.GetVersionResult:
                    upperReceivedCmd = new VersionResult();
                    break;
                case Cmd.PRegisterResult:
                    upperReceivedCmd = new PRegisterResult();
                    break;
                case Cmd.PLoginResult:
                    upperReceivedCmd = new PLoginResult();
                    break;
                case Cmd.VisitorLoginResult:
                    upperReceivedCmd = new VisitorLoginResult();
                    break;
                case Cmd.PToast:
                    // Toasts reuse SToast, as in HResponder.
                    upperReceivedCmd = new SToast();
                    break;
                default:
                    // Unlisted types are logged and dropped, and nothing is executed for them.
                    Debug.LogError("未处理的Cmd:" + packet.Type);
                    break;
            }

            if (upperReceivedCmd != null) {
                try {
                    if (packet.Content != null) {
                        upperReceivedCmd.ParseFrom(packet.Content);
                    }
                    if (upperReceivedCmd.LogLevel == 1) {
                        Debug.Log(upperReceivedCmd.GetType().Name);
                    } else if (upperReceivedCmd.LogLevel == 2) {
                        Debug.Log(string.Format("{0}:{1}", upperReceivedCmd.GetType().Name, upperReceivedCmd));
                    }
                    Execute(upperReceivedCmd);
                } catch (Exception e) {
                    Debug.LogException(e);
                }
            }

        }

    }
}
