// Part of the stand-in for System.Data.SqlServerCe: query results in the .NET types SQL Server
// Compact gives (int, bigint, money as decimal, bit as bool, datetime as DateTime, ...), also for
// expressions such as COUNT, SUM, MIN, literals and CASE, where SQLite itself keeps no column type.
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Declared column types of the database's tables, by column name.
    /// </summary>
    internal sealed class Schemat
    {
        private readonly Dictionary<string, string> kolumny = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal Schemat(SqliteConnection c)
        {
            List<string> tabele = new List<string>();
            using (SqliteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        tabele.Add(r.GetString(0));
                foreach (string tabela in tabele)
                {
                    cmd.CommandText = "PRAGMA table_info([" + tabela + "])";
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            string nazwa = r.GetString(1), typ = r.IsDBNull(2) ? "" : r.GetString(2);
                            kolumny[tabela + "." + nazwa] = typ;
                            string byl;
                            // A name declared with other types in other tables says nothing.
                            if (kolumny.TryGetValue(nazwa, out byl) && Wyniki.ZDeklaracji(byl) != Wyniki.ZDeklaracji(typ))
                                kolumny[nazwa] = "";
                            else
                                kolumny[nazwa] = typ;
                        }
                }
            }
        }

        internal Type Typ(string tabela, string kolumna)
        {
            string typ;
            if (tabela != null && kolumny.TryGetValue(tabela + "." + kolumna, out typ))
                return Wyniki.ZDeklaracji(typ);
            if (kolumny.TryGetValue(kolumna, out typ))
                return Wyniki.ZDeklaracji(typ);
            return null;
        }
    }

    internal static class Wyniki
    {
        /// <summary>
        /// The .NET type of a declared SQL Server Compact column type, or null.
        /// </summary>
        internal static Type ZDeklaracji(string typ)
        {
            if (String.IsNullOrEmpty(typ))
                return null;
            typ = typ.ToLowerInvariant();
            if (typ.Contains("bigint")) return typeof(long);
            // A declared tinyint or smallint column also reads as int here, whereas SQL Server
            // Compact gives byte and short for them.
            if (typ.Contains("int")) return typeof(int);
            if (typ.Contains("money") || typ.Contains("decimal") || typ.Contains("numeric")) return typeof(decimal);
            if (typ.Contains("bit")) return typeof(bool);
            if (typ.Contains("date") || typ.Contains("time")) return typeof(DateTime);
            if (typ.Contains("char") || typ.Contains("text")) return typeof(string);
            if (typ.Contains("image") || typ.Contains("binary") || typ.Contains("blob")) return typeof(byte[]);
            // A real column reads as double here; SQL Server Compact gives float (Single) for
            // real.
            if (typ.Contains("float") || typ.Contains("real") || typ.Contains("double")) return typeof(double);
            // Types not listed here, such as uniqueidentifier, give null, so the column's type
            // falls back to the query's expressions and the values and ends as one of the types
            // above or string, never Guid as SQL Server Compact gives.
            return null;
        }

        // Precedence of types in an expression mixing them, as in SQL Server: the higher wins.
        private static int Ranga(Type t)
        {
            if (t == typeof(DateTime)) return 7;
            if (t == typeof(double)) return 6;
            if (t == typeof(decimal)) return 5;
            if (t == typeof(long)) return 4;
            if (t == typeof(int)) return 3;
            if (t == typeof(bool)) return 2;
            if (t == typeof(string)) return 1;
            return 0;
        }

        private static Type Wyzszy(Type a, Type b)
        {
            if (a == null) return b;
            if (b == null) return a;
            return Ranga(b) > Ranga(a) ? b : a;
        }

        /// <summary>
        /// Reads at most maks rows (all when maks is negative) into the table, adding columns of
        /// the types SQL Server Compact gives.
        /// </summary>
        internal static void Czytaj(SqlCeConnection polaczenie, SqliteCommand cmd, int maks, DataTable tabela)
        {
            List<object[]> wiersze = new List<object[]>();
            string[] nazwy, deklaracje;
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                int n = r.FieldCount;
                nazwy = new string[n];
                deklaracje = new string[n];
                for (int i = 0; i < n; i++)
                {
                    nazwy[i] = r.GetName(i);
                    deklaracje[i] = r.GetDataTypeName(i);
                }
                while ((maks < 0 || wiersze.Count < maks) && r.Read())
                {
                    object[] w = new object[n];
                    for (int i = 0; i < n; i++)
                        w[i] = r.GetValue(i);
                    wiersze.Add(w);
                }
            }

            Type[] typy = new Type[nazwy.Length];
            Type[][] zWyrazen = null;
            for (int i = 0; i < nazwy.Length; i++)
            {
                typy[i] = ZDeklaracji(deklaracje[i]);
                if (typy[i] == null)
                {
                    if (zWyrazen == null)
                        zWyrazen = TypyWyrazen(polaczenie, cmd.CommandText, nazwy.Length);
                    typy[i] = ZWyrazen(zWyrazen, i, wiersze) ?? typeof(string);
                }
                string nazwa = String.IsNullOrEmpty(nazwy[i]) ? "Column" + (i + 1) : nazwy[i];
                string wolna = nazwa;
                // Unlike DbDataAdapter.Fill, which matches columns already in the table by name
                // and appends rows to them, a column of the same name gets a new column here with
                // a number after its name, so the table has to start empty.
                for (int k = 1; tabela.Columns.Contains(wolna); k++)
                    wolna = nazwa + k;
                tabela.Columns.Add(wolna, typy[i]);
            }
            tabela.BeginLoadData();
            foreach (object[] w in wiersze)
            {
                for (int i = 0; i < w.Length; i++)
                    w[i] = Konwertuj(w[i], typy[i]);
                tabela.Rows.Add(w);
            }
            tabela.EndLoadData();
        }

        /// <summary>
        /// Type of a column without a declared type: the highest of the types its select items
        /// have in the branches of the query; where a branch's item tells nothing, the values decide.
        /// </summary>
        private static Type ZWyrazen(Type[][] zWyrazen, int kolumna, List<object[]> wiersze)
        {
            Type typ = null;
            bool nieznany = zWyrazen.Length == 0;
            foreach (Type[] galaz in zWyrazen)
            {
                Type t = kolumna < galaz.Length ? galaz[kolumna] : null;
                if (t == null) nieznany = true;
                typ = Wyzszy(typ, t);
            }
            if (nieznany)
                typ = Wyzszy(typ, ZWartosci(wiersze, kolumna));
            return typ;
        }

        /// <summary>
        /// Type from the values SQLite gave: fractions are money, whole numbers int (bigint past
        /// its range), whole numbers written as text among numbers count as numbers, and text
        /// that is all dates is datetime.
        /// </summary>
        private static Type ZWartosci(List<object[]> wiersze, int i)
        {
            bool calkowite = false, ulamki = false, tekst = false, tekstCalkowity = true, tekstDaty = true, duze = false;
            foreach (object[] w in wiersze)
            {
                object v = w[i];
                long l;
                DateTime d;
                if (v is long)
                {
                    calkowite = true;
                    duze |= (long)v > Int32.MaxValue || (long)v < Int32.MinValue;
                }
                else if (v is double)
                    ulamki = true;
                else if (v is string)
                {
                    tekst = true;
                    string s = (string)v;
                    if (!(Int64.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l) && l.ToString(CultureInfo.InvariantCulture) == s))
                        tekstCalkowity = false;
                    else
                        duze |= l > Int32.MaxValue || l < Int32.MinValue;
                    if (!(s.Length >= 10 && s[4] == '-' && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)))
                        tekstDaty = false;
                }
                else if (v is byte[])
                    return typeof(byte[]);
            }
            if (tekst && !(tekstCalkowity && (calkowite || ulamki)))
                return !calkowite && !ulamki && tekstDaty ? typeof(DateTime) : typeof(string);
            // Fractional values in a column with no declared type, such as an expression over a
            // float column, read as decimal and are rounded to 4 places by Konwertuj, where SQL
            // Server Compact would give double.
            if (ulamki)
                return typeof(decimal);
            if (calkowite)
                return duze ? typeof(long) : typeof(int);
            return null;
        }

        internal static object Konwertuj(object v, Type typ)
        {
            if (v == null || v is DBNull)
                return DBNull.Value;
            if (v.GetType() == typ && typ != typeof(decimal))
                return v;
            CultureInfo ci = CultureInfo.InvariantCulture;
            if (typ == typeof(int)) return Convert.ToInt32(v, ci);
            if (typ == typeof(long)) return Convert.ToInt64(v, ci);
            // Every decimal is rounded to 4 places here, including numeric and decimal columns
            // declared with a larger scale, which SQL Server Compact keeps in full.
            if (typ == typeof(decimal)) return Math.Round(Convert.ToDecimal(v, ci), 4);
            if (typ == typeof(double)) return Convert.ToDouble(v, ci);
            if (typ == typeof(bool))
                return v is string ? ((string)v == "1" || String.Equals((string)v, "true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(v, ci) != 0;
            if (typ == typeof(DateTime))
                return v is string ? DateTime.Parse((string)v, ci) : Convert.ToDateTime(v, ci);
            if (typ == typeof(string))
                return v is DateTime ? ((DateTime)v).ToString(SqlCeParameter.FormatDaty, ci) : Convert.ToString(v, ci);
            return v;
        }

        /// <summary>
        /// For each UNION branch of the query, the type of each select item that tells it
        /// (column names by the tables' declared types, COUNT, SUM/MIN/MAX of them, literals,
        /// CASE); null where it does not. Empty when the items cannot be matched to the columns.
        /// </summary>
        private static Type[][] TypyWyrazen(SqlCeConnection polaczenie, string sql, int kolumn)
        {
            List<Type[]> galezie = new List<Type[]>();
            List<Token> t = Dialekt.Tokeny(sql);
            int glebokosc = 0, poczatek = -1;
            for (int i = 0; i <= t.Count; i++)
            {
                Token k = i < t.Count ? t[i] : null;
                if (k != null && k.Rodzaj == RodzajTokenu.Lewy) glebokosc++;
                else if (k != null && k.Rodzaj == RodzajTokenu.Prawy) glebokosc--;
                if (glebokosc != 0)
                    continue;
                if (k != null && k.Jest("SELECT") && poczatek < 0)
                    poczatek = i + 1;
                else if (poczatek >= 0 && (k == null || k.Jest("FROM") || k.Jest("UNION") || k.Jest("ORDER") || k.Jest("LIMIT")))
                {
                    Type[] typy = Pozycje(polaczenie, t, poczatek, i);
                    if (typy == null || typy.Length != kolumn)
                        return new Type[0][];
                    galezie.Add(typy);
                    poczatek = -1;
                }
            }
            return galezie.ToArray();
        }

        private static Type[] Pozycje(SqlCeConnection polaczenie, List<Token> t, int od, int doIndeksu)
        {
            if (od < doIndeksu && (t[od].Jest("DISTINCT") || t[od].Jest("ALL")))
                od++;
            List<Type> typy = new List<Type>();
            int glebokosc = 0, poczatek = od;
            for (int i = od; i <= doIndeksu; i++)
            {
                if (i < doIndeksu && t[i].Rodzaj == RodzajTokenu.Lewy) glebokosc++;
                else if (i < doIndeksu && t[i].Rodzaj == RodzajTokenu.Prawy) glebokosc--;
                else if (i == doIndeksu || (glebokosc == 0 && t[i].Rodzaj == RodzajTokenu.Przecinek))
                {
                    int koniec = i;
                    // "expr AS alias" and "expr alias"
                    if (koniec - poczatek >= 3 && t[koniec - 2].Jest("AS"))
                        koniec -= 2;
                    else if (koniec - poczatek >= 2 && t[koniec - 1].Rodzaj == RodzajTokenu.Slowo && !t[koniec - 1].Jest("END")
                        && (t[koniec - 2].Rodzaj == RodzajTokenu.Prawy || t[koniec - 2].Rodzaj == RodzajTokenu.Slowo || t[koniec - 2].Rodzaj == RodzajTokenu.Liczba || t[koniec - 2].Rodzaj == RodzajTokenu.Tekst))
                        koniec -= 1;
                    if (koniec > poczatek && t[koniec - 1].Tresc == "*")
                        return null;
                    typy.Add(Wyrazenie(polaczenie, t, poczatek, koniec));
                    poczatek = i + 1;
                }
            }
            return typy.ToArray();
        }

        /// <summary>
        /// Type of the expression in tokens od..doIndeksu-1, or null when it cannot be told.
        /// </summary>
        private static Type Wyrazenie(SqlCeConnection polaczenie, List<Token> t, int od, int doIndeksu)
        {
            int n = doIndeksu - od;
            if (n <= 0)
                return null;
            if (t[od].Rodzaj == RodzajTokenu.Lewy && Dialekt.Zamykajacy(t, od) == doIndeksu - 1)
                return Wyrazenie(polaczenie, t, od + 1, doIndeksu - 1);
            if (n == 2 && t[od].Tresc == "-" && t[od + 1].Rodzaj == RodzajTokenu.Liczba)
                od++;
            Token k = t[od];
            if (doIndeksu - od == 1)
            {
                if (k.Rodzaj == RodzajTokenu.Liczba)
                    return k.Tresc.Contains(".") ? typeof(decimal) : k.Tresc.Length > 9 ? typeof(long) : typeof(int);
                if (k.Rodzaj == RodzajTokenu.Tekst)
                    return typeof(string);
                if (k.Rodzaj == RodzajTokenu.Slowo && !k.Jest("NULL") && !k.Tresc.StartsWith("@"))
                    return polaczenie.TypKolumny(null, k.Tresc);
                return null;
            }
            if (n == 3 && k.Rodzaj == RodzajTokenu.Slowo && t[od + 1].Tresc == "." && t[od + 2].Rodzaj == RodzajTokenu.Slowo)
                return polaczenie.TypKolumny(k.Tresc, t[od + 2].Tresc);
            if (k.Rodzaj == RodzajTokenu.Slowo && t[od + 1].Rodzaj == RodzajTokenu.Lewy && Dialekt.Zamykajacy(t, od + 1) == doIndeksu - 1)
            {
                if (k.Jest("COUNT"))
                    return typeof(int);
                if (k.Jest("SUM") || k.Jest("MIN") || k.Jest("MAX") || k.Jest("AVG"))
                    return Wyrazenie(polaczenie, t, od + 2, doIndeksu - 1);
                return null;
            }
            if (k.Jest("CASE") && t[doIndeksu - 1].Jest("END"))
            {
                // The result is of the highest type among the THEN and ELSE values.
                Type typ = null;
                int glebokosc = 0, wartosc = -1;
                for (int i = od + 1; i < doIndeksu; i++)
                {
                    if (t[i].Rodzaj == RodzajTokenu.Lewy) glebokosc++;
                    else if (t[i].Rodzaj == RodzajTokenu.Prawy) glebokosc--;
                    if (glebokosc != 0)
                        continue;
                    if (t[i].Jest("WHEN") || t[i].Jest("ELSE") || t[i].Jest("END"))
                    {
                        if (wartosc >= 0)
                        {
                            Type w = Wyrazenie(polaczenie, t, wartosc, i);
                            if (w == null)
                                return null;
                            typ = Wyzszy(typ, w);
                        }
                        wartosc = t[i].Jest("ELSE") ? i + 1 : -1;
                    }
                    else if (t[i].Jest("THEN"))
                        wartosc = i + 1;
                }
                return typ;
            }
            return null;
        }
    }
}
