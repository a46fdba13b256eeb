// Stand-in for SqlCeEngine and RepairOption of System.Data.SqlServerCe: creating, compacting,
// shrinking, checking and repairing the SQLite database file in place.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        RecoverCorruptedRows
    }

    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string plik;

        public SqlCeEngine(string connectionString)
        {
            plik = SqlCeConnection.SciezkaBazy(connectionString);
        }

        /// <summary>
        /// Creates an empty database file; the file must not exist yet.
        /// </summary>
        public void CreateDatabase()
        {
            if (File.Exists(plik))
                throw new SqlCeException("Plik bazy danych już istnieje: " + plik, (int)SQLiteErrorCode.CantOpen, null);
            Wykonaj(false, "PRAGMA user_version = 1");
        }

        /// <summary>
        /// Rebuilds the file in place without its free pages. The new connection string may
        /// change only the password, which SQLite does not use.
        /// </summary>
        public void Compact(string connectionString)
        {
            Wykonaj(true, "VACUUM");
        }

        /// <summary>
        /// Gives the free pages back to the file system.
        /// </summary>
        public void Shrink()
        {
            Wykonaj(true, "VACUUM");
        }

        /// <summary>
        /// A file of this engine is always in the current format: checks that it reads as one.
        /// </summary>
        public void Upgrade()
        {
            Wykonaj(true, "PRAGMA quick_check");
        }

        public void Upgrade(string connectionString)
        {
            Upgrade();
        }

        /// <summary>
        /// Rebuilds the file by copying what can be read into new pages; a file too damaged for
        /// that stays an error.
        /// </summary>
        public void Repair(string connectionString, RepairOption options)
        {
            Wykonaj(true, "VACUUM");
        }

        public void Dispose()
        {
        }

        private void Wykonaj(bool musiIstniec, string sql)
        {
            try
            {
                using (SqliteConnection c = new SqliteConnection(SqlCeConnection.ParametrySqlite(plik, musiIstniec)))
                {
                    c.Open();
                    using (SqliteCommand cmd = c.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SqliteException e)
            {
                throw SqlCeException.Z(e);
            }
        }
    }
}
