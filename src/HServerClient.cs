/*
 * Supplies the ServerClient base with the H server code and HResponder. Instance creates the
 * single client through Create on first use.
 */
using Assets.Scripts.Communication;

public class HServerClient : ServerClient
{
    static HServerClient _instance;

    public static HServerClient Instance { get { return _instance ? _instance : (_instance = Create<HServerClient>()); } }

    public HServerClient() : base("HServerClient")
    {
    }

    protected override NetworkManager.ServerEnum ServerCode { get { return NetworkManager.ServerEnum.H; } }

    protected override BaseResponder Responder { get { return HResponder.Instance; } }
}
