// Stands in for the office's sales server: its store of customers, products, dictionaries and the
// documents and KPs the devices send, loaded from a plain data file (again when it is written); what
// the devices sent can be kept in a state file across restarts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Obiekty;
using org.fg.sORB;

namespace Serwer
{
    public class Magazyn
    {
        public static readonly CultureInfo Kultura = new CultureInfo("pl-PL");
        public static readonly Dictionary<string, Type> Typy = new Dictionary<string, Type> { { "int", typeof(int) }, { "decimal", typeof(decimal) }, { "bool", typeof(bool) }, { "data", typeof(DateTime) } };

        public string Haslo, Rola, Guid, Wersja, WersjaMin, KatalogPoczty;
        public int IdMagazynu, CechaKh = -1, Blokada;
        public bool Email;

        public SortedDictionary<int, Kontrahent> Kontrahenci = new SortedDictionary<int, Kontrahent>();
        public SortedDictionary<int, Towar> Towary = new SortedDictionary<int, Towar>();
        /// <summary>
        /// Product pictures; a picture's id is its product's id.
        /// </summary>
        public Dictionary<int, byte[]> Zdjecia = new Dictionary<int, byte[]>();
        /// <summary>
        /// A set's components: product id, quantity.
        /// </summary>
        public Dictionary<int, List<KeyValuePair<int, decimal>>> Komplety = new Dictionary<int, List<KeyValuePair<int, decimal>>>();
        public Dictionary<TableEnum, DataTable> Slowniki = new Dictionary<TableEnum, DataTable>();
        public Dictionary<TableEnum, long> CzasySlownikow = new Dictionary<TableEnum, long>();

        public SortedDictionary<int, Dokument> Dokumenty = new SortedDictionary<int, Dokument>();
        public SortedDictionary<int, KP> KPs = new SortedDictionary<int, KP>();
        /// <summary>
        /// Device (Id_pda) that issued each document.
        /// </summary>
        public Dictionary<int, string> WystawilDok = new Dictionary<int, string>();

        // Change queues: each change of a customer ('K'), product ('T') or picture ('Z') gets the
        // next number; a device confirms the numbers it already has.
        int ostatniNr;
        Dictionary<int, string> zmiany = new Dictionary<int, string>();
        Dictionary<string, int> ostatnia = new Dictionary<string, int>(), ostatniaDanych = new Dictionary<string, int>();
        Dictionary<string, Dictionary<string, int>> potwierdzone = new Dictionary<string, Dictionary<string, int>>();

        public void Zmiana(char rodzaj, int id, bool tylkoStan)
        {
            string klucz = rodzaj + id.ToString();
            ostatnia[klucz] = ++ostatniNr;
            zmiany[ostatniNr] = klucz;
            if (!tylkoStan) ostatniaDanych[klucz] = ostatniNr;
        }

        public int NrZmiany(char rodzaj, int id)
        {
            int nr;
            ostatnia.TryGetValue(rodzaj + id.ToString(), out nr);
            return nr;
        }

        Dictionary<string, int> Potwierdzone(string pda)
        {
            Dictionary<string, int> p;
            if (!potwierdzone.TryGetValue(pda, out p)) potwierdzone[pda] = p = new Dictionary<string, int>();
            return p;
        }

        public bool Oczekuje(string pda, char rodzaj, int id)
        {
            int nr;
            Potwierdzone(pda).TryGetValue(rodzaj + id.ToString(), out nr);
            return NrZmiany(rodzaj, id) > nr;
        }

        /// <summary>
        /// True when the device already has the product's data and only its stock changed since.
        /// </summary>
        public bool TylkoStan(string pda, int twId)
        {
            int nr;
            Potwierdzone(pda).TryGetValue("T" + twId, out nr);
            return ostatniaDanych["T" + twId] <= nr;
        }

        /// <summary>
        /// Ids with a change the device has not confirmed, deleted customers and products included.
        /// </summary>
        public List<int> Oczekujace(string pda, char rodzaj)
        {
            List<int> ids = new List<int>();
            foreach (string klucz in ostatnia.Keys)
            {
                int id = int.Parse(klucz.Substring(1));
                if (klucz[0] == rodzaj && (rodzaj != 'Z' || Zdjecia.ContainsKey(id)) && Oczekuje(pda, rodzaj, id)) ids.Add(id);
            }
            ids.Sort();
            return ids;
        }

