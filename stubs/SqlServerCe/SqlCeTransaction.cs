// Stand-in for SqlCeTransaction of System.Data.SqlServerCe: an SQLite transaction on the connection.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction
    {
        internal readonly SqliteTransaction Transakcja;

        internal SqlCeTransaction(SqliteTransaction transakcja)
        {
            Transakcja = transakcja;
        }

        /// <summary>
        /// Native errors are SQLite codes, except the cases SqlCeException.Z maps, not SQL Server
        /// Compact codes.
        /// </summary>
        public void Commit()
        {
            try
            {
                Transakcja.Commit();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.Z(e);
            }
        }

        public void Rollback()
        {
            try
            {
                Transakcja.Rollback();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.Z(e);
            }
        }
    }
}
