// Stand-in for SqlCeParameter and SqlCeParameterCollection of System.Data.SqlServerCe: named values
// bound to SQLite in the forms SQL Server Compact stores them (money to 4 places, bit as 0/1,
// datetime as ISO text).
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter
    {
        private readonly string nazwa;
        private object wartosc;

        public SqlCeParameter(string parameterName, object value)
        {
            nazwa = parameterName;
            wartosc = value;
        }

        // The type is taken from the value when it is bound (datetime and image are the
        // types the program gives).
        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            nazwa = parameterName;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size)
        {
            nazwa = parameterName;
        }

        public object Value
        {
            get { return wartosc; }
            set { wartosc = value; }
        }

        internal SqliteParameter DoSqlite()
        {
            return new SqliteParameter(nazwa, WartoscSqlite(wartosc));
        }

        // Text form of datetime values; the same as text in a query compares with it in order.
        internal const string FormatDaty = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

        private static object WartoscSqlite(object w)
        {
            if (w == null || w is DBNull)
                return DBNull.Value;
            if (w is Enum)
                return Convert.ToInt64(w, CultureInfo.InvariantCulture);
            if (w is bool)
                return (bool)w ? 1L : 0L;
            if (w is decimal)
                return (double)Math.Round((decimal)w, 4);
            if (w is DateTime)
                return ((DateTime)w).ToString(FormatDaty, CultureInfo.InvariantCulture);
            if (w is byte || w is sbyte || w is short || w is ushort || w is int || w is uint || w is long)
                return Convert.ToInt64(w, CultureInfo.InvariantCulture);
            return w;
        }
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Lista = new List<SqlCeParameter>();

        internal SqlCeParameterCollection()
        {
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            Lista.Add(value);
            return value;
        }
    }
}