        /// <summary>
        /// The device has the change numbered nr (and what came before it for that item).
        /// </summary>
        public void Potwierdz(string pda, int nr)
        {
            string klucz;
            if (!zmiany.TryGetValue(nr, out klucz)) return;
            Dictionary<string, int> p = Potwierdzone(pda);
            int bylo;
            if (!p.TryGetValue(klucz, out bylo) || bylo < nr) p[klucz] = nr;
        }

        public void OznaczWszystkie(string pda, char rodzaj)
        {
            Dictionary<string, int> p = Potwierdzone(pda);
            foreach (string klucz in new List<string>(p.Keys))
                if (klucz[0] == rodzaj) p.Remove(klucz);
        }

        /// <summary>
        /// Next number of a document type from the Numeracja table, which then holds the one after
        /// it: the device reads Numer as the number its next document gets (ParametryNumeracji).
        /// </summary>
        public int NastepnyNumer(int typ)
        {
            DataRow r = Numeracja(typ);
            r["Numer"] = (int)r["Numer"] + 1;
            CzasySlownikow[TableEnum.Numeracja] = DateTime.Now.Ticks;
            return (int)r["Numer"] - 1;
        }

        public DataRow Numeracja(int typ)
        {
            foreach (DataRow r in Slowniki[TableEnum.Numeracja].Rows)
                if ((int)r["Typ"] == typ) return r;
            throw new Exception("Brak numeracji dla typu dokumentu " + typ);
        }

        #region Plik stanu

        // Fields kept in the state file, after the Numeracja table; rekordy lets Odswiez take in
        // what the data file changed while the server was stopped.
        static readonly FieldInfo[] Trwale = new[] { "Kontrahenci", "Towary", "Dokumenty", "KPs", "WystawilDok",
            "ostatniNr", "zmiany", "ostatnia", "ostatniaDanych", "potwierdzone", "rekordy" }
            .Select(p => typeof(Magazyn).GetField(p, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)).ToArray();
        string plikStanu;
        byte[] stan;

        /// <summary>
        /// Writes the state file when the state differs from what was written last.
        /// </summary>
        public void ZapiszStan()
        {
            if (plikStanu == null) return;
            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            Protokol.Zapisz(w, Slowniki[TableEnum.Numeracja]);
            foreach (FieldInfo p in Trwale) Protokol.Zapisz(w, p.GetValue(this));
            if (stan == null || !s.ToArray().SequenceEqual(stan)) File.WriteAllBytes(plikStanu, stan = s.ToArray());
        }

        /// <summary>
        /// Takes the state file (when there is one) on top of the data file, and keeps the state in
        /// it from now on. The devices fetch the Numeracja table again; the next Odswiez compares
        /// the data file with the records kept.
        /// </summary>
        public void CzytajStan(string plik)
        {
            plikStanu = plik;
            if (!File.Exists(plik)) return;
            using (BinaryReader r = new BinaryReader(File.OpenRead(plik)))
            {
                Slowniki[TableEnum.Numeracja] = (DataTable)Protokol.Czytaj(r);
                foreach (FieldInfo p in Trwale) p.SetValue(this, Protokol.Czytaj(r));
            }
            CzasySlownikow[TableEnum.Numeracja] = DateTime.Now.Ticks;
            czasPliku = DateTime.MinValue;
        }

        #endregion

        #region Plik danych

        string plik;
        DateTime czasPliku;
        /// <summary>
        /// Text of each record read from the file: K customer, T product, S its stock, Z its
        /// picture, D dictionary table (by code).
        /// </summary>
        Dictionary<string, string> rekordy = new Dictionary<string, string>();

        /// <summary>
        /// Once the data file has been written again, takes in the records changed there (a
        /// customer or product changed, added or removed, a stock, a picture, a dictionary) as
        /// changes for the devices; what the devices sent stays.
        /// </summary>
        public void Odswiez()
        {
            if (File.GetLastWriteTime(plik) == czasPliku) return;
            Magazyn n = Wczytaj(plik, KatalogPoczty);
            czasPliku = n.czasPliku;
            foreach (string klucz in new HashSet<string>(rekordy.Keys.Concat(n.rekordy.Keys)))
            {
                string bylo, jest;
                rekordy.TryGetValue(klucz, out bylo);
                n.rekordy.TryGetValue(klucz, out jest);
                if (bylo == jest) continue;
                int id = int.Parse(klucz.Substring(1));
                switch (klucz[0])
                {
                    case 'K':
                        if (jest == null) Kontrahenci.Remove(id); else Kontrahenci[id] = n.Kontrahenci[id];
                        Zmiana('K', id, false);
                        break;
                    case 'T':
                        if (jest == null) Towary.Remove(id); else Towary[id] = n.Towary[id];
                        if (jest == null) Komplety.Remove(id); else if (n.Komplety.ContainsKey(id)) Komplety[id] = n.Komplety[id];
                        Zmiana('T', id, false);
                        break;
                    case 'S':
                        if (jest == null || !Towary.ContainsKey(id) || !n.Towary.ContainsKey(id)) break;
                        Towary[id].IloscDostepna = n.Towary[id].IloscDostepna;
                        Towary[id].IloscZarezerwowana = n.Towary[id].IloscZarezerwowana;
                        Zmiana('T', id, true);
                        break;
                    case 'Z':
                        if (jest == null) Zdjecia.Remove(id); else { Zdjecia[id] = n.Zdjecia[id]; Zmiana('Z', id, false); }
                        break;
                    case 'D':
                        Slowniki[(TableEnum)id] = n.Slowniki[(TableEnum)id];
                        CzasySlownikow[(TableEnum)id] = DateTime.Now.Ticks;
                        break;
                }
            }
            rekordy = n.rekordy;
        }

