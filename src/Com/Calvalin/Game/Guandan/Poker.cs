namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// A card by the id of the global Poker: 1 to 54 for the first deck, 55 to 108 for the second.
    /// </summary>
    public struct Poker
    {
        public Poker(int number)
        {
            Number = number;
        }

        public int Number { get; private set; }

        internal global::Poker Card
        {
            get { return new global::Poker(Number); }
        }

        public override string ToString()
        {
            return Card.ToString();
        }
    }
}
