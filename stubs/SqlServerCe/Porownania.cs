// Part of the stand-in for System.Data.SqlServerCe: text compared as SQL Server Compact compares it,
// without regard to case (also of Polish letters), Polish letters in their alphabet order, and LIKE
// with %, _ and [...] ignoring case.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [SqliteFunction(Name = Dialekt.Kolacja, FuncType = FunctionType.Collation)]
    internal sealed class PolskiBezWielkosciLiter : SqliteFunction
    {
        private static readonly CompareInfo polski = new CultureInfo("pl-PL").CompareInfo;

        public override int Compare(string x, string y)
        {
            int wynik = polski.Compare(x, y, CompareOptions.IgnoreCase);
            // Texts the culture holds equal but that differ other than by case stay different.
            return wynik != 0 ? wynik : String.CompareOrdinal(x.ToUpperInvariant(), y.ToUpperInvariant());
        }
    }

    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class PolskiLike : SqliteFunction
    {
        private static readonly Dictionary<string, Regex> wzorce = new Dictionary<string, Regex>();

        // SQLite calls like(pattern, text) for "text LIKE pattern".
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull)
                return DBNull.Value;
            string tekst = Convert.ToString(args[1], CultureInfo.InvariantCulture);
            return Wzorzec(Convert.ToString(args[0], CultureInfo.InvariantCulture)).IsMatch(tekst) ? 1L : 0L;
        }

        private static Regex Wzorzec(string like)
        {
            lock (wzorce)
            {
                Regex r;
                if (wzorce.TryGetValue(like, out r))
                    return r;
                StringBuilder s = new StringBuilder("^");
                for (int i = 0; i < like.Length; i++)
                {
                    char c = like[i];
                    int zamkniecie = c == '[' ? like.IndexOf(']', i + 1) : -1;
                    if (c == '%')
                        s.Append(".*");
                    else if (c == '_')
                        s.Append('.');
                    else if (zamkniecie > i + 1)
                    {
                        // [abc], [a-f], [^abc]: one character of (or outside) the set.
                        string zbior = like.Substring(i + 1, zamkniecie - i - 1);
                        s.Append('[');
                        if (zbior[0] == '^')
                        {
                            s.Append('^');
                            zbior = zbior.Substring(1);
                        }
                        s.Append(zbior.Replace("\\", "\\\\").Replace("[", "\\[").Replace("^", "\\^"));
                        s.Append(']');
                        i = zamkniecie;
                    }
                    else
                        s.Append(Regex.Escape(c.ToString()));
                }
                s.Append('$');
                r = new Regex(s.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
                wzorce[like] = r;
                return r;
            }
        }
    }
}