        public static Magazyn Wczytaj(string plik, string katalogPoczty)
        {
            Magazyn m = new Magazyn();
            m.KatalogPoczty = katalogPoczty;
            m.plik = plik;
            m.czasPliku = File.GetLastWriteTime(plik);
            long czas = m.czasPliku.Ticks;
            string sekcja = null;
            List<string[]> pola = new List<string[]>();
            foreach (string wiersz in File.ReadAllLines(plik, Encoding.UTF8))
            {
                string l = wiersz.Trim();
                if (l.Length == 0 || l.StartsWith("#")) continue;
                if (l.StartsWith("["))
                {
                    m.Rekord(sekcja, pola, czas);
                    sekcja = l.Trim('[', ']');
                    pola.Clear();
                }
                else if (sekcja.StartsWith("slownik") && !l.StartsWith("kolumny="))
                    pola.Add(new string[] { null, l });
                else
                {
                    int i = l.IndexOf('=');
                    pola.Add(new string[] { l.Substring(0, i), l.Substring(i + 1) });
                }
            }
            m.Rekord(sekcja, pola, czas);
            foreach (int id in m.Kontrahenci.Keys) m.Zmiana('K', id, false);
            foreach (int id in m.Towary.Keys) m.Zmiana('T', id, false);
            foreach (int id in m.Zdjecia.Keys) m.Zmiana('Z', id, false);
            return m;
        }

