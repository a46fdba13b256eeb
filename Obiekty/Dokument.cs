/*
 * Holds one trade document's header, customer snapshot, payment amounts and line list, and
 * translates between the numeric pair kept in typDokumentu and podtypDokumentu and the
 * DokumentEnum kinds. The instance GetDokEnum is the hub: the long, short and mnemonic name
 * methods all switch on its result, so they throw whenever it does not recognise the pair.
 * SetDokTyp goes the other way through the static GetTyp and GetPodtyp. GenerujNumer builds the
 * printed symbol from a Numeracja. PrepareDokument must run before RecoverDocument, because the
 * latter restores each line's Towar from the list the former filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Obiekty
{
    public class Dokument
    {
        // Uwaga zmiany w klasie powinny być skoordynowane z komendami SQL w klasie Handel

        private int numer = -1;
        private string rozszerzenie;
        /// <summary>
        /// Starts at -1, as do kontrahentId, odbiorcaId and realizowany, so a fresh object differs
        /// from any id of zero or more.
        /// </summary>
        private int dok_Id = -1;
        /// <summary>
        /// Both dates default to the day the object is constructed, with no time part, because
        /// DateTime.Today is read in the field initialiser.
        /// </summary>
        private DateTime dataWystawienia = DateTime.Today;
        private DateTime dataSprzedazy = DateTime.Today;
        private string guid;
        private int kontrahentId = -1;
        private int odbiorcaId = -1;
        public int magazynId;
        private string fSRSZKWZOdebralPZWystawil;
        private int kategoriaId;
        private bool liczonyOdCenNetto;
        private string miejsceWystawienia;
        private string numerOryginalu;
        private decimal platnoscGotowkaKwota;
        private decimal platnoscKredytKwota;
        private DateTime platnoscKredytTerminRealizacji = DateTime.Today;
        private string podtytul;
        private int poziomCenyId;
        /// <summary>
        /// Not created by the constructor, so it stays null until assigned through Pozycje;
        /// PrepareDokument, RecoverDocument and SaOpakowania all dereference it and cast its items
        /// to Pozycja.
        /// </summary>
        private ArrayList pozycje;
        private int statusDokumentu;
        private string symbol;
        private int typDokumentu;
        private int podtypDokumentu;
        private string tytul;
        private string uwagi;
        private string symbolKh;
        private string nazwaPelnaKontrahenta;
        private string adresKontrahenta;
        private string kodMiejscowosciKontrahenta;
        private string miastoKontrahenta;
        private string nip;
        private string email;
        private long timestamp;
        private decimal pozostaloDoZaplaty;
        /// <summary>
        /// Kept apart from odbiorcaId: UstawOdbiorce stores only this object and never updates the
        /// id, so the two can disagree.
        /// </summary>
        private Kontrahent odbiorca;
        /// <summary>
        /// Null until UstawJakoTymczasowydla is called; JestTymczasowyDla returns this nullable
        /// value unchanged, so a null result means it was never set.
        /// </summary>
        private int? tymczasowyDla = null;
        private int definiowalnyId;
        /// <summary>
        /// When non-empty it replaces the built-in mnemonic in TypDokumentuToMnemonik, and
        /// therefore the prefix GenerujNumer writes into symbol.
        /// </summary>
        private string skrot;
        private int realizowany = -1;
        /// <summary>
        /// The only collection the constructor allocates, so PolaWlasne starts empty rather than
        /// null.
        /// </summary>
        private ArrayList polaWlasne;
        private FlagaWlasna flagaWlasna;
        private string pesel;
        private decimal wartoscNetto;
        private decimal wartoscBrutto;

        /// <summary>
        /// Both totals are stored exactly as given; nothing in this class sums the lines into them.
        /// </summary>
        public decimal WartoscNetto { get => wartoscNetto; set => wartoscNetto = value; }
        public decimal WartoscBrutto { get => wartoscBrutto; set => wartoscBrutto = value; }
        public int Realizowany { get => realizowany; set => realizowany = value; }
        /// <summary>
        /// Flaga informacyjna wyświetlana na liście dokumentów.
        /// </summary>
        public FlagaWlasna FlagaWlasna { get => flagaWlasna; set => flagaWlasna = value; }
        /// <summary>
        /// Lista pól własnych dokumentu
        /// </summary>
        public ArrayList PolaWlasne { get => polaWlasne; set => polaWlasne = value; }
        public string Skrot { get => skrot; set => skrot = value; }
        public int DefiniowalnyId { get => definiowalnyId; set => definiowalnyId = value; }

        /// <summary>
        /// Scratch list that PrepareDokument fills with one entry per line, at the line's index,
        /// and that RecoverDocument empties; it is null until PrepareDokument first runs.
        /// </summary>
        private List<Towar> towary;

        public void UstawJakoTymczasowydla( int id )
        {
            tymczasowyDla = id;
        }

        public int? JestTymczasowyDla()
        {
            return tymczasowyDla;
        }

        public void UstawOdbiorce( Kontrahent k )
        {
            odbiorca = k;
        }
       
        public Kontrahent ZwrocOdbiorce()
        {
            return odbiorca;
        }

        public int Numer { get => numer; set => numer = value; }
        public string Rozszerzenie { get => rozszerzenie; set => rozszerzenie = value; }
        public int OdbiorcaId { get => odbiorcaId; set => odbiorcaId = value; }
        public long Timestamp { get => timestamp; set => timestamp = value; }
        public string GUID { get => guid; set => guid = value; }
        public string Email { get => email; set => email = value; }
        public string SymbolKh { get => symbolKh; set => symbolKh = value; }
        public string NIP { get => nip; set => nip = value; }
        public string PESEL { get => pesel; set => pesel = value; }
        public string AdresKontrahenta { get => adresKontrahenta; set => adresKontrahenta = value; }
        public string KodMiejscowosciKontrahenta { get => kodMiejscowosciKontrahenta; set => kodMiejscowosciKontrahenta = value; }
        public string MiastoKontrahenta { get => miastoKontrahenta; set => miastoKontrahenta = value; }
        public string NazwaPelnaKontrahenta { get => nazwaPelnaKontrahenta; set => nazwaPelnaKontrahenta = value; }
        public DateTime DataWystawienia { get => dataWystawienia; set => dataWystawienia = value; }
        public DateTime DataSprzedazy { get => dataSprzedazy; set => dataSprzedazy = value; }
        public string FSRSZKWZOdebralPZWystawil { get => fSRSZKWZOdebralPZWystawil; set => fSRSZKWZOdebralPZWystawil = value; }
        public int KategoriaId { get => kategoriaId; set => kategoriaId = value; }
        public int KontrahentId { get => kontrahentId; set => kontrahentId = value; }
        public bool LiczonyOdCenNetto { get => liczonyOdCenNetto; set => liczonyOdCenNetto = value; }
        public string MiejsceWystawienia { get => miejsceWystawienia; set => miejsceWystawienia = value; }
        public int Dok_Id { get => dok_Id; set => dok_Id = value; }
        public string NumerOryginalu { get => numerOryginalu; set => numerOryginalu = value; }
        public decimal PozostaloDoZaplaty { get => pozostaloDoZaplaty; set => pozostaloDoZaplaty = value; }
        public decimal PlatnoscKredytKwota { get => platnoscKredytKwota; set => platnoscKredytKwota = value; }
        public decimal PlatnoscGotowkaKwota { get => platnoscGotowkaKwota; set => platnoscGotowkaKwota = value; }
        public DateTime PlatnoscKredytTerminRealizacji { get => platnoscKredytTerminRealizacji; set => platnoscKredytTerminRealizacji = value; }
        public string Podtytul { get => podtytul; set => podtytul = value; }
        public int PoziomCenyId { get => poziomCenyId; set => poziomCenyId = value; }
        /// <summary>
        /// Replaces the list as a whole; assigning a different list between PrepareDokument and
        /// RecoverDocument breaks the index pairing between lines and towary.
        /// </summary>
        public ArrayList Pozycje { get => pozycje; set => pozycje = value; }
        public int StatusDokumentu { get => statusDokumentu; set => statusDokumentu = value; }
        public string Symbol { get => symbol; set => symbol = value; }
        public int TypDokumentu { get => typDokumentu; set => typDokumentu = value; }
        /// <summary>
        /// Uzupełnia typ dokumentu.
        /// </summary>
        public int PodtypDokumentu { get => podtypDokumentu; set => podtypDokumentu = value; }
        public string Tytul { get => tytul; set => tytul = value; }
        public string Uwagi { get => uwagi; set => uwagi = value; }

        /// <summary>
        /// Only polaWlasne is created here; pozycje and towary stay null.
        /// </summary>
        public Dokument()
        {
            polaWlasne = new ArrayList();
        }

        /// <summary>
        /// Calls PreparePozycja with the document's PoziomCenyId on every line in order and keeps
        /// each returned Towar at the line's index. Each call creates a new towary list, discarding
        /// anything left from an earlier run.
        /// </summary>
        public void PrepareDokument()
        {
            towary = new List<Towar>();
            for (int i = 0; i < Pozycje.Count; i++)
            {
                towary.Add(((Pozycja)Pozycje[i]).PreparePozycja(PoziomCenyId));
            }
        }

        /// <summary>
        /// Writes towary[i] back into line i's Towar, so Pozycje must hold the same lines, in the
        /// same order and count, as when PrepareDokument ran. With more lines the index runs past
        /// the end of towary, and if towary was never created the loop throws.
        /// </summary>
        public void RecoverDocument()
        {
            for (int i = 0; i < Pozycje.Count; i++)
            {
                ((Pozycja)Pozycje[i]).Towar = towary[i];
            }
            // Clearing afterwards means a second RecoverDocument without a new PrepareDokument
            // finds an empty list.
            towary.Clear();
        }

        /// <summary>
        /// Maps the five status names to the codes 6, 0, 1, 7 and 8, and Status2String is its exact
        /// inverse: "Zarezerwowany" gives 7 and 7 gives back "Zarezerwowany". The comparison is
        /// case-sensitive, so any other name, including null or a name in different letter case,
        /// throws.
        /// </summary>
        public static int String2Status(string nazwa)
        {
            switch (nazwa)
            {
                case "Bez rezerwacji": return 6;
                case "Wycofany": return 0;
                case "Wywołany": return 1;
                case "Zarezerwowany": return 7;
                case "Zrealizowany": return 8;
                default:
                    throw new Exception("String2Status - wrong status name");
            }
        }

        /// <summary>
        /// Any code outside 0, 1, 6, 7 and 8 throws rather than returning a placeholder.
        /// </summary>
        public static string Status2String(int status)
        {
            switch (status)
            {
                case 6: return "Bez rezerwacji";
                case 0: return "Wycofany";
                case 1: return "Wywołany";
                case 7: return "Zarezerwowany";
                case 8: return "Zrealizowany";
                default:
                    throw new Exception("Status2String - wrong status");
            }
        }
        /// <summary>
        /// Zwraca nazwy handlowe typów dokumentów stosowane w interfejsie użytkownika
        /// </summary>
        /// <returns>Handlowe nazwy typów dokumentów</returns>
        /// <exception cref="T:Exception">Zwracany gdy wykryto nieprawidłową kombinację typu i podtypu dokumentu</exception>
        public string TypDokumentuToString()
        {
            // Covers every kind the instance GetDokEnum can return, including the FSz and ZKzal
            // variants, so this method throws only when GetDokEnum itself throws.
            switch (GetDokEnum())
            {
                case DokumentEnum.FS:
                    return "Faktura sprzedaży";
                case DokumentEnum.PZ:
                    return "Przyjęcie zewnętrzne";
                case DokumentEnum.RS:
                    return "Rachunek sprzedaży";
                case DokumentEnum.WZ:
                    return "Wydanie zewnętrzne";
                case DokumentEnum.ZK:
                    return "Zamówienie od klienta";
                case DokumentEnum.PA:
                    return "Paragon";
                case DokumentEnum.PAi:
                    return "Paragon imienny";
                case DokumentEnum.FSz:
                    return "Faktura zbiorcza";
                case DokumentEnum.FSzal:
                    return "Faktura zal.";
                case DokumentEnum.FSzc:
                    return "Faktura zal. cz.";
                case DokumentEnum.FSzk:
                    return "Faktura zal. k.";
                case DokumentEnum.ZKzal:
                    return "Zamówienie zal.";
                default:
                    throw new Exception("TypDokumentuToString");
            }
        }
        /// <summary>
        /// Zwraca nazwy typów dokumentów stosowane w systemie
        /// </summary>
        /// <returns>Nazwa typów dokumentów</returns>
        /// <exception cref="T:Exception">Zwracany gdy wykryto nieprawidłową kombinację typu i podtypu dokumentu</exception>
        public string TypDokumentuToShortString()
        {
            // Only the seven basic kinds have a code here. FSz, FSzal, FSzc, FSzk and ZKzal, which
            // GetDokEnum can return, fall to the default and throw.
            switch (GetDokEnum())
            {
                case DokumentEnum.FS:
                    return "FS";
                case DokumentEnum.PZ:
                    return "PZ";
                case DokumentEnum.RS:
                    return "RS";
                case DokumentEnum.WZ:
                    return "WZ";
                case DokumentEnum.ZK:
                    return "ZK";
                case DokumentEnum.PA:
                    return "PA";
                case DokumentEnum.PAi:
                    return "PAi";
                default:
                    throw new Exception("TypDokumentuToString");
            }
        }
        /// <summary>
        /// Zwraca skrócone nazwy typów dokumentów stosowane w systemie
        /// </summary>
        /// <returns>Nazwa typów dokumentów</returns>
        /// <exception cref="T:Exception">Zwracany gdy wykryto nieprawidłową kombinację typu i podtypu dokumentu</exception>
        public string TypDokumentuToMnemonik()
        {
            // A non-empty skrot is returned without consulting the type pair, so this method
            // cannot throw in that case. Otherwise it matches TypDokumentuToShortString, except
            // that PAi also yields "PA"; the same five variant kinds throw.
            if (String.IsNullOrEmpty(skrot))
                switch (GetDokEnum())
                {
                    case DokumentEnum.FS:
                        return "FS";
                    case DokumentEnum.PZ:
                        return "PZ";
                    case DokumentEnum.RS:
                        return "RS";
                    case DokumentEnum.WZ:
                        return "WZ";
                    case DokumentEnum.ZK:
                        return "ZK";
                    case DokumentEnum.PA:
                    case DokumentEnum.PAi:
                        return "PA";
                    default:
                        throw new Exception("TypDokumentuToString");
                }
            else
                return skrot;
        }

        /// <summary>
        /// Example: PAi sets typ 21 and podtyp 2. Kinds GetTyp has no case for, such as FSz, FSzal,
        /// FSzc, FSzk and ZKzal, set typ -1, after which the instance GetDokEnum throws. KP sets
        /// 17, which the instance GetDokEnum also has no case for.
        /// </summary>
        public void SetDokTyp(DokumentEnum dokEnum)
        {
            typDokumentu = GetTyp(dokEnum);
            podtypDokumentu = GetPodtyp(dokEnum);
        }

        /// <summary>
        /// Zwraca identyfikator rodzaju i charakteru dokumentu na podstawie informacji z pól 'typDokumentu' i 'podtypDokumentu'.
        /// </summary>
        /// <returns>Identyfikator dokumentu ze struktury 'Dokument'</returns>
        /// <exception cref="T:Exception">Gdy nie udało sie znakleźć dokumentu.</exception>
        public DokumentEnum GetDokEnum()
        {
            int typ = typDokumentu;
            switch (typ)
            {
                // Only types 2, 16 and 21 look at the subtype; for 10, 4 and 11 any subtype is
                // accepted. Example: typ 2 with podtyp 3 gives FSzal, while typ 2 with podtyp 1
                // throws because subtype 1 is not listed.
                case 2:
                    switch (podtypDokumentu)
                    {
                        case 0:
                            return DokumentEnum.FS;
                        case 2:
                            return DokumentEnum.FSz;
                        case 3:
                            return DokumentEnum.FSzal;
                        case 4:
                            return DokumentEnum.FSzc;
                        case 5:
                            return DokumentEnum.FSzk;
                        default:
                            throw new Exception("TypDokumentuToString");
                    }
                case 10:
                    return DokumentEnum.PZ;
                case 4:
                    return DokumentEnum.RS;
                case 11:
                    return DokumentEnum.WZ;
                case 16:
                    switch (podtypDokumentu)
                    {
                        case 0:
                            return DokumentEnum.ZK;
                        case 1:
                            return DokumentEnum.ZKzal;
                        default:
                            throw new Exception("TypDokumentuToString");
                    }
                case 21:
                    switch (podtypDokumentu)
                    {
                        case 0:
                            return DokumentEnum.PA;
                        case 2:
                            return DokumentEnum.PAi;
                        default:
                            throw new Exception("TypDokumentuToString");
                    }
                default:
                    throw new Exception("TypDokumentuToString");
            }
        }
        /// <summary>
        /// Sprawdza czy dokument zawiera w pozycjach wymagane opakowania.
        /// </summary>
        /// <returns>True jeżeli dokument zawiera opakowania. Fałsz w przypadku negatywnego wyniku testu.</returns>
        public bool SaOpakowania()
        {
            // An empty list returns false at once. The loop stops at the first line whose TwRodzaj
            // is 4, so a single such line is enough for true.
            if (pozycje.Count == 0) return false;
            foreach (Pozycja pozycja in pozycje)
            {
                if (pozycja.TwRodzaj == 4) // 3 - standard 4 - opakowania
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Zwraca wartość pola 'podtypDokumentu' na podstawie informacji z struktury 'Dokument'.
        /// </summary>
        /// <param name="dokEnum">Identyfikator dokumentu z struktury 'Dokument'.</param>
        /// <returns>Wartość pola 'podtypDokumentu'.</returns>
        public static int GetPodtyp(DokumentEnum dokEnum)
        {
            // PAi is the only kind with a non-zero subtype; every other value, including the FS
            // and ZK variants, maps to 0.
            switch (dokEnum)
            {
                case DokumentEnum.PAi:
                    return 2;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Zwraca wartość pola 'typDokumentu' na podstawie informacji z struktury 'Dokument'.
        /// </summary>
        /// <param name="dokEnum">Identyfikator dokumentu z struktury 'Dokument'.</param>
        /// <returns>Wartość pola 'typDokumentu'.</returns>
        public static int GetTyp(DokumentEnum dokEnum)
        {
            switch (dokEnum)
            {
                case DokumentEnum.FS:
                    return 2;
                case DokumentEnum.KP:
                    return 17;
                case DokumentEnum.PAi:
                case DokumentEnum.PA:
                    return 21;
                case DokumentEnum.PZ:
                    return 10;
                case DokumentEnum.RS:
                    return 4;
                case DokumentEnum.WZ:
                    return 11;
                case DokumentEnum.ZK:
                    return 16;
                // Undefined and every unlisted kind, such as FSz or ZKzal, give -1, which the
                // static GetDokEnum maps back to Undefined.
                case DokumentEnum.Undefined:
                    return -1;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// Zwraca identyfikator rodzaju i charakteru dokumentu na podstawie informacji.
        /// </summary>
        /// <param name="typ">Wartość pola 'typDokumentu'.</param>
        /// <param name="podtyp">Wartość pola 'podtypDokumentu'.</param>
        /// <returns>Identyfikator dokumentu ze struktury 'Dokument'.</returns>
        /// <exception cref="T:Exception">Gdy nie udało sie znakleźć dokumentu.</exception>
        public static DokumentEnum GetDokEnum(int typ, int podtyp)
        {
            // Unlike the instance version, this ignores the subtype for types 2 and 16, so typ 2
            // with podtyp 3 returns FS rather than FSzal; it also accepts -1 and 17. Only type 21
            // checks the subtype, accepting 0 or 2.
            switch (typ)
            {
                case -1:
                    return DokumentEnum.Undefined;
                case 2:
                    return DokumentEnum.FS;
                case 10:
                    return DokumentEnum.PZ;
                case 4:
                    return DokumentEnum.RS;
                case 11:
                    return DokumentEnum.WZ;
                case 16:
                    return DokumentEnum.ZK;
                case 17:
                    return DokumentEnum.KP;
                case 21:
                    if (podtyp == 0)
                        return DokumentEnum.PA;
                    else if (podtyp == 2)
                        return DokumentEnum.PAi;
                    else
                        throw new Exception("TypDokumentuToString");
                default:
                    throw new Exception("TypDokumentuToString");
            }
        }
        /// <summary>
        /// Zwraca nazwy typów dokumentów stosowane w interfejsie użytkownika.
        /// </summary>
        /// <param name="dokEnum">Identyfikator dokumentu ze struktury 'Dokument'.</param>
        /// <returns>Nazwa typów dokumentów</returns>
        /// <exception cref="T:Exception">Zwracana gdy wykryto nieprawidłową kombinację typu i podtypu dokumentu.</exception>
        public static string TypDokumentuToString(DokumentEnum dokEnum)
        {
            // Names only the seven basic kinds. KP, Undefined and the FS and ZK variants throw,
            // whereas the instance overload also names the variants.
            switch (dokEnum)
            {
                case DokumentEnum.FS:
                    return "Faktura sprzedaży";
                case DokumentEnum.PZ:
                    return "Przyjęcie zewnętrzne";
                case DokumentEnum.RS:
                    return "Rachunek sprzedaży";
                case DokumentEnum.WZ:
                    return "Wydanie zewnętrzne";
                case DokumentEnum.ZK:
                    return "Zamówienie od klienta";
                case DokumentEnum.PA:
                    return "Paragon";
                case DokumentEnum.PAi:
                    return "Paragon imienny";
                default:
                    throw new Exception("TypDokumentuToString");
            }
        }

        /// <summary>
        /// Generuje symbol na podstawie informacji dostarczonych w obiekcje 'Numeracja'.
        /// </summary>
        /// <param name="nr">Numer dokumentu.</param>
        public void GenerujNumer(Numeracja nr)
        {
            // Without a numbering, symbol becomes the full type name, for example "Faktura
            // sprzedaży", numer goes back to -1, and rozszerzenie keeps whatever it held.
            if (nr == null)
            {
                symbol = TypDokumentuToString(this.GetDokEnum());
                numer = -1;
                return;
            }
            numer = nr.Numer;
            rozszerzenie = nr.Rozszerzenie;
            // Example: mnemonic "FS", Numer 15, Rozszerzenie "A", LamPrzezMagazyn "M1" and both
            // date flags set give "FS 15/A/M1/MM/YYYY", with the current month as two digits and
            // the current year. Month and year come from DateTime.Today, not from DataWystawienia.
            // Any part that is empty or switched off adds nothing, not even its slash. If skrot is
            // empty and the type pair is not recognised, the mnemonic call throws before symbol
            // changes.
            symbol = String.Format("{0} {1}{2}{3}{4}{5}",
                TypDokumentuToMnemonik(),
                numer,
                String.IsNullOrEmpty(nr.Rozszerzenie) ? String.Empty : '/' + nr.Rozszerzenie,
                String.IsNullOrEmpty(nr.LamPrzezMagazyn) ? String.Empty : '/' + nr.LamPrzezMagazyn,
                nr.LamPrzezMiesiac ? '/' + DateTime.Today.Month.ToString("D2") : String.Empty,
                nr.LamPrzezRok ? '/' + DateTime.Today.Year.ToString() : String.Empty);
        }
    }
}
