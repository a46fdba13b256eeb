// Stand-in for SqlCeException, SqlCeErrorCollection, SqlCeError and SqlCeInvalidDatabaseFormatException
// of System.Data.SqlServerCe: errors of the SQLite engine underneath, reported the way the program catches them.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        private readonly SqlCeErrorCollection errors;

        internal SqlCeException(string message, int nativeError, Exception inner)
            : base(message, inner)
        {
            errors = new SqlCeErrorCollection(new SqlCeError(nativeError));
        }

        public SqlCeErrorCollection Errors
        {
            get { return errors; }
        }

        // Native error the program reads as "damaged database, repair it" (DataBase.cs).
        internal const int BazaUszkodzona = 25017;

        // The program matches this text by its beginning (MainMenu, SynchronizationAPI) and then
        // advises compacting the database.
        internal const string BrakMiejsca = "Not enough storage is avaible to complete this operation.";

        /// <summary>
        /// An SQLite error as SqlCeException: a file that is no database gives
        /// SqlCeInvalidDatabaseFormatException, a damaged one native error 25017, a full disk the
        /// storage message; the rest keep SQLite's code as native error.
        /// </summary>
        internal static SqlCeException Z(SqliteException e)
        {
            switch (e.ErrorCode)
            {
                case SQLiteErrorCode.NotADatabase:
                    return new SqlCeInvalidDatabaseFormatException(e.Message, e);
                case SQLiteErrorCode.Corrupt:
                    return new SqlCeException(e.Message, BazaUszkodzona, e);
                case SQLiteErrorCode.Full:
                    return new SqlCeException(BrakMiejsca, (int)e.ErrorCode, e);
                default:
                    return new SqlCeException(e.Message, (int)e.ErrorCode, e);
            }
        }
    }

    public class SqlCeInvalidDatabaseFormatException : SqlCeException
    {
        internal SqlCeInvalidDatabaseFormatException(string message, Exception inner)
            : base(message, (int)SQLiteErrorCode.NotADatabase, inner)
        {
        }
    }

    public sealed class SqlCeErrorCollection
    {
        private readonly List<SqlCeError> lista = new List<SqlCeError>();

        internal SqlCeErrorCollection(SqlCeError blad)
        {
            lista.Add(blad);
        }

        public SqlCeError this[int index]
        {
            get { return lista[index]; }
        }
    }

    public sealed class SqlCeError
    {
        private readonly int nativeError;

        internal SqlCeError(int nativeError)
        {
            this.nativeError = nativeError;
        }

        public int NativeError
        {
            get { return nativeError; }
        }
    }
}
