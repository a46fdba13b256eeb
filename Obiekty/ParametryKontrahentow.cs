/*
 * Stores customer settings: whether symbols are automatic, deferred-payment options, and limits on
 * credited documents, credit value and lateness, each paired with an Akcja value. The class only
 * holds these values; no comparison against the limits happens here.
 */
namespace Obiekty
{
    public class ParametryKontrahentow
    {
        /// <summary>
        /// BRAK is the first member, value 0, so every Akcja field holds BRAK until it is set;
        /// OSTRZEZENIE and BLOKADA follow as 1 and 2.
        /// </summary>
        public enum Akcja
        {
            BRAK,
            OSTRZEZENIE,
            BLOKADA
        }

        /// <summary>
        /// All flags start false and all limits start at zero.
        /// </summary>
        private bool symbolAuto;
        private Akcja akcjaLiczbaKredytowanychDokumentow;
        private Akcja akcjaWartoscKredytowanegoDokumentu;
        private Akcja akcjaLacznaWartoscKredytowanychDokumentow;
        private Akcja akcjaLiczbaDniSpoznienia;
        private Akcja akcjaWartoscSpoznionychDokumentow;
        private int maksymalnaLiczbaKredytowanychDokumentow;
        private decimal maksymalnaWartoscKredytowanegoDokumentu;
        private decimal maksymalnaWartoscKredytu;
        private int maksymalnaLiczbaDniSpoznienia;
        private decimal maksymalnaWartoscSpoznionegoKredytu;
        private bool zezwalajNaPlatnosciOdroczone;
        private int domyslnyTerminPlatnosci;
        private decimal procentGotowka;

        public bool SymbolAuto { get => symbolAuto; set => symbolAuto = value; }
        /// <summary>
        /// Each Akcja property reads a backing field whose name differs from the property's; this
        /// one uses akcjaLiczbaKredytowanychDokumentow. Callers must use the property names exactly
        /// as spelled.
        /// </summary>
        public Akcja Akcja_PrzekroczenieMaksymalnejLiczbyKredytowanychDokuemntow { get => akcjaLiczbaKredytowanychDokumentow; set => akcjaLiczbaKredytowanychDokumentow = value; }
        public Akcja Akcja_PrzekroczenieMaksymalnejWarotsciKredytowanegoDokuemntu { get => akcjaWartoscKredytowanegoDokumentu; set => akcjaWartoscKredytowanegoDokumentu = value; }
        public Akcja Akcja_PrzekroczenieLacznejWarotsciKredytowanychDokuemntow { get => akcjaLacznaWartoscKredytowanychDokumentow; set => akcjaLacznaWartoscKredytowanychDokumentow = value; }
        public Akcja Akcja_PrzekroczenieMaksymalnejLiczbyDniSpoznienia { get => akcjaLiczbaDniSpoznienia; set => akcjaLiczbaDniSpoznienia = value; }
        public Akcja Akcja_PrzekroczenieMaksymalnejWartosciSpoznionychDokumentow { get => akcjaWartoscSpoznionychDokumentow; set => akcjaWartoscSpoznionychDokumentow = value; }
        public int MaksymalnaLiczbaKredytowanychDokumentow { get => maksymalnaLiczbaKredytowanychDokumentow; set => maksymalnaLiczbaKredytowanychDokumentow = value; }
        public decimal MaksymalnaWartoscKredytowanegoDokumentu { get => maksymalnaWartoscKredytowanegoDokumentu; set => maksymalnaWartoscKredytowanegoDokumentu = value; }
        public decimal MaksymalnaWartoscKredytu { get => maksymalnaWartoscKredytu; set => maksymalnaWartoscKredytu = value; }
        public int MaksymalnaLiczbaDniSpoznienia { get => maksymalnaLiczbaDniSpoznienia; set => maksymalnaLiczbaDniSpoznienia = value; }
        public decimal MaksymalnaWartoscSpoznionegoKredytu { get => maksymalnaWartoscSpoznionegoKredytu; set => maksymalnaWartoscSpoznionegoKredytu = value; }
        public bool ZezwalajNaPlatnosciOdroczone { get => zezwalajNaPlatnosciOdroczone; set => zezwalajNaPlatnosciOdroczone = value; }
        public int DomyslnyTerminPlatnosci { get => domyslnyTerminPlatnosci; set => domyslnyTerminPlatnosci = value; }
        public decimal ProcentGotowka { get => procentGotowka; set => procentGotowka = value; }

    }
}
