// Stand-in for SqlCeConnection of System.Data.SqlServerCe: one database file opened through SQLite
// (Mono.Data.Sqlite), with the collation and LIKE of SQL Server Compact registered for it.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly string connectionString;
        private SqliteConnection polaczenie;
        // Column types of the tables, read when first needed; dropped after DDL.
        internal Schemat Schemat;

        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(PolskiBezWielkosciLiter));
            SqliteFunction.RegisterFunction(typeof(PolskiLike));
        }

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        internal SqliteConnection Polaczenie
        {
            get
            {
                if (polaczenie == null)
                    throw new InvalidOperationException("Połączenie z bazą nie jest otwarte.");
                return polaczenie;
            }
        }

        /// <summary>
        /// Opens the file named by Data Source; a missing file is an error, as is a file that
        /// is no database (SqlCeInvalidDatabaseFormatException).
        /// </summary>
        public void Open()
        {
            string plik = SciezkaBazy(connectionString);
            SqliteConnection nowe = new SqliteConnection(ParametrySqlite(plik, true));
            try
            {
                nowe.Open();
                using (SqliteCommand sprawdz = nowe.CreateCommand())
                {
                    // Reading the schema makes SQLite read the file's header now.
                    sprawdz.CommandText = "SELECT count(*) FROM sqlite_master";
                    sprawdz.ExecuteScalar();
                }
            }
            catch (SqliteException e)
            {
                nowe.Dispose();
                throw SqlCeException.Z(e);
            }
            polaczenie = nowe;
            Schemat = null;
        }

        /// <summary>
        /// Declared type of a column of the database's tables, or null when unknown.
        /// </summary>
        internal Type TypKolumny(string tabela, string kolumna)
        {
            if (Schemat == null)
                Schemat = new Schemat(Polaczenie);
            return Schemat.Typ(tabela, kolumna);
        }

        public void Close()
        {
            if (polaczenie != null)
            {
                polaczenie.Dispose();
                polaczenie = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(this);
        }

        public SqlCeTransaction BeginTransaction()
        {
            try
            {
                return new SqlCeTransaction(Polaczenie.BeginTransaction());
            }
            catch (SqliteException e)
            {
                throw SqlCeException.Z(e);
            }
        }

        /// <summary>
        /// The file of "Data Source" in a connection string of the form
        /// "Data Source = .\path; Password=...;". The leading ".\" goes, the path stays as given;
        /// Password and other keys are not used. Where MONO_IOMAP makes Mono's file functions
        /// read backslashes as folder separators, they are read so here too, so that SQLite opens
        /// the same file that File.Exists, File.Copy and File.Delete of the program see.
        /// </summary>
        internal static string SciezkaBazy(string connectionString)
        {
            string plik = null;
            foreach (string para in (connectionString ?? "").Split(';'))
            {
                int rowna = para.IndexOf('=');
                if (rowna < 0)
                    continue;
                string klucz = para.Substring(0, rowna).Trim();
                if (String.Equals(klucz, "Data Source", StringComparison.OrdinalIgnoreCase))
                    plik = para.Substring(rowna + 1).Trim().Trim('\'', '"');
            }
            if (String.IsNullOrEmpty(plik))
                throw new ArgumentException("W parametrach połączenia brak Data Source.");
            if (plik.StartsWith(".\\"))
                plik = plik.Substring(2);
            if (Path.DirectorySeparatorChar == '/' && !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_IOMAP")))
                plik = plik.Replace('\\', '/');
            return plik;
        }

        internal static string ParametrySqlite(string plik, bool musiIstniec)
        {
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = plik;
            b.FailIfMissing = musiIstniec;
            b.Pooling = false;
            // One file only: the program copies, moves and deletes the database file itself.
            b.JournalMode = SQLiteJournalModeEnum.Delete;
            return b.ConnectionString;
        }
    }
}
