/*
 * Account kinds: -1 when none is recorded, 0 to 2 built-in kinds, 101 to 104 the rest.
 */
namespace Data
{
    public enum UserType
    {
        NoRecord = -1,
        Account = 0,
        DeviceVisitor = 1,
        Robot = 2,
        Weibo = 101,
        QQ = 102,
        Renren = 103,
        Weixin = 104
    }
}
