// Stand-in for SqlCeDataAdapter of System.Data.SqlServerCe: fills a DataTable with a command's rows.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand polecenie;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            polecenie = selectCommand;
        }

        /// <summary>
        /// Adds the rows, and the columns the table does not have yet; returns the number of rows.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            DataTable wynik = polecenie.Czytaj(-1);
            dataTable.Merge(wynik, false, MissingSchemaAction.Add);
            return wynik.Rows.Count;
        }

        public void Dispose()
        {
        }
    }
}
