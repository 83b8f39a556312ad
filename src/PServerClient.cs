/*
 * Supplies the ServerClient base with the P server code and PResponder. Instance creates the
 * single client through Create on first use.
 */
using Assets.Scripts.Communication;

public class PServerClient : ServerClient
{
    static PServerClient _instance;

    public static PServerClient Instance { get { return _instance ? _instance : (_instance = Create<PServerClient>()); } }

    public PServerClient() : base("PServerClient")
    {
    }

    protected override NetworkManager.ServerEnum ServerCode { get { return NetworkManager.ServerEnum.P; } }

    protected override BaseResponder Responder { get { return PResponder.Instance; } }
}
