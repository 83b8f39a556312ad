namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// A level rank with the numbers of the global PokerNumType. It converts both ways to that enum
    /// and to the message one, and steps up by whole ranks.
    /// </summary>
    public struct PokerNumType
    {
        public static readonly PokerNumType p2 = global::PokerNumType.P2;
        public static readonly PokerNumType pA = global::PokerNumType.PA;

        readonly int value;

        PokerNumType(int value)
        {
            this.value = value;
        }

        public static implicit operator global::PokerNumType(PokerNumType num) { return (global::PokerNumType)num.value; }
        public static implicit operator PokerNumType(global::PokerNumType num) { return new PokerNumType((int)num); }
        public static implicit operator Assets.Scripts.Communication.Proto.PokerNumType(PokerNumType num) { return (Assets.Scripts.Communication.Proto.PokerNumType)num.value; }
        public static implicit operator PokerNumType(Assets.Scripts.Communication.Proto.PokerNumType num) { return new PokerNumType((int)num); }
        public static PokerNumType operator +(PokerNumType num, int step) { return new PokerNumType(num.value + step); }
        public static bool operator <(PokerNumType l, PokerNumType r) { return l.value < r.value; }
        public static bool operator >(PokerNumType l, PokerNumType r) { return l.value > r.value; }
        public static bool operator ==(PokerNumType l, PokerNumType r) { return l.value == r.value; }
        public static bool operator !=(PokerNumType l, PokerNumType r) { return l.value != r.value; }
    }
}
