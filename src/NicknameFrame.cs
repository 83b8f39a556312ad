/// <summary>
/// 昵称显示：VIP用户的昵称着金色。
/// </summary>
public static class NicknameFrame
{
    public static string GetVipNicknameString(int vip, string nickname)
    {
        // Only a VIP level above 0 wraps the nickname in the colour markup.
        return vip > 0 ? "[FFD700]" + nickname + "[-]" : nickname;
    }
}
