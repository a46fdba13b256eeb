// Stands in for the sales server's remote object: one per connected device, it answers the calls
// the program makes (by name, arguments in order) from the store, and keeps the device's session:
// its last search results, a document being sent in parts and the walk through its change queues.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Obiekty;
using serwer.test;

namespace Serwer
{
    /// <summary>
    /// An error the server sends back to the program as serwer.test.Error.
    /// </summary>
    class BladSerwera : Exception
    {
        public BladSerwera(string tekst) : base(tekst) { }
    }

    public class ObiektZdalny
    {
        const string BrakDokumentu = "Brak dokumentu w bazie danych";
        const int PorcjaStanow = 50;

        Magazyn m;
        string pda = "";
        long bilet;

        List<Kontrahent> wynikiKh = new List<Kontrahent>();
        int porcjaKh;
        List<Towar> wynikiTw = new List<Towar>();
        int porcjaTw, poziomCen;
        bool brutto;
        List<Dokument> wynikiDok = new List<Dokument>();
        int porcjaDok;
        bool naglowki;
        Dokument wToku;
        Dictionary<char, Queue<int>> kolejki = new Dictionary<char, Queue<int>>();

        public ObiektZdalny(Magazyn m)
        {
            this.m = m;
        }

        /// <summary>
        /// Runs one call. An unknown method throws (the ORB reports it); anything that goes wrong
        /// inside a call comes back as an Error.
        /// </summary>
        public object Wywolaj(string metoda, object arg, string klucz)
        {
            lock (m)
            {
                try
                {
                    m.Odswiez();
                    if (metoda == "ProduktVersion") return Wersja((APPVersion)arg);
                    if (metoda == "loguj") return Loguj((LoginRequest)arg, klucz);
                    Request r = (Request)arg;
                    if (metoda == "Ping")
                    {
                        if (!String.IsNullOrEmpty((string)r.getArgument(0)))
                            Console.WriteLine("Ping {0} od {1}", r.getArgument(0), r.Id_pda);
                        return Odpowiedz(0);
                    }
                    if (bilet == 0 || r.Tics != bilet)
                        return new Error(0, "Sesja wygasła, należy zalogować się ponownie.");
                    object wynik = Metoda(metoda, r);
                    m.ZapiszStan();
                    return Odpowiedz(wynik);
                }
                catch (MissingMethodException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    return new Error(0, e.Message);
                }
            }
        }

        static Response Odpowiedz(object wynik)
        {
            Response res = new Response();
            res.addArgument(wynik);
            return res;
        }

        object Metoda(string metoda, Request r)
        {
            switch (metoda)
            {
                case "GetCechaKh": return m.CechaKh;
                case "FindKontrahent": return SzukajKh(r);
                case "FindKontrahentInsTYNKT": return SzukajKhInstynkt(r);
                case "getMoreKontrahent": return PorcjaKh((int)r.getArgument(0), (bool)r.getArgument(1));
                case "ViewKontrahentDetails": return Kh((int)r.getArgument(0));
                case "ZwrocInformacjeOPrzeterminowanychPlatnosciach": return Przeterminowane((int)r.getArgument(0));
                case "UpdateKontrahent": return ZmienKh((Kontrahent)r.getArgument(0));
                case "addKontrahent": return DodajKh((Kontrahent)r.getArgument(0));
                case "SumyZINKontrahenta": return SumyZIN((int)r.getArgument(0));
                case "LiczbaKontrahentowDoAktualizacji": return Liczba('K');
                case "ZwrocKontrahentaDoAktualizacji": return (KontrahentSyncInfo)Nastepna('K', r);
                case "SprawdzCzyBylaZmiana": return ZmianaKh((int)r.getArgument(0));
                case "PotwierdzAktualizacjeKontrahenta":
                case "PotwierdzAktualizacje":
                    m.Potwierdz(pda, (int)r.getArgument(1));
                    return true;
                case "OznaczWszystkichKontrahentowDoSynchronizacji": m.OznaczWszystkie(pda, 'K'); return true;

                case "ViewKompletDetails": return Komplet((int)r.getArgument(0));
                case "CheckTableModtimes": return ZmienioneSlowniki((long)r.getArgument(0));
                case "GetTable": return Slownik((int)r.getArgument(0));
                case "FindTowar": return SzukajTw(r);
                case "FindTowarInsTYNKT": return SzukajTwInstynkt(r);
                case "getMoreTowar": return PorcjaTw((int)r.getArgument(0));
                case "ViewTowarDetails": return Tw((int)r.getArgument(0));
                case "ZwrocIdTowaru": return IdTowaru((string)r.getArgument(0));
                case "SprawdzCzyBylaZmianaTw": return ZmianaTw((int)r.getArgument(0));
                case "OznaczWszystkieTowaryDoSynchronizacji": m.OznaczWszystkie(pda, 'T'); return true;
                case "LiczbaTowarowDoAktualizacji": return Liczba('T');
                case "ZwrocTowarDoAktualizacji": return (TowarSyncInfo)Nastepna('T', r);
                case "StanyTowarow": return (m.Towary.Count + PorcjaStanow - 1) / PorcjaStanow;
                case "GetMoreStany": return Stany((int)r.getArgument(0));
                case "OznaczWszystkieZdjeciaDoSynchronizacji": m.OznaczWszystkie(pda, 'Z'); return true;
                case "LiczbaZdjecDoAktualizacji": return Liczba('Z');
                case "ZwrocZdjecieDoAktualizacji": return NastepneZdjecie((int)r.getArgument(0), (int)r.getArgument(1));

                case "WystawDokument": return Wystaw((Dokument)r.getArgument(0));
                case "PrzeslijDokument":
                    wToku = (Dokument)r.getArgument(0);
                    wToku.Pozycje = new ArrayList();
                    return true;
                case "DodajPozycje":
                    if (wToku == null) throw new BladSerwera("Nie przesłano nagłówka dokumentu");
                    wToku.Pozycje.AddRange(((PaczkaPozycji)r.getArgument(0)).Pozycje);
                    return true;
                case "ZakonczWystawianieDokummentu":
                    if (wToku == null) throw new BladSerwera("Nie przesłano nagłówka dokumentu");
                    Dokument d = wToku;
                    wToku = null;
                    return Wystaw(d);
                case "PotwierdzDokument": return m.Dokumenty.Values.Any(x => x.GUID == (string)r.getArgument(0));
                case "findDokument": return SzukajDok(r);
                case "getMoreDokument": return PorcjaDok((int)r.getArgument(0));
                case "viewDokumentDetails": return Dok((int)r.getArgument(0));
                case "GetDocToSynchronize": return DoSynchronizacji((Hashtable)r.getArgument(0));
                case "GetDocKwotyPozostale": return KwotyPozostale((Hashtable)r.getArgument(0));
                case "GetNaglowkiDokumentow": return Naglowki(r);
                case "wystawKP": return WystawKP((KP)r.getArgument(0));
                case "PotwierdzKP": return m.KPs.Values.Any(x => x.GUID == (string)r.getArgument(0));

                case "printDokument": return Wydruk((int)r.getArgument(0), (byte)r.getArgument(1), (bool)r.getArgument(2));
                case "printDokuments": return Wydruki((ArrayList)r.getArgument(0), (byte)r.getArgument(1), (bool)r.getArgument(2));
                case "wyslijEmail": return WyslijEmail((int)r.getArgument(0), (string)r.getArgument(1), (bool)r.getArgument(2));
                default: throw new MissingMethodException("RemoteObject", metoda);
            }
        }