        void Rekord(string sekcja, List<string[]> pola, long czas)
        {
            if (sekcja == null) return;
            Func<Func<string, bool>, string> tekst = czy => String.Join("\n", pola.Where(p => czy(p[0])).Select(p => p[0] + "=" + p[1]));
            if (sekcja == "uzytkownik")
                foreach (string[] p in pola)
                    switch (p[0])
                    {
                        case "haslo": Haslo = p[1]; break;
                        case "rola": Rola = p[1]; break;
                        case "guid": Guid = p[1]; break;
                        case "magazyn": IdMagazynu = int.Parse(p[1]); break;
                        case "email": Email = p[1] == "tak"; break;
                        case "cechaKh": CechaKh = int.Parse(p[1]); break;
                        case "blokada": Blokada = int.Parse(p[1]); break;
                        case "wersja": Wersja = p[1]; break;
                        case "wersjaMin": WersjaMin = p[1]; break;
                    }
            else if (sekcja == "kontrahent")
            {
                Kontrahent k = new Kontrahent { Telefony = new ArrayList(), Cechy = new ArrayList() };
                foreach (string[] p in pola)
                {
                    string w = p[1];
                    switch (p[0])
                    {
                        case "id": k.id = int.Parse(w); break;
                        case "symbol": k.Symbol = w; break;
                        case "nazwa": k.Nazwa = w; break;
                        case "pelnaNazwa": k.PelnaNazwa = w; break;
                        case "ulica": k.Ulica = w; break;
                        case "nrDomu": k.NrDomu = w; break;
                        case "nrLokalu": k.NrLokalu = w; break;
                        case "miejscowosc": k.Miejscowosc = w; break;
                        case "kodPocztowy": k.KodPocztowy = w; break;
                        case "wojewodztwo": k.Wojewodztwo = int.Parse(w); break;
                        case "panstwo": k.Panstwo = int.Parse(w); break;
                        case "nip": k.NIP = w; break;
                        case "grupa": k.Grupa = int.Parse(w); break;
                        case "email": k.Email = w; break;
                        case "termin": k.Termin = int.Parse(w); break;
                        case "cechy": foreach (string c in w.Split(';')) k.Cechy.Add(int.Parse(c)); break;
                        case "telefon":
                            string[] t = w.Split(';');
                            k.Telefony.Add(new Telefon(t.Length > 2, 1, t[1], t[0], k.Telefony.Count == 0));
                            break;
                    }
                }
                Kontrahenci[k.id] = k;
                rekordy["K" + k.id] = tekst(pole => true);
            }
            else if (sekcja == "towar")
            {
                Towar tw = new Towar { Ceny = new Hashtable(), Cechy = new ArrayList(), KodyKreskowe = new ArrayList(), JednostkaPrzelicznik = 1, Mobilny = true, AsortymentPowiazany = -1, RabatDomyslny = -1, PKWiU = "" };
                foreach (string[] p in pola)
                {
                    string w = p[1];
                    string[] t = w.Split(';');
                    switch (p[0])
                    {
                        case "id": tw.id = int.Parse(w); break;
                        case "symbol": tw.Symbol = w; break;
                        case "nazwa": tw.Nazwa = w; break;
                        case "opis": tw.Opis = w; break;
                        case "rodzaj": tw.Rodzaj = int.Parse(w); break;
                        case "jednostka": tw.Jednostka = w; break;
                        case "grupa": tw.Grupa = int.Parse(w); break;
                        case "vat": tw.SprzedazVatId = int.Parse(w); break;
                        case "dostepne": tw.IloscDostepna = Liczba(w); break;
                        case "zarezerwowane": tw.IloscZarezerwowana = Liczba(w); break;
                        case "cena": tw.Ceny[int.Parse(t[0])] = new Cena(Liczba(t[1]), Liczba(t[2])); break;
                        case "kod":
                            if (tw.KodKreskowy == null) tw.KodKreskowy = w;
                            else tw.KodyKreskowe.Add(w);
                            break;
                        case "cechy": foreach (string c in t) tw.Cechy.Add(int.Parse(c)); break;
                        case "powiazany": tw.AsortymentPowiazany = int.Parse(w); break;
                        case "zdjecie": Zdjecia[tw.id] = Convert.FromBase64String(w); tw.ZdjecieId = tw.id; break;
                        case "skladnik":
                            if (!Komplety.ContainsKey(tw.id)) Komplety[tw.id] = new List<KeyValuePair<int, decimal>>();
                            Komplety[tw.id].Add(new KeyValuePair<int, decimal>(int.Parse(t[0]), Liczba(t[1])));
                            break;
                    }
                }
                Towary[tw.id] = tw;
                rekordy["T" + tw.id] = tekst(pole => pole != "dostepne" && pole != "zarezerwowane" && pole != "zdjecie");
                rekordy["S" + tw.id] = tekst(pole => pole == "dostepne" || pole == "zarezerwowane");
                if (Zdjecia.ContainsKey(tw.id)) rekordy["Z" + tw.id] = tekst(pole => pole == "zdjecie");
            }
            else if (sekcja.StartsWith("slownik "))
            {
                TableEnum kod = (TableEnum)Enum.Parse(typeof(TableEnum), sekcja.Substring(8));
                DataTable tabela = new DataTable(kod.ToString());
                List<string> typy = new List<string>();
                foreach (string kolumna in pola[0][1].Split(';'))
                {
                    string[] k = kolumna.Split(':');
                    typy.Add(k[1]);
                    tabela.Columns.Add(k[0], Typy.ContainsKey(k[1]) ? Typy[k[1]] : typeof(string));
                }
                for (int i = 1; i < pola.Count; i++)
                {
                    string[] w = pola[i][1].Split(';');
                    object[] wartosci = new object[typy.Count];
                    for (int j = 0; j < typy.Count; j++)
                    {
                        string s = j < w.Length ? w[j] : "";
                        switch (typy[j])
                        {
                            case "int": wartosci[j] = int.Parse(s); break;
                            case "decimal": wartosci[j] = Liczba(s); break;
                            case "bool": wartosci[j] = bool.Parse(s); break;
                            case "data": wartosci[j] = DateTime.Parse(s, CultureInfo.InvariantCulture); break;
                            default: wartosci[j] = s; break;
                        }
                    }
                    tabela.Rows.Add(wartosci);
                }
                Slowniki[kod] = tabela;
                CzasySlownikow[kod] = czas;
                rekordy["D" + (int)kod] = tekst(pole => true);
            }
        }

        static decimal Liczba(string s)
        {
            return decimal.Parse(s, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
