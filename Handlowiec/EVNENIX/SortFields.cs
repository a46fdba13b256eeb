namespace EVNENIX
{
    /// <summary>
    /// Values of Settings.KontrahentFind_poleSortowane, the field customer lists are sorted by;
    /// the same 0 and 1 as TowarFind_poleSortowane uses for products.
    /// </summary>
    public static class SortFields
    {
        public const int Symbol = 0;
        public const int Nazwa = 1;
    }
}
