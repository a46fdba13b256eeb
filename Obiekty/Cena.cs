namespace Obiekty
{
    /// <summary>
    /// Holds one sales price as a net and gross pair. Nothing here checks that the two amounts
    /// agree with each other.
    /// </summary>
    public class Cena
    {
        /// <summary>
        /// Cena sprzedaży netto.
        /// </summary>
        public decimal netto;

        /// <summary>
        /// Cena sprzedaży brutto.
        /// </summary>
        public decimal brutto;

        public Cena( decimal netto, decimal brutto )
        {
            this.netto = netto;
            this.brutto = brutto;
        }
        /// <summary>
        /// The parameterless constructor leaves both amounts at zero.
        /// </summary>
        public Cena() { }
    }
}
