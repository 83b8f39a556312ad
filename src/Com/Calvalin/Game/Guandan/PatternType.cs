using System.Linq;

namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// A pattern type by the code of Guandan.PatternType: 1 to 10, BUCHU -1, NULL 0. There is one
    /// instance per code, so == compares codes.
    /// </summary>
    public class PatternType
    {
        static readonly PatternType[] all = Enumerable.Range(-1, 12).Select(code => new PatternType(code)).ToArray();
        public static readonly PatternType BUCHU = Of(-1);
        public static readonly PatternType NULL = Of(0);

        PatternType(int code)
        {
            Code = code;
        }

        public int Code { get; private set; }

        internal static PatternType Of(int code)
        {
            return all[code + 1];
        }
    }
}
