/*
 * Writes each side's level into its label and dims the side not being played to half alpha.
 */
using UnityEngine;

/// <summary>
/// 打几：显示双方的级牌，当前打的一方高亮。
/// </summary>
public class HostSign : MonoBehaviour
{
    public UILabel LblOurHost;
    public UILabel LblTheirHost;

    public void Refresh()
    {
        LblOurHost.text = "我方打" + HostName(CommonData.OurHostNum);
        LblTheirHost.text = "对方打" + HostName(CommonData.TheirHostNum);
        LblOurHost.alpha = CommonData.IsOurHost ? 1 : 0.5f;
        LblTheirHost.alpha = CommonData.IsOurHost ? 0.5f : 1;
    }

    static string HostName(Assets.Scripts.Communication.Proto.PokerNumType num)
    {
        int n = (int)num;
        // Ranks up to 10 print as digits, and 11 to 14 print as one letter; for example, 12 gives
        // index 1, which is "Q".
        return n <= 10 ? n.ToString() : "JQKA".Substring(n - 11, 1);
    }
}
