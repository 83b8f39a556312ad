namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// How the left play stands to the right one. Mismatch: different types and neither a bomb.
    /// </summary>
    public enum PatternCompareResult
    {
        Less,
        Equal,
        Greater,
        Mismatch,
        LeftBigger = Greater
    }
}
