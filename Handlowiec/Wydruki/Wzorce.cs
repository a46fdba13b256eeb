/*
 * Loads the print templates from an XML file once, in a static constructor, and serves them by
 * document type. The single Wzorce instance holds one list of WzorzecWydruku per document type.
 * Each template carries layout flags, a page width and line count, and Kolumna definitions that
 * supply their own header text and alignment. The KP list is not read from the file; after loading
 * it is set to three named local templates. A load failure is stored and thrown again by the
 * lookup methods on later calls, by ZwrocWzorzec only when it is given a name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Wydruki
{
    public class Wzorce
    {
        /// <summary>
        /// Set together only when loading fails, and nothing in this class resets them, so they
        /// stay set for the rest of the process.
        /// </summary>
        private static string blad;
        private static bool bylBlad = false;

        /// <summary>
        /// Assigned in the static constructor: either the deserialized object or, after a failure,
        /// a new empty one.
        /// </summary>
        private static Wzorce instancja;
        public static Wzorce Instancja { get => instancja; }

        /// <summary>
        /// One list per document type, filled from XML elements named after the public properties;
        /// a type absent from the file leaves its list null, which ZwrocWzorzec reports as a
        /// damaged file.
        /// </summary>
        List<WzorzecWydruku> fs;
        public List<WzorzecWydruku> FS { get => fs; set => fs = value; }
        List<WzorzecWydruku> rs;
        public List<WzorzecWydruku> RS { get => rs; set => rs = value; }
        List<WzorzecWydruku> pa;
        /// <summary>
        /// Each property reads and writes the field of its own name, even where the declarations
        /// alternate.
        /// </summary>
        public List<WzorzecWydruku> PAi { get => pai; set => pai = value; }
        List<WzorzecWydruku> pai;
        public List<WzorzecWydruku> PA { get => pa; set => pa = value; }
        List<WzorzecWydruku> zk;
        public List<WzorzecWydruku> ZK { get => zk; set => zk = value; }
        List<WzorzecWydruku> pz;
        public List<WzorzecWydruku> PZ { get => pz; set => pz = value; }
        List<WzorzecWydruku> wz;
        public List<WzorzecWydruku> WZ { get => wz; set => wz = value; }

        /// <summary>
        /// Excluded from XML, so it is filled only by the static constructor.
        /// </summary>
        List<WzorzecWydruku> kp;
        [XmlIgnore]
        public List<WzorzecWydruku> KP { get => kp; set => kp = value; }

        /// <summary>
        /// Runs once, on first use of the type. The load is wrapped in try/catch, so a missing or
        /// malformed file does not stop initialisation; the message is stored for the lookup
        /// methods instead.
        /// </summary>
        static Wzorce()
        {
            try
            {
                string fileName = string.Format("{0}\\Wydruki\\WzorceWydrukow.xml", EVNENIX.AppCode.PDA.Path);

                // The namespace given here must match the namespace of the XML root element, or
                // deserialization throws and the catch path is taken.
                XmlSerializer serializer = new XmlSerializer(typeof(Wzorce), "http://vendor.example/mobile/WzorceWydrukow");
                XmlReaderSettings ustawienia = new XmlReaderSettings();
                // DTDs are prohibited and no resolver is set, so the reader neither processes
                // document type declarations nor fetches external resources.
                ustawienia.DtdProcessing = DtdProcessing.Prohibit;
                ustawienia.XmlResolver = null;
                using (System.IO.StreamReader czytnik = System.IO.File.OpenText(fileName))
                using (XmlReader xmlCzytnik = XmlReader.Create(czytnik, ustawienia))
                {
                    instancja = (Wzorce)serializer.Deserialize(xmlCzytnik);
                }
            }
            catch (Exception ex)
            {
                bylBlad = true;
                // Only the exception message is kept for the later throw; the stack trace is
                // dropped.
                blad = string.Format("Nie udało się wczytać wzorców: {0}", ex.Message);
                instancja = new Wzorce();
            }

            // KP templates are rebuilt here whether or not the file loaded, so they exist even
            // after a failure; each has only a name plus the defaults from WzorzecWydruku.
            instancja.kp = new List<WzorzecWydruku>();
            WzorzecWydruku wz = new WzorzecWydruku();
            wz.Nazwa = "Wzorzec lokalny";
            instancja.kp.Add(wz);

            wz = new WzorzecWydruku();
            wz.Nazwa = "Wzorzec lokalny (80 kolumn)";
            instancja.kp.Add(wz);

            wz = new WzorzecWydruku();
            wz.Nazwa = "Wzorzec lokalny (40 kolumn)";
            instancja.kp.Add(wz);
        }

        /// <summary>
        /// Checks run in this order: an empty name returns null before any load error is looked at,
        /// then a stored load error is thrown, then the document type selects its list. A list
        /// missing from the file, or an unhandled type, throws. A name not found in an existing
        /// list returns a new default template rather than null.
        /// </summary>
        public static WzorzecWydruku ZwrocWzorzec(Obiekty.DokumentEnum typDokumentu, string nazwaWzorca)
        {
            if (string.IsNullOrEmpty(nazwaWzorca)) return null;
            if (bylBlad)
            {
                throw new Exception(blad);
            }
            if (instancja == null) return null;

            List<WzorzecWydruku> kolekcja = null;
            switch (typDokumentu)
            {
                case Obiekty.DokumentEnum.FS:
                    kolekcja = instancja.fs;
                    break;
                case Obiekty.DokumentEnum.RS:
                    kolekcja = instancja.rs;
                    break;
                case Obiekty.DokumentEnum.PA:
                    kolekcja = instancja.pa;
                    break;
                case Obiekty.DokumentEnum.PAi:
                    kolekcja = instancja.pai;
                    break;
                case Obiekty.DokumentEnum.ZK:
                    kolekcja = instancja.zk;
                    break;
                case Obiekty.DokumentEnum.PZ:
                    kolekcja = instancja.pz;
                    break;
                case Obiekty.DokumentEnum.WZ:
                    kolekcja = instancja.wz;
                    break;
                case Obiekty.DokumentEnum.KP:
                    kolekcja = instancja.kp;
                    break;
                default:
                    kolekcja = null;
                    break;
            }
            if (kolekcja == null)
            {
                throw new Exception("Brak wzorca. Plik wzorców może być uszkodzony.");
            }

            foreach (WzorzecWydruku wzorzec in kolekcja)
            {
                // Names are compared exactly with string Equals, so matching is ordinal and
                // case-sensitive.
                if (wzorzec.Nazwa.Equals(nazwaWzorca))
                {
                    return wzorzec;
                }
            }
            // The fallback template has width 130, 80 lines per page, the default flags and no
            // columns.
            return new WzorzecWydruku();
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so a caller's changes alter the shared
        /// templates; a list missing from the file, or an unhandled document type, comes back as
        /// null.
        /// </summary>
        public static List<WzorzecWydruku> ZwrocWzorce(Obiekty.DokumentEnum typDokumentu)
        {
            if (bylBlad)
            {
                throw new Exception(blad);
            }
            // Returns a new empty list here rather than null.
            if (instancja == null) return new List<WzorzecWydruku>();

            switch (typDokumentu)
            {
                case Obiekty.DokumentEnum.FS:
                    return instancja.fs;
                case Obiekty.DokumentEnum.RS:
                    return instancja.rs;
                case Obiekty.DokumentEnum.PA:
                    return instancja.pa;
                case Obiekty.DokumentEnum.PAi:
                    return instancja.pai;
                case Obiekty.DokumentEnum.ZK:
                    return instancja.zk;
                case Obiekty.DokumentEnum.PZ:
                    return instancja.pz;
                case Obiekty.DokumentEnum.WZ:
                    return instancja.wz;
                case Obiekty.DokumentEnum.KP:
                    return instancja.kp;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// One print layout. Nazwa identifies it in lookups, the flags choose which sections print, and
    /// SzerokoscWydruku and LiczbaLiniiNaStronie give the page width and line count.
    /// </summary>
    public class WzorzecWydruku
    {
        string nazwa;
        string tytul;
        [XmlAttribute()]
        public string TytulDokumentu
        {
            get { return tytul; }
            set { tytul = value; }
        }
        [XmlAttribute]
        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        string naglowek;
        public string Naglowek
        {
            get { return naglowek; }
            set { naglowek = value; }
        }

        string sprzedawca;
        public string Sprzedawca
        {
            get { return sprzedawca; }
            set { sprzedawca = value; }
        }

        /// <summary>
        /// Field initialisers give the values used when the XML leaves an attribute out:
        /// DrukujOryginalKopia, DrukujTabeleVAT, DrukujOpakowania and WysunStrone default to true,
        /// the other flags to false, width to 130 and lines to 80.
        /// </summary>
        bool drukujOryginalKopia = true;
        [XmlAttribute]
        public bool DrukujOryginalKopia
        {
            get { return drukujOryginalKopia; }
            set { drukujOryginalKopia = value; }
        }

        bool drukujDaneOdbiorcy;
        [XmlAttribute]
        public bool DrukujDaneOdbiorcy
        {
            get { return drukujDaneOdbiorcy; }
            set { drukujDaneOdbiorcy = value; }
        }
        bool nazwaWOSobnejLinii;
        [XmlAttribute]
        public bool NazwaWOsobnejLinii
        {
            get { return nazwaWOSobnejLinii; }
            set { nazwaWOSobnejLinii = value; }
        }

        int szerokoscWydruku = 130;
        [XmlAttribute]
        public int SzerokoscWydruku
        {
            get { return szerokoscWydruku; }
            set { szerokoscWydruku = value; }
        }

        int liczbaLiniiNaStronie = 80;
        [XmlAttribute]
        public int LiczbaLiniiNaStronie
        {
            get { return liczbaLiniiNaStronie; }
            set { liczbaLiniiNaStronie = value; }
        }


        bool jednaKolumna;
        [XmlAttribute]
        public bool JednaKolumna
        {
            get { return jednaKolumna; }
            set { jednaKolumna = value; }
        }

        bool drukujTabeleVAT = true;
        [XmlAttribute]
        public bool DrukujTabeleVAT
        {
            get { return drukujTabeleVAT; }
            set { drukujTabeleVAT = value; }
        }

        bool drukujOpakowania = true;
        [XmlAttribute]
        public bool DrukujOpakowania
        {
            get { return drukujOpakowania; }
            set { drukujOpakowania = value; }
        }

        bool wysunStrone = true;
        [XmlAttribute]
        public bool WysunStrone
        {
            get { return wysunStrone; }
            set { wysunStrone = value; }
        }


        List<Kolumna> kolumny;
        public List<Kolumna> Kolumny
        {
            get { return kolumny; }
            set { kolumny = value; }
        }

        List<Kolumna> kolumnyVAT;
        public List<Kolumna> KolumnyVAT
        {
            get { return kolumnyVAT; }
            set { kolumnyVAT = value; }
        }

        List<Kolumna> kolumnyOpakowania;
        public List<Kolumna> KolumnyOpakowania
        {
            get { return kolumnyOpakowania; }
            set { kolumnyOpakowania = value; }
        }

        /// <summary>
        /// The column lists start empty, so templates built in code, such as the fallback and the
        /// KP ones, have no null lists.
        /// </summary>
        public WzorzecWydruku()
        {
            kolumny = new List<Kolumna>();
            kolumnyOpakowania = new List<Kolumna>();
            kolumnyVAT = new List<Kolumna>();
        }
    }

    /// <summary>
    /// One table column: its type sets the default header text and alignment, which explicit XML
    /// attributes can override; Szerokosc holds the column width.
    /// </summary>
    public class Kolumna
    {
        public Kolumna() { }

        string nazwaNetto;
        [XmlAttribute]
        public string NazwaNetto
        {
            get { return nazwaNetto; }
            set { nazwaNetto = value; }
        }
        string nazwaBrutto;
        [XmlAttribute]
        public string NazwaBrutto
        {
            get { return nazwaBrutto; }
            set { nazwaBrutto = value; }
        }

        TypKolumnyEnum typ;
        [XmlAttribute]
        public TypKolumnyEnum Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        int szerokosc;
        [XmlAttribute]
        public int Szerokosc
        {
            get { return szerokosc; }
            set { szerokosc = value; }
        }

        WyrownianieEnum wyrownanie = WyrownianieEnum.domyslne;
        [XmlAttribute]
        public WyrownianieEnum Wyrownanie
        {
            get { return wyrownanie; }
            set { wyrownanie = value; }
        }

        bool brutto;
        [XmlAttribute]
        public bool Brutto
        {
            get { return brutto; }
            set { brutto = value; }
        }

        /// <summary>
        /// Picks the gross or net header according to Brutto, and falls back to a name made from
        /// the column type when that header is empty; a Cena column with Brutto set and no
        /// NazwaBrutto prints "Cena brutto".
        /// </summary>
        public string NazwaDoWydruku()
        {
            if (brutto)
            {
                if (string.IsNullOrEmpty(nazwaBrutto))
                {
                    return TypKolumnyToString(typ);
                }
                return nazwaBrutto;
            }
            else
            {
                if (string.IsNullOrEmpty(nazwaNetto))
                {
                    return TypKolumnyToString(typ);
                }
                return nazwaNetto;
            }
        }

        /// <summary>
        /// domyslne means no alignment was set. Prices, quantity, unit, VAT percent and the value
        /// columns then align right. Lp, name, description and symbol align left. PKWiU, Rabat and
        /// SymbolVAT are centred, and any other type goes left.
        /// </summary>
        public WyrownianieEnum WyrownanieDoWydruku()
        {
            if (wyrownanie == WyrownianieEnum.domyslne)
            {
                switch (typ)
                {
                    case TypKolumnyEnum.Cena:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.CenaPoRabacie:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.Ilosc:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.Jm:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.Lp:
                        return WyrownianieEnum.lewo;
                    case TypKolumnyEnum.NazwaTowaru:
                        return WyrownianieEnum.lewo;
                    case TypKolumnyEnum.OpisTowaru:
                        return WyrownianieEnum.lewo;
                    case TypKolumnyEnum.PKWiU:
                        return WyrownianieEnum.srodek;
                    case TypKolumnyEnum.Rabat:
                        return WyrownianieEnum.srodek;
                    case TypKolumnyEnum.Symbol:
                        return WyrownianieEnum.lewo;
                    case TypKolumnyEnum.SymbolVAT:
                        return WyrownianieEnum.srodek;
                    case TypKolumnyEnum.VATProcent:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.Wartosc:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.WartoscPrzedRabatem:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.WartoscVAT:
                        return WyrownianieEnum.prawo;
                    case TypKolumnyEnum.WartoscVatPrzedRabatem:
                        return WyrownianieEnum.prawo;
                    default:
                        return WyrownianieEnum.lewo;
                }
            }

            return wyrownanie;
        }

        /// <summary>
        /// Default headers: Cena and CenaPoRabacie give the same text, and a type not listed gives
        /// "[]".
        /// </summary>
        private string TypKolumnyToString(TypKolumnyEnum typ)
        {
            switch (typ)
            {
                case TypKolumnyEnum.Cena:
                    return brutto ? "Cena brutto" : "Cena netto";
                case TypKolumnyEnum.CenaPoRabacie:
                    return brutto ? "Cena brutto" : "Cena netto";
                case TypKolumnyEnum.Ilosc:
                    return "Ilość";
                case TypKolumnyEnum.Jm:
                    return "J.M.";
                case TypKolumnyEnum.Lp:
                    return "L.P.";
                case TypKolumnyEnum.NazwaTowaru:
                    return "Nazwa";
                case TypKolumnyEnum.OpisTowaru:
                    return "Opis";
                case TypKolumnyEnum.PKWiU:
                    return "PKWiU";
                case TypKolumnyEnum.Rabat:
                    return "Rabat";
                case TypKolumnyEnum.Symbol:
                    return "Symbol";
                case TypKolumnyEnum.SymbolVAT:
                    return "Symbol VAT";
                case TypKolumnyEnum.VATProcent:
                    return "VAT[%]";
                case TypKolumnyEnum.Wartosc:
                    return brutto ? "Wartość brutto" : "Wartość netto";
                case TypKolumnyEnum.WartoscPrzedRabatem:
                    return brutto ? "Wart. brutto przed rabatem" : "Wart. netto przed rabatem";
                case TypKolumnyEnum.WartoscVAT:
                    return "Wartość VAT";
                case TypKolumnyEnum.WartoscVatPrzedRabatem:
                    return "Wart. VAT przed rabatem";
                default:
                    return "[]";
            }
        }
        /// <summary>
        /// As XML attributes, these values are written by member name, so renaming a member makes
        /// existing template files fail to load.
        /// </summary>
        public enum TypKolumnyEnum
        {
            Lp, NazwaTowaru, PKWiU, Ilosc, Jm,
            CenaPoRabacie, VATProcent, WartoscVAT, Wartosc,
            Cena, OpisTowaru, Rabat, SymbolVAT, Symbol,
            WartoscPrzedRabatem, WartoscVatPrzedRabatem
        }
        /// <summary>
        /// Nested in Kolumna and separate from the namespace-level WyrownanieEnum used by
        /// Tools.Wypelnij3; it adds domyslne, and the two types need an explicit mapping to convert
        /// between them.
        /// </summary>
        public enum WyrownianieEnum
        {
            lewo, srodek, prawo, domyslne
        }
    }
}
