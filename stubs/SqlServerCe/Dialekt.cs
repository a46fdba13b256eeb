// Part of the stand-in for System.Data.SqlServerCe: the SQL of SQL Server Compact that the program
// sends, rewritten where SQLite reads it otherwise.
using System.Collections.Generic;
using System.Text;

namespace System.Data.SqlServerCe
{
    internal enum RodzajTokenu { Slowo, Liczba, Tekst, Lewy, Prawy, Przecinek, Inny }

    internal sealed class Token
    {
        public RodzajTokenu Rodzaj;
        public int Poczatek;
        public int Dlugosc;
        public string Tresc;
        // A string literal written N'...'.
        public bool Unicode;

        public bool Jest(string slowo)
        {
            return Rodzaj == RodzajTokenu.Slowo && String.Equals(Tresc, slowo, StringComparison.OrdinalIgnoreCase);
        }

        public int Koniec
        {
            get { return Poczatek + Dlugosc; }
        }
    }

    internal static class Dialekt
    {
        // Collation given to the text columns of new tables: case-insensitive, Polish order.
        internal const string Kolacja = "POLSKI_CI";

        internal static List<Token> Tokeny(string sql)
        {
            List<Token> lista = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (Char.IsWhiteSpace(c)) { i++; continue; }
                Token t = new Token();
                t.Poczatek = i;
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'')
                {
                    t.Unicode = true;
                    c = '\'';
                    i++;
                }
                if (c == '\'')
                {
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == '\'') { i += 2; continue; }
                            break;
                        }
                        i++;
                    }
                    i++;
                    t.Rodzaj = RodzajTokenu.Tekst;
                }
                else if (c == '[')
                {
                    while (i < sql.Length && sql[i] != ']') i++;
                    i++;
                    t.Rodzaj = RodzajTokenu.Slowo;
                }
                else if (Char.IsLetter(c) || c == '_' || c == '@')
                {
                    while (i < sql.Length && (Char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@')) i++;
                    t.Rodzaj = RodzajTokenu.Slowo;
                }
                else if (Char.IsDigit(c))
                {
                    while (i < sql.Length && (Char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    t.Rodzaj = RodzajTokenu.Liczba;
                }
                else
                {
                    i++;
                    t.Rodzaj = c == '(' ? RodzajTokenu.Lewy : c == ')' ? RodzajTokenu.Prawy : c == ',' ? RodzajTokenu.Przecinek : RodzajTokenu.Inny;
                }
                t.Dlugosc = Math.Min(i, sql.Length) - t.Poczatek;
                t.Tresc = sql.Substring(t.Poczatek, t.Dlugosc);
                if (t.Rodzaj == RodzajTokenu.Slowo && t.Tresc.StartsWith("["))
                    t.Tresc = t.Tresc.Trim('[', ']');
                lista.Add(t);
            }
            return lista;
        }

        /// <summary>
        /// Index of the bracket closing the one at index otwarty, or -1.
        /// </summary>
        internal static int Zamykajacy(List<Token> t, int otwarty)
        {
            int glebokosc = 0;
            for (int i = otwarty; i < t.Count; i++)
            {
                if (t[i].Rodzaj == RodzajTokenu.Lewy) glebokosc++;
                else if (t[i].Rodzaj == RodzajTokenu.Prawy && --glebokosc == 0) return i;
            }
            return -1;
        }

        private sealed class Zmiana
        {
            public int Poczatek, Dlugosc;
            public string Tekst;
        }

        /// <summary>
        /// The statement as SQLite takes it: N'..' literals as plain ones, the one-argument
        /// ISNULL(x) as (x IS NULL), SELECT TOP (n) as LIMIT n, INSERT ... (SELECT ...) without the
        /// brackets, a datetime column plus a number as that many days later, a date literal
        /// 'yyyy-MM-dd' as the text of its midnight (as datetimes are stored), INT IDENTITY as an
        /// autoincrement key, and text columns of new tables compared without regard to case, in
        /// Polish order. typKolumny gives the declared type of a (table, column).
        /// </summary>
        internal static string Przepisz(string sql, Func<string, string, Type> typKolumny)
        {
            List<Token> t = Tokeny(sql);
            List<Zmiana> zmiany = new List<Zmiana>();
            bool ddl = t.Count > 1 && (t[0].Jest("CREATE") || t[0].Jest("ALTER")) && t[1].Jest("TABLE");
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                if (k.Unicode)
                    zmiany.Add(new Zmiana { Poczatek = k.Poczatek, Dlugosc = 1, Tekst = "" });
                else if (k.Jest("ISNULL") && i + 1 < t.Count && t[i + 1].Rodzaj == RodzajTokenu.Lewy)
                {
                    int z = Zamykajacy(t, i + 1);
                    if (z > 0 && !PrzecinekNaPoziomie(t, i + 2, z))
                    {
                        zmiany.Add(new Zmiana { Poczatek = k.Poczatek, Dlugosc = t[i + 1].Koniec - k.Poczatek, Tekst = "((" });
                        zmiany.Add(new Zmiana { Poczatek = t[z].Poczatek, Dlugosc = 1, Tekst = ") IS NULL)" });
                    }
                }
                else if (k.Tresc == "+" && i > 0 && i + 1 < t.Count && t[i - 1].Rodzaj == RodzajTokenu.Slowo
                    && (t[i + 1].Rodzaj == RodzajTokenu.Liczba || t[i + 1].Tresc.StartsWith("@")))
                {
                    bool zTabela = i > 2 && t[i - 2].Tresc == "." && t[i - 3].Rodzaj == RodzajTokenu.Slowo;
                    Token kolumna = zTabela ? t[i - 3] : t[i - 1];
                    // Days are added only where a datetime column stands left of the + with a
                    // number or @parameter to its right. A sum with a function or literal on the
                    // left, such as GETDATE() + 1, reaches SQLite unchanged as ordinary
                    // arithmetic. In SQL Server Compact, adding a number to any datetime counts as
                    // that many days.
                    if (typKolumny(zTabela ? t[i - 3].Tresc : null, t[i - 1].Tresc) == typeof(DateTime))
                    {
                        zmiany.Add(new Zmiana { Poczatek = kolumna.Poczatek, Dlugosc = 0, Tekst = "datetime(" });
                        zmiany.Add(new Zmiana { Poczatek = k.Poczatek, Dlugosc = 1, Tekst = ", (" });
                        zmiany.Add(new Zmiana { Poczatek = t[i + 1].Koniec, Dlugosc = 0, Tekst = ") || ' days')" });
                    }
                }
                else if (k.Rodzaj == RodzajTokenu.Tekst && k.Dlugosc == 12 && DateTime.TryParseExact(k.Tresc.Trim('\''), "yyyy-MM-dd",
                    Globalization.CultureInfo.InvariantCulture, Globalization.DateTimeStyles.None, out DateTime dzien))
                    zmiany.Add(new Zmiana { Poczatek = k.Koniec - 1, Dlugosc = 0, Tekst = " 00:00:00" });
                else if (ddl && (k.Jest("INT") || k.Jest("INTEGER")) && i + 1 < t.Count && t[i + 1].Jest("IDENTITY"))
                {
                    int koniec = i + 1;
                    if (koniec + 1 < t.Count && t[koniec + 1].Rodzaj == RodzajTokenu.Lewy)
                        koniec = Zamykajacy(t, koniec + 1);
                    zmiany.Add(new Zmiana { Poczatek = k.Poczatek, Dlugosc = t[koniec].Koniec - k.Poczatek, Tekst = "INTEGER PRIMARY KEY AUTOINCREMENT" });
                }
                else if (ddl && (k.Jest("NVARCHAR") || k.Jest("NCHAR") || k.Jest("NTEXT") || k.Jest("VARCHAR") || k.Jest("CHAR")))
                {
                    int koniec = i;
                    if (i + 1 < t.Count && t[i + 1].Rodzaj == RodzajTokenu.Lewy)
                        koniec = Zamykajacy(t, i + 1);
                    zmiany.Add(new Zmiana { Poczatek = t[koniec].Koniec, Dlugosc = 0, Tekst = " COLLATE " + Kolacja });
                }
            }
            if (t.Count > 2 && t[0].Jest("SELECT") && t[1].Jest("TOP"))
            {
                // SELECT TOP (n) ... / SELECT TOP n ...
                int n = 2, koniec = 2;
                if (t[2].Rodzaj == RodzajTokenu.Lewy)
                {
                    koniec = Zamykajacy(t, 2);
                    n = 3;
                }
                zmiany.Add(new Zmiana { Poczatek = t[1].Poczatek, Dlugosc = t[koniec].Koniec - t[1].Poczatek, Tekst = "" });
                zmiany.Add(new Zmiana { Poczatek = sql.Length, Dlugosc = 0, Tekst = " LIMIT " + t[n].Tresc });
            }
            if (t.Count > 0 && t[0].Jest("INSERT"))
            {
                int glebokosc = 0;
                for (int i = 0; i + 1 < t.Count; i++)
                {
                    if (glebokosc == 0 && t[i].Rodzaj == RodzajTokenu.Lewy && t[i + 1].Jest("SELECT"))
                    {
                        int z = Zamykajacy(t, i);
                        if (z > 0)
                        {
                            zmiany.Add(new Zmiana { Poczatek = t[i].Poczatek, Dlugosc = 1, Tekst = " " });
                            zmiany.Add(new Zmiana { Poczatek = t[z].Poczatek, Dlugosc = 1, Tekst = " " });
                        }
                        break;
                    }
                    if (t[i].Rodzaj == RodzajTokenu.Lewy) glebokosc++;
                    else if (t[i].Rodzaj == RodzajTokenu.Prawy) glebokosc--;
                }
            }
            if (zmiany.Count == 0)
                return sql;
            zmiany.Sort((a, b) => b.Poczatek.CompareTo(a.Poczatek));
            StringBuilder wynik = new StringBuilder(sql);
            foreach (Zmiana z in zmiany)
            {
                wynik.Remove(z.Poczatek, z.Dlugosc);
                wynik.Insert(z.Poczatek, z.Tekst);
            }
            return wynik.ToString();
        }

        internal static bool PrzecinekNaPoziomie(List<Token> t, int od, int doIndeksu)
        {
            int glebokosc = 0;
            for (int i = od; i < doIndeksu; i++)
            {
                if (t[i].Rodzaj == RodzajTokenu.Lewy) glebokosc++;
                else if (t[i].Rodzaj == RodzajTokenu.Prawy) glebokosc--;
                else if (glebokosc == 0 && t[i].Rodzaj == RodzajTokenu.Przecinek) return true;
            }
            return false;
        }

        /// <summary>
        /// Whether the statement changes tables, so that known column types are read anew.
        /// </summary>
        internal static bool ZmieniaSchemat(string sql)
        {
            string s = sql.TrimStart();
            return s.StartsWith("CREATE", StringComparison.OrdinalIgnoreCase)
                || s.StartsWith("ALTER", StringComparison.OrdinalIgnoreCase)
                || s.StartsWith("DROP", StringComparison.OrdinalIgnoreCase);
        }
    }
}
