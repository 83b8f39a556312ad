/*
 * Fixed user profiles for local play: Me for the local player and four robots, listed in CUsers.
 * The random level, money and counts are drawn once, when the class is first used, and stay the
 * same for the rest of the run. Integer UnityEngine.Random.Range excludes its upper bound, so Me's
 * level is 4 to 7 and each robot's is 3 to 6.
 */
using Assets.Scripts.Communication.Proto;
using Facade;

public static class UserPool
{
    public static readonly User Me = new User
    {
        Username = "me",
        Nickname = "单机玩家",
        Level = UnityEngine.Random.Range(4, 8),
        Money = UnityEngine.Random.Range(2001, 20000),
        RoundCount = 0,
        WinCount = 0
    };

    /// <summary>
    /// Robots 0 and 3 draw from higher round and win ranges than robots 1 and 2.
    /// </summary>
    public static readonly User _user0 = new User
    {
        Username = "robot0",
        Nickname = "西楚掼王",
        Sex = SexType.MEN,
        Level = UnityEngine.Random.Range(3, 7),
        Money = UnityEngine.Random.Range(1001, 20000),
        RoundCount = UnityEngine.Random.Range(8000, 9999),
        WinCount = UnityEngine.Random.Range(4000, 4999)
    };

    public static readonly User _user1 = new User
    {
        Username = "robot1",
        Nickname = "灌蛋老板娘",
        Sex = SexType.LADY,
        Level = UnityEngine.Random.Range(3, 7),
        Money = UnityEngine.Random.Range(2001, 30000),
        RoundCount = UnityEngine.Random.Range(4000, 4999),
        WinCount = UnityEngine.Random.Range(2000, 2999)
    };

    public static readonly User _user2 = new User
    {
        Username = "robot2",
        Nickname = "掼蛋天王",
        Sex = SexType.MEN,
        Level = UnityEngine.Random.Range(3, 7),
        Money = UnityEngine.Random.Range(2001, 30000),
        RoundCount = UnityEngine.Random.Range(4000, 4999),
        WinCount = UnityEngine.Random.Range(2000, 2999)
    };

    public static readonly User _user3 = new User
    {
        Username = "robot3",
        Nickname = "灌蛋饼老板",
        Sex = SexType.MEN,
        Level = UnityEngine.Random.Range(3, 7),
        Money = UnityEngine.Random.Range(1001, 20000),
        RoundCount = UnityEngine.Random.Range(8000, 9999),
        WinCount = UnityEngine.Random.Range(4000, 4999)
    };

    /// <summary>
    /// Index i holds robot i.
    /// </summary>
    public static readonly User[] CUsers = {_user0, _user1, _user2, _user3};
}
