/*
 * Describes one customer change in a synchronisation feed: the change number, the kind of change
 * stored as an int, the affected customer object and an error text.
 */
using System;

namespace Obiekty
{
    /// <summary>
    /// Informacja synchronizacyjna dla pojedynczego kontrahenta
    /// </summary>
    public class KontrahentSyncInfo
    {
        /// <summary>
        /// Only 0, 1 and 3 are named; a typZmiany of 2 has no member, so ToString prints it as the
        /// bare number.
        /// </summary>
        public enum RodzajZmianyEnum
        {
            nowyLubZmieniony = 0,
            usuniety = 1,
            koniecZmian = 3
        }

        private int typZmiany;
        private Kontrahent kontrahent;
        private int id;
        private int nrZmiany;
        private string blad;

        public string Blad { get => blad; set => blad = value; }
        public int Id { get => id; set => id = value; }
        public int NrZmiany { get => nrZmiany; set => nrZmiany = value; }
        public int TypZmiany { get => typZmiany; set => typZmiany = value; }
        public Kontrahent Kontrahent { get => kontrahent; set => kontrahent = value; }

        public KontrahentSyncInfo() { }

        /// <summary>
        /// Mind the argument order: id, change kind, customer, then change number.
        /// </summary>
        public KontrahentSyncInfo( int id, int rodzajZmiany, Kontrahent kh, int nrZmiany )
        {
            this.id = id;
            this.nrZmiany = nrZmiany;
            this.typZmiany = rodzajZmiany;
            this.kontrahent = kh;
        }

        public override String ToString()
        {
            // With a customer attached, the text also includes its id and Symbol. typZmiany is
            // cast to RodzajZmianyEnum, so 1 prints as "usuniety".
            if( kontrahent != null )
                return String.Format( "Kontrahent Id:{0}, Symbol:{1}, Typ zmiany:{2}, Nr zmiany:{3}", kontrahent.id, kontrahent.Symbol, (RodzajZmianyEnum)typZmiany, nrZmiany );
            else
                return String.Format( "Typ zmiany:{0}, Nr zmiany:{1}", (RodzajZmianyEnum)typZmiany, nrZmiany );
        }
    }
}
