/*
 * Carries one user-defined flag shown on document lists: its id, icon number, text, comment,
 * default marker and the kind of object it applies to. TypObiektu is a plain int, and the nested
 * enum names the codes for those object kinds.
 */
namespace Obiekty
{
    /// <summary>
    /// Flagi własne zdefiniowane w Gapi
    /// Informacje wyświetlane na liście faktur
    /// </summary>
    public class FlagaWlasna
    {
        /// <summary>
        /// Flagi definiowalne dla dokumentów
        /// </summary>
        public enum TypObiektuEnum
        {
            /// <summary>
            /// The codes are fixed and not consecutive, so casting any other int gives an unnamed
            /// enum value.
            /// </summary>
            FS = 4,
            PA = 6,
            ZK = 8,
            WZ = 12,
            PZ = 13,
            TW = 19
        }
        private int typObiektu;
        private int id;
        private int ikona;
        private string tekst;
        private bool domyslna;
        private string komentarz;

        public int TypObiektu { get => typObiektu; set => typObiektu = value; }
        public int Id { get => id; set => id = value; }
        public int Ikona { get => ikona; set => ikona = value; }
        public string Tekst { get => tekst; set => tekst = value; }
        public bool Domyslna { get => domyslna; set => domyslna = value; }
        public string Komentarz { get => komentarz; set => komentarz = value; }
    }
}