        #region Logowanie

        APPVersion Wersja(APPVersion klient)
        {
            return new APPVersion
            {
                ProductVersion = m.Wersja,
                ServerAllowConnection = new Version(klient.ProductVersion) >= new Version(m.WersjaMin),
                SystemHandlowyZgodny = !klient.NavireoKlient
            };
        }

        /// <summary>
        /// Checks the password's hashes as the program's Kryptografia makes them (Base64 of SHA-1
        /// and of MD5 over UTF-8); a wrong one answers Error 1 (Common.Errors.ErrorList).
        /// </summary>
        object Loguj(LoginRequest r, string klucz)
        {
            bool ok;
            using (SHA1 sha1 = SHA1.Create())
                ok = r.Sha1Pass == Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(m.Haslo)));
            using (MD5 md5 = MD5.Create())
                ok &= klucz == Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(m.Haslo)));
            if (!ok)
                return new Error(1, "Nieprawidłowe hasło.");
            pda = r.Id_pda ?? "";
            bilet = DateTime.Now.Ticks;
            return new LoginResponse
            {
                Time = bilet,
                GUID = m.Guid,
                IdMagazynu = m.IdMagazynu,
                EmailOK = m.Email,
                CechaKh = m.CechaKh,
                Blokada = m.Blokada,
                Rola = m.Rola
            };
        }

        #endregion

        #region Kontrahenci

        static bool Zawiera(string tekst, string klucz)
        {
            return tekst != null && Magazyn.Kultura.CompareInfo.IndexOf(tekst, klucz, System.Globalization.CompareOptions.IgnoreCase) >= 0;
        }

        static bool Pusty(object o)
        {
            return String.IsNullOrEmpty((string)o);
        }

        /// <summary>
        /// Keeps the results for the getMore call and answers [count, number of portions].
        /// </summary>
        static ArrayList Wynik<T>(List<T> wyniki, int porcja)
        {
            if (porcja <= 0) throw new BladSerwera("Nieprawidłowy rozmiar porcji");
            return new ArrayList { wyniki.Count, (wyniki.Count + porcja - 1) / porcja };
        }

        static IEnumerable<T> Porcja<T>(List<T> wyniki, int nr, int porcja)
        {
            return wyniki.Skip(nr * porcja).Take(porcja);
        }

        IEnumerable<Kontrahent> KhUzytkownika()
        {
            return m.Kontrahenci.Values.Where(k => m.CechaKh < 0 || k.Cechy.Contains(m.CechaKh));
        }

        ArrayList ZapamietajKh(IEnumerable<Kontrahent> wyniki, int porcja, int sortuj)
        {
            wynikiKh = wyniki.OrderBy(k => sortuj == 1 ? k.Nazwa : k.Symbol, StringComparer.Create(Magazyn.Kultura, true)).ThenBy(k => k.id).ToList();
            porcjaKh = porcja;
            return Wynik(wynikiKh, porcja);
        }

        ArrayList SzukajKh(Request r)
        {
            object nazwa = r.getArgument(0), ulica = r.getArgument(1), miejscowosc = r.getArgument(2), nip = r.getArgument(3);
            int grupa = (int)r.getArgument(4), cecha = (int)r.getArgument(5);
            return ZapamietajKh(KhUzytkownika().Where(k =>
                (Pusty(nazwa) || Zawiera(k.Nazwa, (string)nazwa) || Zawiera(k.Symbol, (string)nazwa) || Zawiera(k.PelnaNazwa, (string)nazwa))
                && (Pusty(ulica) || Zawiera(k.Ulica, (string)ulica))
                && (Pusty(miejscowosc) || Zawiera(k.Miejscowosc, (string)miejscowosc))
                && (Pusty(nip) || Zawiera(k.NIP, (string)nip))
                && (grupa <= -2 || k.Grupa == grupa)
                && (cecha <= -1 || k.Cechy.Contains(cecha))),
                (int)r.getArgument(6), (int)r.getArgument(7));
        }

        ArrayList SzukajKhInstynkt(Request r)
        {
            string klucz = (string)r.getArgument(0) ?? "";
            return ZapamietajKh(KhUzytkownika().Where(k => Zawiera(k.Symbol, klucz) || Zawiera(k.Nazwa, klucz) || Zawiera(k.PelnaNazwa, klucz)
                || Zawiera(k.Miejscowosc, klucz) || Zawiera(k.Ulica, klucz) || Zawiera(k.NIP, klucz)),
                (int)r.getArgument(1), (int)r.getArgument(2));
        }

        DataTable PorcjaKh(int nr, bool tylkoId)
        {
            DataTable t = new DataTable("Kontrahenci");
            if (tylkoId)
            {
                t.Columns.Add("Id", typeof(int));
                foreach (Kontrahent k in wynikiKh) t.Rows.Add(k.id);
                return t;
            }
            t.Columns.Add("Symbol", typeof(string));
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Id", typeof(int));
            foreach (Kontrahent k in Porcja(wynikiKh, nr, porcjaKh)) t.Rows.Add(k.Symbol, k.Nazwa, k.id);
            return t;
        }

        Kontrahent Kh(int id)
        {
            Kontrahent k;
            if (!m.Kontrahenci.TryGetValue(id, out k)) throw new BladSerwera("Brak kontrahenta w bazie danych");
            return k;
        }

        static bool Sprzedaz(Dokument d)
        {
            return d.TypDokumentu == 2 || d.TypDokumentu == 4 || d.TypDokumentu == 21;
        }

        IEnumerable<Dokument> Naleznosci(int khId)
        {
            return m.Dokumenty.Values.Where(d => d.KontrahentId == khId && d.PozostaloDoZaplaty > 0).OrderBy(d => d.PlatnoscKredytTerminRealizacji).ThenBy(d => d.Dok_Id);
        }

        PrzeterminowanePlatnosci Przeterminowane(int khId)
        {
            int dni = Kh(khId).KredytMaksLiczbaDniSpoznienia;
            List<Dokument> po = Naleznosci(khId).Where(d => d.PlatnoscKredytTerminRealizacji.AddDays(dni) < DateTime.Today).ToList();
            return new PrzeterminowanePlatnosci(po.Count, po.Sum(d => d.PozostaloDoZaplaty),
                po.Count == 0 ? DateTime.MaxValue : po[0].PlatnoscKredytTerminRealizacji);
        }

        DataTable SumyZIN(int khId)
        {
            List<Dokument> dok = m.Dokumenty.Values.Where(d => d.KontrahentId == khId).ToList();
            DataTable t = new DataTable("Sumy");
            t.Columns.Add("Wartosc", typeof(decimal));
            t.Rows.Add(dok.Where(Sprzedaz).Sum(d => d.PozostaloDoZaplaty));
            t.Rows.Add(dok.Where(d => d.TypDokumentu == 10).Sum(d => d.PozostaloDoZaplaty));
            t.Rows.Add(m.KPs.Values.Where(k => k.KontrahentId == khId).Sum(k => k.WartoscPoczatkowaWaluta));
            t.Rows.Add(0m);
            t.Rows.Add((decimal)dok.Count(d => Sprzedaz(d) && d.PozostaloDoZaplaty > 0));
            return t;
        }

        /// <summary>
        /// Stores the device's copy; the device has this version, and so (the newest number being
        /// kept) also the change it had been told of.
        /// </summary>
        bool ZmienKh(Kontrahent k)
        {
            Kh(k.id);
            Uzupelnij(k);
            if (m.Kontrahenci.Values.Any(x => x.id != k.id && x.Symbol == k.Symbol))
                throw new BladSerwera("Kontrahent o symbolu " + k.Symbol + " już istnieje");
            m.Kontrahenci[k.id] = k;
            m.Zmiana('K', k.id, false);
            m.Potwierdz(pda, m.NrZmiany('K', k.id));
            return true;
        }

        int DodajKh(Kontrahent k)
        {
            if (String.IsNullOrEmpty(k.Symbol)) throw new BladSerwera("Symbol kontrahenta jest wymagany");
            Uzupelnij(k);
            if (m.Kontrahenci.Values.Any(x => x.Symbol == k.Symbol))
                throw new BladSerwera("Kontrahent o symbolu " + k.Symbol + " już istnieje");
            k.id = m.Kontrahenci.Count == 0 ? 1 : m.Kontrahenci.Keys.Max() + 1;
            m.Kontrahenci[k.id] = k;
            m.Zmiana('K', k.id, false);
            m.Potwierdz(pda, m.NrZmiany('K', k.id));
            return k.id;
        }

        static void Uzupelnij(Kontrahent k)
        {
            if (k.Telefony == null) k.Telefony = new ArrayList();
            if (k.Cechy == null) k.Cechy = new ArrayList();
        }

        KontrahentSyncInfo ZmianaKh(int id)
        {
            Kontrahent k;
            if (!m.Kontrahenci.TryGetValue(id, out k))
                return new KontrahentSyncInfo(id, (int)KontrahentSyncInfo.RodzajZmianyEnum.usuniety, new Kontrahent { id = id }, m.NrZmiany('K', id));
            if (m.Oczekuje(pda, 'K', id))
                return new KontrahentSyncInfo(id, (int)KontrahentSyncInfo.RodzajZmianyEnum.nowyLubZmieniony, k, m.NrZmiany('K', id));
            return new KontrahentSyncInfo(id, (int)KontrahentSyncInfo.RodzajZmianyEnum.koniecZmian, null, 0);
        }

        #endregion

        #region Kolejki zmian

        int Liczba(char rodzaj)
        {
            kolejki[rodzaj] = new Queue<int>(m.Oczekujace(pda, rodzaj));
            return kolejki[rodzaj].Count;
        }

        /// <summary>
        /// Next change of the device's queue; two arguments (id, change number) confirm the one
        /// handed out before. After the last change comes the end marker.
        /// </summary>
        object Nastepna(char rodzaj, Request r)
        {
            if (r.getArgument(1) != null) m.Potwierdz(pda, (int)r.getArgument(1));
            if (!kolejki.ContainsKey(rodzaj)) Liczba(rodzaj);
            Queue<int> kolejka = kolejki[rodzaj];
            if (kolejka.Count == 0)
            {
                kolejki.Remove(rodzaj);
                return rodzaj == 'K'
                    ? (object)new KontrahentSyncInfo(0, (int)KontrahentSyncInfo.RodzajZmianyEnum.koniecZmian, null, 0)
                    : new TowarSyncInfo(0, (int)TowarSyncInfo.RodzajZmianyEnum.koniecZmian, null, 0);
            }
            int id = kolejka.Dequeue();
            return rodzaj == 'K' ? (object)ZmianaKh(id) : ZmianaTw(id);
        }

        TowarSyncInfo ZmianaTw(int id)
        {
            Towar tw;
            if (!m.Towary.TryGetValue(id, out tw))
                return new TowarSyncInfo(id, (int)TowarSyncInfo.RodzajZmianyEnum.usuniety, new Towar { id = id }, m.NrZmiany('T', id));
            if (!m.Oczekuje(pda, 'T', id))
                return new TowarSyncInfo(id, (int)TowarSyncInfo.RodzajZmianyEnum.koniecZmian, null, 0);
            return new TowarSyncInfo(id, (int)(m.TylkoStan(pda, id) ? TowarSyncInfo.RodzajZmianyEnum.zmianaIlosci : TowarSyncInfo.RodzajZmianyEnum.nowyLubZmieniony),
                tw, m.NrZmiany('T', id));
        }

        ZmianaZdjecia NastepneZdjecie(int szerokosc, int wysokosc)
        {
            if (!kolejki.ContainsKey('Z')) Liczba('Z');
            if (kolejki['Z'].Count == 0)
            {
                kolejki.Remove('Z');
                return new ZmianaZdjecia { ZmianaZdjeciaEnum = (int)ZmianaZdjeciaEnum.koniecZmian };
            }
            int id = kolejki['Z'].Dequeue();
            return new ZmianaZdjecia
            {
                Id = id,
                IdTowaru = id,
                IdZmiany = id,
                NumerZmiany = m.NrZmiany('Z', id),
                ZmianaZdjeciaEnum = (int)ZmianaZdjeciaEnum.zmieniono,
                Zdejcie = Zmniejsz(m.Zdjecia[id], szerokosc, wysokosc)
            };
        }

        /// <summary>
        /// The picture scaled down to fit szerokosc x wysokosc, aspect kept; a smaller one as it is.
        /// </summary>
        static byte[] Zmniejsz(byte[] zdjecie, int szerokosc, int wysokosc)
        {
            using (Image obraz = Image.FromStream(new MemoryStream(zdjecie)))
            {
                double skala = Math.Min((double)szerokosc / obraz.Width, (double)wysokosc / obraz.Height);
                if (skala >= 1) return zdjecie;
                using (Bitmap maly = new Bitmap(obraz, Math.Max(1, (int)(obraz.Width * skala)), Math.Max(1, (int)(obraz.Height * skala))))
                {
                    MemoryStream wynik = new MemoryStream();
                    maly.Save(wynik, ImageFormat.Png);
                    return wynik.ToArray();
                }
            }
        }

        #endregion

        #region Towary

        DataTable Komplet(int id)
        {
            DataTable t = new DataTable("Komplet");
            t.Columns.Add("Symbol", typeof(string));
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Ilosc", typeof(decimal));
            t.Columns.Add("Id", typeof(int));
            List<KeyValuePair<int, decimal>> skladniki;
            if (m.Komplety.TryGetValue(id, out skladniki))
                foreach (KeyValuePair<int, decimal> s in skladniki)
                    t.Rows.Add(m.Towary[s.Key].Symbol, m.Towary[s.Key].Nazwa, s.Value, s.Key);
            return t;
        }

        /// <summary>
        /// Empty when nothing changed since czas; else the newest time (8 bytes, low byte first)
        /// and the code of every table changed since.
        /// </summary>
        byte[] ZmienioneSlowniki(long czas)
        {
            List<byte> wynik = new List<byte>();
            long najnowszy = czas;
            foreach (KeyValuePair<TableEnum, long> c in m.CzasySlownikow)
                if (c.Value > czas)
                {
                    wynik.Add((byte)c.Key);
                    najnowszy = Math.Max(najnowszy, c.Value);
                }
            if (wynik.Count > 0) wynik.InsertRange(0, BitConverter.GetBytes(najnowszy));
            return wynik.ToArray();
        }

        DataTable Slownik(int kod)
        {
            DataTable t;
            if (!m.Slowniki.TryGetValue((TableEnum)kod, out t)) throw new BladSerwera("Nieznana tabela " + kod);
            return t;
        }

        ArrayList ZapamietajTw(Func<Towar, bool> warunek, int porcja, bool nieZerowe, int sortuj, int poziom, bool zVat)
        {
            wynikiTw = m.Towary.Values.Where(t => !t.Zablokowany && t.Mobilny && (!nieZerowe || t.IloscDostepna > 0) && warunek(t))
                .OrderBy(t => sortuj == 1 ? t.Nazwa : t.Symbol, StringComparer.Create(Magazyn.Kultura, true)).ThenBy(t => t.id).ToList();
            porcjaTw = porcja;
            poziomCen = poziom;
            brutto = zVat;
            return Wynik(wynikiTw, porcja);
        }

        ArrayList SzukajTw(Request r)
        {
            object tekst = r.getArgument(0), opis = r.getArgument(3);
            int rodzaj = (int)r.getArgument(1), grupa = (int)r.getArgument(2);
            return ZapamietajTw(t => (Pusty(tekst) || Zawiera(t.Symbol, (string)tekst) || Zawiera(t.Nazwa, (string)tekst))
                && (rodzaj <= -1 || t.Rodzaj == rodzaj) && (grupa <= -2 || t.Grupa == grupa) && (Pusty(opis) || Zawiera(t.Opis, (string)opis)),
                (int)r.getArgument(4), (bool)r.getArgument(5), (int)r.getArgument(6), (int)r.getArgument(7), (bool)r.getArgument(8));
        }

        ArrayList SzukajTwInstynkt(Request r)
        {
            string klucz = (string)r.getArgument(0) ?? "";
            return ZapamietajTw(t => Zawiera(t.Symbol, klucz) || Zawiera(t.Nazwa, klucz) || Zawiera(t.KodKreskowy, klucz)
                || t.KodyKreskowe.Cast<string>().Any(k => Zawiera(k, klucz)),
                (int)r.getArgument(1), (bool)r.getArgument(2), (int)r.getArgument(3), (int)r.getArgument(4), (bool)r.getArgument(5));
        }

        DataTable PorcjaTw(int nr)
        {
            DataTable t = new DataTable("Towary");
            t.Columns.Add("Symbol", typeof(string));
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Dostepne", typeof(decimal));
            t.Columns.Add("Rezerwacja", typeof(decimal));
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Cena", typeof(decimal));
            t.Columns.Add("Flaga", typeof(int));
            foreach (Towar tw in Porcja(wynikiTw, nr, porcjaTw))
            {
                Cena c = (Cena)tw.Ceny[poziomCen];
                t.Rows.Add(tw.Symbol, tw.Nazwa, tw.IloscDostepna, tw.IloscZarezerwowana, tw.id,
                    c == null ? 0m : brutto ? c.brutto : c.netto, tw.FlagaWlasna == null ? -1 : tw.FlagaWlasna.Ikona);
            }
            return t;
        }

        Towar Tw(int id)
        {
            Towar tw;
            if (!m.Towary.TryGetValue(id, out tw)) throw new BladSerwera("Brak towaru w bazie danych");
            return tw;
        }

        int IdTowaru(string kod)
        {
            Towar tw = m.Towary.Values.FirstOrDefault(t => t.KodKreskowy == kod || t.KodyKreskowe.Contains(kod));
            return tw == null ? -1 : tw.id;
        }

        DataTable Stany(int nr)
        {
            DataTable t = new DataTable("Stany");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Dostepne", typeof(decimal));
            t.Columns.Add("Zarezerwowane", typeof(decimal));
            foreach (Towar tw in Porcja(m.Towary.Values.ToList(), nr, PorcjaStanow))
                t.Rows.Add(tw.id, tw.IloscDostepna, tw.IloscZarezerwowana);
            return t;
        }

        #endregion

        #region Dokumenty

        /// <summary>
        /// The number from the parts Obiekty.Dokument.GenerujNumer takes: extension, warehouse,
        /// month and year, each after a '/' when set.
        /// </summary>
        static string Symbol(string mnemonik, int numer, DataRow numeracja, DateTime data)
        {
            string rozszerzenie = numeracja["Rozszerzenie"] as string, magazyn = numeracja["Magazyn"] as string;
            return String.Format("{0} {1}{2}{3}{4}{5}", mnemonik, numer,
                String.IsNullOrEmpty(rozszerzenie) ? "" : "/" + rozszerzenie, String.IsNullOrEmpty(magazyn) ? "" : "/" + magazyn,
                (bool)numeracja["Miesiac"] ? "/" + data.Month.ToString("D2") : "", (bool)numeracja["Rok"] ? "/" + data.Year : "");
        }

        /// <summary>
        /// Keeps the document with its number and id, moves the stock of its items and answers
        /// [symbol, id, timestamp] as strings. A document sent again (same GUID) is not issued twice.
        /// The first document fulfilling an order (Realizowany) releases the order's reservation
        /// and marks it fulfilled.
        /// </summary>
        ArrayList Wystaw(Dokument d)
        {
            Dokument byl = m.Dokumenty.Values.FirstOrDefault(x => x.GUID == d.GUID);
            if (byl == null)
            {
                if (String.IsNullOrEmpty(d.GUID)) throw new BladSerwera("Dokument nie ma identyfikatora GUID");
                if (d.Pozycje == null || d.Pozycje.Count == 0) throw new BladSerwera("Dokument nie ma pozycji");
                if (d.KontrahentId > 0) Kh(d.KontrahentId);
                foreach (Pozycja p in d.Pozycje) Tw(p.TowarId);
                string mnemonik = d.TypDokumentuToMnemonik();
                d.Numer = m.NastepnyNumer(d.TypDokumentu);
                d.Symbol = Symbol(mnemonik, d.Numer, m.Numeracja(d.TypDokumentu), d.DataWystawienia);
                d.Dok_Id = m.Dokumenty.Count == 0 ? 1 : m.Dokumenty.Keys.Max() + 1;
                d.Timestamp = DateTime.Now.Ticks;
                d.PozostaloDoZaplaty = Sprzedaz(d) ? d.PlatnoscKredytKwota : 0;
                if (d.PolaWlasne == null) d.PolaWlasne = new ArrayList();
                foreach (Pozycja p in d.Pozycje)
                {
                    Towar tw = m.Towary[p.TowarId];
                    if (tw.Rodzaj == (int)Towar.RodzajeEnum.Usługa) continue;
                    if (d.TypDokumentu == 16) tw.IloscZarezerwowana += p.Ilosc;
                    else if (d.TypDokumentu == 10) tw.IloscDostepna += p.Ilosc;
                    else tw.IloscDostepna -= p.Ilosc;
                    m.Zmiana('T', tw.id, true);
                }
                Dokument zamowienie;
                if (m.Dokumenty.TryGetValue(d.Realizowany, out zamowienie) && zamowienie.TypDokumentu == 16
                    && zamowienie.StatusDokumentu != (int)StatusDokumentuEnum.Zrealizowany)
                {
                    foreach (Pozycja p in zamowienie.Pozycje)
                    {
                        Towar tw = m.Towary[p.TowarId];
                        if (tw.Rodzaj == (int)Towar.RodzajeEnum.Usługa) continue;
                        tw.IloscZarezerwowana -= p.Ilosc;
                        m.Zmiana('T', tw.id, true);
                    }
                    zamowienie.StatusDokumentu = (int)StatusDokumentuEnum.Zrealizowany;
                    zamowienie.Timestamp = DateTime.Now.Ticks;
                }
                m.Dokumenty[d.Dok_Id] = d;
                m.WystawilDok[d.Dok_Id] = pda;
                byl = d;
            }
            return new ArrayList { byl.Symbol, byl.Dok_Id.ToString(), byl.Timestamp.ToString() };
        }

        Dokument Dok(int id)
        {
            Dokument d;
            if (!m.Dokumenty.TryGetValue(id, out d)) throw new BladSerwera(BrakDokumentu);
            return d;
        }

        ArrayList ZapamietajDok(IEnumerable<Dokument> wyniki, int porcja, bool czyNaglowki)
        {
            wynikiDok = wyniki.ToList();
            porcjaDok = porcja;
            naglowki = czyNaglowki;
            return Wynik(wynikiDok, porcja);
        }

        /// <summary>
        /// Filters as the device's own local search does (DokumentyLocal.FindDokuments).
        /// </summary>
        ArrayList SzukajDok(Request r)
        {
            DateTime od = ((DateTime)r.getArgument(0)).Date, doDnia = ((DateTime)r.getArgument(1)).Date;
            int khId = (int)r.getArgument(2), typ = (int)r.getArgument(3), podtyp = (int)r.getArgument(4);
            bool naleznosci = (bool)r.getArgument(5), tylkoMoje = (bool)r.getArgument(7), przeterminowane = (bool)r.getArgument(8);
            int sortuj = (int)r.getArgument(9);
            IEnumerable<Dokument> wyniki = m.Dokumenty.Values.Where(d =>
                d.DataWystawienia.Date >= od && d.DataWystawienia.Date <= doDnia
                && (khId == -1 || d.KontrahentId == khId)
                && (typ < 0 || d.TypDokumentu == typ && (typ != 21 || d.PodtypDokumentu == podtyp))
                && (!naleznosci || d.PozostaloDoZaplaty != 0 && (!przeterminowane || d.PlatnoscKredytTerminRealizacji < DateTime.Today))
                && (!tylkoMoje || m.WystawilDok[d.Dok_Id] == pda));
            switch (sortuj)
            {
                case 1: wyniki = wyniki.OrderBy(d => d.DataWystawienia).ThenBy(d => d.Dok_Id); break;
                case 2: wyniki = wyniki.OrderByDescending(d => d.PlatnoscKredytTerminRealizacji).ThenByDescending(d => d.Dok_Id); break;
                case 3: wyniki = wyniki.OrderBy(d => d.PlatnoscKredytTerminRealizacji).ThenBy(d => d.Dok_Id); break;
                default: wyniki = wyniki.OrderByDescending(d => d.DataWystawienia).ThenByDescending(d => d.Dok_Id); break;
            }
            return ZapamietajDok(wyniki, (int)r.getArgument(6), false);
        }

        int Naglowki(Request r)
        {
            DataTable pomin = (DataTable)r.getArgument(0), kh = (DataTable)r.getArgument(2);
            DateTime od = (DateTime)r.getArgument(1);
            bool naleznosci = (bool)r.getArgument(3), wszyscy = (bool)r.getArgument(4);
            HashSet<int> pominIds = new HashSet<int>(pomin.Rows.Cast<DataRow>().Select(w => Convert.ToInt32(w[0])));
            HashSet<int> khIds = kh == null || kh.Columns.Count == 0 ? new HashSet<int>() : new HashSet<int>(kh.Rows.Cast<DataRow>().Select(w => Convert.ToInt32(w[0])));
            return (int)ZapamietajDok(m.Dokumenty.Values.Where(d => d.DataWystawienia >= od && !pominIds.Contains(d.Dok_Id)
                && (wszyscy || khIds.Contains(d.KontrahentId)) && (!naleznosci || d.PozostaloDoZaplaty != 0))
                .OrderByDescending(d => d.DataWystawienia).ThenByDescending(d => d.Dok_Id), (int)r.getArgument(5), true)[1];
        }

        DataTable PorcjaDok(int nr)
        {
            DataTable t = new DataTable("Dokumenty");
            if (naglowki)
            {
                foreach (string[] c in new[] { "Id:int", "Symbol", "DataWyst:data", "Nazwa", "Wartosc:decimal", "Pozostalo:decimal", "Termin:data", "KhId:int", "Typ:int", "Podtyp:int", "Moj:bool", "Numer:int", "Rozszerzenie", "Flaga:int" }.Select(k => k.Split(':')))
                    t.Columns.Add(c[0], c.Length == 1 ? typeof(string) : Magazyn.Typy[c[1]]);
                foreach (Dokument d in Porcja(wynikiDok, nr, porcjaDok))
                    t.Rows.Add(d.Dok_Id, d.Symbol, d.DataWystawienia, d.NazwaPelnaKontrahenta, d.PlatnoscGotowkaKwota + d.PlatnoscKredytKwota,
                        d.PozostaloDoZaplaty, d.PlatnoscKredytTerminRealizacji, d.KontrahentId, d.TypDokumentu, d.PodtypDokumentu,
                        m.WystawilDok[d.Dok_Id] == pda, d.Numer, d.Rozszerzenie ?? "", d.FlagaWlasna == null ? -1 : d.FlagaWlasna.Id);
                return t;
            }
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("NrPelny", typeof(string));
            t.Columns.Add("DataWyst", typeof(DateTime));
            t.Columns.Add("NazwaPelna", typeof(string));
            t.Columns.Add("Wartosc", typeof(decimal));
            t.Columns.Add("PozostaloDoZaplaty", typeof(decimal));
            t.Columns.Add("TerminPl", typeof(DateTime));
            t.Columns.Add("KhId", typeof(int));
            t.Columns.Add("moj", typeof(int));
            t.Columns.Add("Typ", typeof(int));
            t.Columns.Add("Podtyp", typeof(int));
            t.Columns.Add("Flaga", typeof(int));
            foreach (Dokument d in Porcja(wynikiDok, nr, porcjaDok))
                t.Rows.Add(d.Dok_Id, d.Symbol, d.DataWystawienia, d.NazwaPelnaKontrahenta, d.PlatnoscGotowkaKwota + d.PlatnoscKredytKwota,
                    d.PozostaloDoZaplaty, d.PlatnoscKredytTerminRealizacji, d.KontrahentId, m.WystawilDok[d.Dok_Id] == pda ? 1 : 0,
                    d.TypDokumentu, d.PodtypDokumentu, d.FlagaWlasna == null ? -1 : d.FlagaWlasna.Ikona);
            return t;
        }

        /// <summary>
        /// Ids whose kept timestamp differs from the device's, or that are no longer kept.
        /// </summary>
        ArrayList DoSynchronizacji(Hashtable znaczniki)
        {
            ArrayList ids = new ArrayList();
            foreach (DictionaryEntry e in znaczniki)
            {
                Dokument d;
                int id = Convert.ToInt32(e.Key);
                if (!m.Dokumenty.TryGetValue(id, out d) || d.Timestamp != Convert.ToInt64(e.Value)) ids.Add(id);
            }
            return ids;
        }

        Hashtable KwotyPozostale(Hashtable kwoty)
        {
            Hashtable zmienione = new Hashtable();
            foreach (DictionaryEntry e in kwoty)
            {
                Dokument d;
                if (m.Dokumenty.TryGetValue(Convert.ToInt32(e.Key), out d) && d.PozostaloDoZaplaty != Convert.ToDecimal(e.Value))
                    zmienione[d.Dok_Id] = d.PozostaloDoZaplaty;
            }
            return zmienione;
        }

        /// <summary>
        /// Keeps the KP with its number and settles the customer's receivables with it: the one
        /// document named, or (-2) the overdue ones, or (-1) all, oldest due date first.
        /// Rozliczenia holds each settled document's new remaining amount.
        /// </summary>
        KPResult WystawKP(KP kp)
        {
            KP byl = m.KPs.Values.FirstOrDefault(x => x.GUID == kp.GUID);
            Hashtable rozliczenia = new Hashtable();
            if (byl == null)
            {
                if (String.IsNullOrEmpty(kp.GUID)) throw new BladSerwera("KP nie ma identyfikatora GUID");
                if (kp.WartoscPoczatkowaWaluta <= 0) throw new BladSerwera("Kwota KP musi być większa od zera");
                Kh(kp.KontrahentId);
                IEnumerable<Dokument> doRozliczenia;
                if (kp.IdNaleznosci > 0)
                {
                    Dokument d = Dok(kp.IdNaleznosci);
                    if (d.KontrahentId != kp.KontrahentId) throw new BladSerwera("Dokument należy do innego kontrahenta");
                    doRozliczenia = new[] { d };
                    if (String.IsNullOrEmpty(kp.Tytulem)) kp.Tytulem = "Zapłata za " + d.Symbol;
                }
                else
                {
                    doRozliczenia = Naleznosci(kp.KontrahentId).Where(d => kp.IdNaleznosci != -2 || d.PlatnoscKredytTerminRealizacji < DateTime.Today).ToList();
                    if (String.IsNullOrEmpty(kp.Tytulem)) kp.Tytulem = "Zapłata należności";
                }
                decimal reszta = kp.WartoscPoczatkowaWaluta;
                foreach (Dokument d in doRozliczenia)
                {
                    decimal kwota = Math.Min(reszta, d.PozostaloDoZaplaty);
                    if (kwota <= 0) continue;
                    d.PozostaloDoZaplaty -= kwota;
                    reszta -= kwota;
                    rozliczenia[d.Dok_Id] = d.PozostaloDoZaplaty;
                }
                kp.Id = m.KPs.Count == 0 ? 1 : m.KPs.Keys.Max() + 1;
                int numer = m.NastepnyNumer(17);
                kp.NumerKP = Symbol("KP", numer, m.Numeracja(17), kp.Data);
                m.KPs[kp.Id] = kp;
                byl = kp;
            }
            return new KPResult { Id = byl.Id, NumerPelny = byl.NumerKP, Tytulem = byl.Tytulem, Wartosc = byl.WartoscPoczatkowaWaluta, Rozliczenia = rozliczenia };
        }

        #endregion

        #region Wydruki i poczta

        string Tekst(int id, bool kp, out string numer)
        {
            DataRow firma = m.Slowniki[TableEnum.DanePodmiotu].Rows[0];
            if (kp)
            {
                KP k;
                if (!m.KPs.TryGetValue(id, out k)) throw new BladSerwera(BrakDokumentu);
                numer = k.NumerKP;
                return Druk.KP(k, firma);
            }
            Dokument d = Dok(id);
            numer = d.Symbol;
            return Druk.Dokument(d, firma);
        }

        Wydruk Wydruk(int id, byte typ, bool kp)
        {
            if (typ != (byte)Obiekty.Wydruk.TypWydruku.TEKSTOWY) throw new BladSerwera("Serwer tworzy tylko wydruki tekstowe");
            string numer;
            string tekst = Tekst(id, kp, out numer);
            return new Wydruk(null, Encoding.UTF8.GetBytes(tekst), Obiekty.Wydruk.TypWydruku.TEKSTOWY, numer);
        }

        /// <summary>
        /// All the documents' printouts in one text; Numer lists the ones that failed.
        /// </summary>
        Wydruk Wydruki(ArrayList ids, byte typ, bool kp)
        {
            if (typ != (byte)Obiekty.Wydruk.TypWydruku.TEKSTOWY) throw new BladSerwera("Serwer tworzy tylko wydruki tekstowe");
            StringBuilder tekst = new StringBuilder(), bledy = new StringBuilder();
            foreach (int id in ids)
            {
                string numer;
                try { tekst.Append(Tekst(id, kp, out numer)).Append('\f'); }
                catch (BladSerwera e) { bledy.AppendFormat("{0} (id {1})\n", e.Message, id); }
            }
            return new Wydruk(null, Encoding.UTF8.GetBytes(tekst.ToString()), Obiekty.Wydruk.TypWydruku.TEKSTOWY, bledy.ToString());
        }

        /// <summary>
        /// Writes the message with the document's printout into the outbox folder.
        /// </summary>
        bool WyslijEmail(int id, string email, bool kp)
        {
            if (!m.Email) throw new BladSerwera("Na serwerze nie skonfigurowano poczty");
            if (String.IsNullOrEmpty(email) || !email.Contains("@")) throw new BladSerwera("Nieprawidłowy adres e-mail");
            string numer;
            string tekst = Tekst(id, kp, out numer);
            Directory.CreateDirectory(m.KatalogPoczty);
            string plik = Path.Combine(m.KatalogPoczty, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + numer.Replace('/', '_').Replace(' ', '_') + ".eml");
            File.WriteAllText(plik, "To: " + email + "\r\nSubject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(numer)) + "?=\r\n"
                + "Content-Type: text/plain; charset=utf-8\r\n\r\n" + tekst, new UTF8Encoding(false));
            return true;
        }

        #endregion
    }
}
