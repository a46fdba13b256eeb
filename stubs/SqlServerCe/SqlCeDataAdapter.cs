// Stand-in for SqlCeDataAdapter of System.Data.SqlServerCe: fills a DataTable with a command's rows.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter
    {
        private readonly SqlCeCommand polecenie;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            polecenie = selectCommand;
        }

        /// <summary>
        /// Fills an empty table with the command's columns and rows; returns the number of rows.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            polecenie.Czytaj(-1, dataTable);
            return dataTable.Rows.Count;
        }
    }
}
