namespace GameUpdates
{
    /// <summary>
    /// Gameplay constants. CARD_BACK names the card-back sprite, as the card views do.
    /// </summary>
    public static class Constant
    {
        public const string CARD_BACK = "B";
    }
}
