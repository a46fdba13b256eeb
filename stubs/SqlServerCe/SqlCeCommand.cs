// Stand-in for SqlCeCommand of System.Data.SqlServerCe: runs a statement of SQL Server Compact's
// dialect on SQLite and gives its results in SQL Server Compact's types.
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection polaczenie;
        private readonly SqlCeParameterCollection parametry = new SqlCeParameterCollection();
        private string commandText;
        private SqlCeTransaction transakcja;

        internal SqlCeCommand(SqlCeConnection polaczenie)
        {
            this.polaczenie = polaczenie;
        }

        public string CommandText
        {
            get { return commandText; }
            set { commandText = value; }
        }

        public SqlCeParameterCollection Parameters
        {
            get { return parametry; }
        }

        public SqlCeTransaction Transaction
        {
            get { return transakcja; }
            set { transakcja = value; }
        }

        /// <summary>
        /// SQLite compiles the statement when it runs it; nothing is kept between runs.
        /// </summary>
        public void Prepare()
        {
        }

        public int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = Polecenie())
                {
                    int wynik = cmd.ExecuteNonQuery();
                    if (Dialekt.ZmieniaSchemat(cmd.CommandText))
                        polaczenie.Schemat = null;
                    return wynik;
                }
            }
            catch (SqliteException e)
            {
                throw SqlCeException.Z(e);
            }
        }

        /// <summary>
        /// The first column of the first row; null when there is no row.
        /// </summary>
        public object ExecuteScalar()
        {
            DataTable t = new DataTable();
            Czytaj(1, t);
            if (t.Rows.Count == 0 || t.Columns.Count == 0)
                return null;
            return t.Rows[0][0];
        }

        public void Dispose()
        {
        }

        internal void Czytaj(int maks, DataTable tabela)
        {
            try
            {
                using (SqliteCommand cmd = Polecenie())
                    Wyniki.Czytaj(polaczenie, cmd, maks, tabela);
            }
            catch (SqliteException e)
            {
                throw SqlCeException.Z(e);
            }
        }

        private SqliteCommand Polecenie()
        {
            SqliteCommand cmd = polaczenie.Polaczenie.CreateCommand();
            cmd.CommandText = Dialekt.Przepisz(commandText, polaczenie.TypKolumny);
            if (transakcja != null)
                cmd.Transaction = transakcja.Transakcja;
            foreach (SqlCeParameter p in parametry.Lista)
                cmd.Parameters.Add(p.DoSqlite());
            return cmd;
        }
    }
}
