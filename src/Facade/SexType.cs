/*
 * Named constants for the two values that User.Sex takes.
 */
namespace Facade
{
    /// <summary>
    /// 性别（User.Sex的值）：男1，女0
    /// </summary>
    public static class SexType
    {
        public const int LADY = 0;
        public const int MEN = 1;
    }
}
