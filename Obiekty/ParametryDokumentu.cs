namespace Obiekty
{
    /// <summary>
    /// Zestaw ustawień dokumenu w Gapi.
    /// </summary>
    public class ParametryDokumentu
    {
        /// <summary>
        /// Typ and Podtyp together identify the document kind. They use the same coding as
        /// Dokument.TypDokumentu and Dokument.PodtypDokumentu.
        /// </summary>
        private int typ;
        private int podtyp;
        /// <summary>
        /// A null category or price level means the value was not chosen. Callers must handle that
        /// case before converting to the int fields on Dokument.
        /// </summary>
        private int? kategoriaId;
        private string tytul;
        private string podtytul;
        private string miejsceWystawienia;
        private int? poziomCenyId;
        private bool liczonyOdCenNetto;
        /// <summary>
        /// How WartoscProgu is read depends on Prog. It is a percentage for one kind of threshold
        /// and an amount for the other.
        /// </summary>
        private KontrolaWartosciEnum kontrolaWartosci;
        private RodzajProguEnum prog;
        private decimal wartoscProgu;
        private int definiowalnyId;

        /// <summary>
        /// Typ dokumentu
        /// </summary>
        public int Typ { get => typ; set => typ = value; }
        /// <summary>
        /// Podtyp dokumentu
        /// </summary>
        public int Podtyp { get => podtyp; set => podtyp = value; }
        /// <summary>
        /// Identyfikator kategorii z listy kategorii 'Faktury' lub 'Zamówienia'. Wpływa na numerację.
        /// </summary>
        public int? KategoriaId { get => kategoriaId; set => kategoriaId = value; }
        /// <summary>
        /// Tytuł dokumentu.
        /// </summary>
        public string Tytul { get => tytul; set => tytul = value; }
        /// <summary>
        /// Podtytuł dokumentu.
        /// </summary>
        public string Podtytul { get => podtytul; set => podtytul = value; }
        /// <summary>
        /// Miejsce wystawienia dokumentu.
        /// </summary>
        public string MiejsceWystawienia { get => miejsceWystawienia; set => miejsceWystawienia = value; }
        /// <summary>
        /// Identyfilator poziomu cen suegstowanych przez dokument.
        /// </summary>
        public int? PoziomCenyId { get => poziomCenyId; set => poziomCenyId = value; }
        /// <summary>
        /// Określa czy wartość próg kontroli jest liczony od cen netto.
        /// </summary>
        public bool LiczonyOdCenNetto { get => liczonyOdCenNetto; set => liczonyOdCenNetto = value; }
        /// <summary>
        /// Rodzaj kontroli ceny.
        /// </summary>
        public KontrolaWartosciEnum KontrolaWartosci { get => kontrolaWartosci; set => kontrolaWartosci = value; }
        /// <summary>
        /// Prógk kontroli ceny (może być procent lub wartość).
        /// </summary>
        public RodzajProguEnum Prog { get => prog; set => prog = value; }
        /// <summary>
        /// Wartość procentowa lub kwotowa dla 'Prog' - zależnie od pola 'RodzajProguEnum'.
        /// </summary>
        public decimal WartoscProgu { get => wartoscProgu; set => wartoscProgu = value; }
        public int DefiniowalnyId { get => definiowalnyId; set => definiowalnyId = value; }
    }
}
