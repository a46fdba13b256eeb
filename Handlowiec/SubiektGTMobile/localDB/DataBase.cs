/*
 * Wraps one SQL Server Compact connection to the local database file. The static constructor picks
 * the file path, and the constructors open the file, creating, upgrading or repairing it as
 * needed. The query methods build a command on the shared connection under lockObject, bind
 * parameters, and write the literal null in place of any parameter whose value is null.
 * RunSQLNonQuery joins the transaction opened by BeginTransaction and rolls it back if it fails.
 * Shrink and Compact close the connection, run the engine operation and open a new connection.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace SubiektGTMobile.localDB
{
    public class DataBase
    {
        /// <summary>
        /// The one open connection, used by every method except OdpalIZapomnij; Shrink and Compact
        /// replace it with a new object.
        /// </summary>
        private SqlCeConnection conn;
        /// <summary>
        /// Shared by all query methods, each of which overwrites it, so it holds only the most
        /// recent command.
        /// </summary>
        private SqlCeCommand cmd;
        /// <summary>
        /// Set by BeginTransaction and used only by RunSQLNonQuery; it goes back to null on commit,
        /// on rollback, or when a RunSQLNonQuery inside it fails.
        /// </summary>
        private SqlCeTransaction tran = null;
        private CultureInfo ci;
        /// <summary>
        /// Static, set once by the static constructor and shared by every instance and by
        /// DeleteDatabase.
        /// </summary>
        private static String nazwaBazy;
        /// <summary>
        /// After either constructor finishes, this holds the fixed database password, not the
        /// user's password.
        /// </summary>
        private String haslo;

        /// <summary>
        /// Public, so other code can take the same lock; it serialises the Run methods and the
        /// queuing in OdpalIZapomnij.
        /// </summary>
        public static object lockObject = new object();
        /// <summary>
        /// Rebuilt on every read, so a change to haslo takes effect in the next connection or
        /// engine created.
        /// </summary>
        private String connectionString
        {
            get
            {
                return "Data Source = .\\" + nazwaBazy + "; Password=" + haslo + ";";
            }
        }
        

        /// <summary>
        /// Returns the full path of the .sdf file, not a folder.
        /// </summary>
        public String Path
        {
            get
            {
                return nazwaBazy;
            }
        }

        /// <summary>
        /// If the file exists under the name SubiektGT.sdf, it is renamed to database.sdf; if the
        /// move throws, the old name is kept. Example: with only SubiektGT.sdf present and a
        /// successful move, nazwaBazy ends in \database.sdf.
        /// </summary>
        static DataBase()
        {


            if (File.Exists(EVNENIX.AppCode.PDA.Path + @"\SubiektGT.sdf"))
            {
                try
                {
                    File.Move(EVNENIX.AppCode.PDA.Path + @"\SubiektGT.sdf", EVNENIX.AppCode.PDA.Path + @"\database.sdf");
                    nazwaBazy = EVNENIX.AppCode.PDA.Path + @"\database.sdf";
                }
                catch
                {
                    nazwaBazy = EVNENIX.AppCode.PDA.Path + @"\SubiektGT.sdf";
                }


            }
            else
            {
                nazwaBazy = EVNENIX.AppCode.PDA.Path + @"\database.sdf";
            }
        }

        /// <summary>
        /// Opens a file encrypted with stareHaslo, rewrites it with Compact so it uses the fixed
        /// password, and falls back to Upgrade when the file has an older format. The connection
        /// then opens with the fixed password, and stareHaslo becomes the stored login password.
        /// </summary>
        public DataBase(String stareHaslo)
        {

            ci = new CultureInfo("pl-PL");
            ci.NumberFormat.NumberDecimalSeparator = ".";
            haslo = stareHaslo;
            using (SqlCeEngine eng = new SqlCeEngine(connectionString))
            {
                try
                {
                    eng.Compact("Password='<db-password>'");
                }
                catch (SqlCeInvalidDatabaseFormatException)
                {
                    eng.Upgrade("Password='<db-password>'");
                }
                
                
                // This must be set before the SqlCeConnection below is built, because
                // connectionString reads haslo; the engine above was built while it still held
                // stareHaslo.
                haslo = "<db-password>";
                conn = new SqlCeConnection(connectionString);
                conn.Open(); 
                // From here on, LogujUzytkownika checks logins against this password.
                UstawHasloUzytkownika(stareHaslo);

            }
        }

        /// <summary>
        /// Uses the fixed password. It creates the file if it is missing, upgrades an old-format
        /// file, and repairs the file with RecoverCorruptedRows on native error 25017. Any other
        /// SqlCeException from Open is rethrown.
        /// </summary>
        public DataBase()
        {

            ci = new CultureInfo("pl-PL");
            ci.NumberFormat.NumberDecimalSeparator = ".";

                haslo = "<db-password>";
                if (!File.Exists(nazwaBazy))
                {
                    SqlCeEngine eng = new SqlCeEngine(connectionString);
                    eng.CreateDatabase();
                }

                conn = new SqlCeConnection(connectionString);
                try
                {
                    conn.Open();
                }
                catch (SqlCeInvalidDatabaseFormatException)
                {
                    SqlCeEngine lEngine = new SqlCeEngine(connectionString);
                    lEngine.Upgrade();
                    conn.Open();
                }
                catch (SqlCeException ex)
                {
                    if (ex.Errors[0].NativeError == 25017)
                    {
                        SqlCeEngine eng2 = new SqlCeEngine(connectionString);
                        eng2.Repair(connectionString, RepairOption.RecoverCorruptedRows);
                        conn.Open();
                    }
                    else
                    {
                        throw ex;
                    }
                }

        }

        /// <summary>
        /// Errors from Close are ignored.
        /// </summary>
        public void CloseDatabase() 
        {
            try
            {
                conn.Close();
                return;
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// The engine needs the file closed, so the connection is closed first. A failure of Shrink
        /// itself is ignored. The finally block always opens a fresh connection, so the instance
        /// stays usable afterwards.
        /// </summary>
        public void Shrink()
        {
            try
            {
                conn.Close();

                using (SqlCeEngine lEngine = new SqlCeEngine(connectionString))
                {
                    try
                    {
                        lEngine.Shrink();
                    }
                    catch { }
                }
            }
            finally
            {
                try
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
                catch { }

                conn = new SqlCeConnection(connectionString);
                conn.Open();
            }
        }

        /// <summary>
        /// Works like Shrink, but calls Compact(null), which compacts the file in place with its
        /// existing settings.
        /// </summary>
        public void Compact()
        {
            try
            {
                conn.Close();

                using (SqlCeEngine lEngine = new SqlCeEngine(connectionString))
                {
                    try
                    {
                        lEngine.Compact(null);
                    }
                    catch { }
                }
            }
            finally
            {
                try
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
                catch { }

                conn = new SqlCeConnection(connectionString);
                conn.Open();
            }
        }

        /// <summary>
        /// Hashes the input the same way UstawHasloUzytkownika does: MD5 of the UTF-8 bytes, then
        /// Base64. It compares the result with the first row of Haslo and throws "Brak danych" when
        /// no password has been stored.
        /// </summary>
        public Boolean LogujUzytkownika(String haslo)
        {
            createTable();
            MD5 md5 = MD5.Create();
            String tempHaslo = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(haslo)));
            DataTable tb = RunSqlQuery("select ha_haslo from Haslo");
            if (tb.Rows.Count == 0) throw new Exception("Brak danych");
            return tb.Rows[0][0].ToString().Equals(tempHaslo);
        }

        public void UstawHasloUzytkownika(String haslo)
        {
            createTable();
            MD5 md5 = MD5.Create();
            String tempHaslo = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(haslo)));
            // The update runs first; only when it changes no rows (an empty table) is a row
            // inserted. As a result, this method keeps Haslo at one row.
            if (RunSQLNonQuery(String.Format("update Haslo set ha_haslo = '{0}'", tempHaslo)) == 0)
            {
                RunSQLNonQuery(String.Format("insert into Haslo(ha_Haslo) values ('{0}')", tempHaslo));
            }
        }

        /// <summary>
        /// Deletes only the file; it does not close the connection of any instance.
        /// </summary>
        public static void DeleteDatabase()
        {
            if (File.Exists(nazwaBazy))
            {
                File.Delete(nazwaBazy);
            }
        }

        /// <summary>
        /// Returns the first column of the first row. It returns null both when the query has no
        /// rows and on any exception.
        /// </summary>
        public object RunSqlQueryScalar(String sql, params Parameter[] parametry)
        {
            lock (lockObject)
            {
                try
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandText = sql;
                    // ustawianie parametrów
                    for (int i = 0; i < parametry.Length; i++)
                    {
                        Parameter parametr = parametry[i];
                        // A null value is not bound as a parameter. Instead, its name is replaced
                        // in the SQL text, e.g. "kh_Id = @id" with @id null becomes "kh_Id =
                        // null".
                        if (parametr.Wartosc == null)
                        {
                            cmd.CommandText = cmd.CommandText.Replace(parametr.Nazwa, "null");
                        }
                        else
                        {
                            cmd.Parameters.Add(new SqlCeParameter(parametr.Nazwa, parametr.Wartosc));
                        }
                    }
                    // przygotowanie zapytania
                    cmd.Prepare();
                    object o = cmd.ExecuteScalar();
                    cmd.Dispose();
                    return o;
                }
                catch (Exception e)
                {
                    return null;
                }
                
            }
        }

        /// <summary>
        /// Fills a DataTable through an adapter and lets exceptions propagate. It does not join the
        /// open transaction.
        /// </summary>
        public DataTable RunSqlQuery(String sql, params Parameter[] parametry)
        {
            lock (lockObject)
            {
                try
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandText = sql;
                    // ustawianie parametrów
                    for (int i = 0; i < parametry.Length; i++)
                    {
                        Parameter parametr = parametry[i];
                        if (parametr.Wartosc == null)
                        {
                            cmd.CommandText = cmd.CommandText.Replace(parametr.Nazwa, "null");
                        }
                        else
                        {
                            cmd.Parameters.Add(new SqlCeParameter(parametr.Nazwa, parametr.Wartosc));
                        }
                    }
                    // przygotowanie zapytania
                    cmd.Prepare();
                    SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                    DataTable table = new DataTable();
                    adapter.Fill(table);
                    cmd.Dispose();
                    return table;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the number of affected rows. commit is true when no transaction is open. On
        /// failure inside a transaction, the transaction is rolled back and cleared before the
        /// exception is rethrown, so a later CommitTransaction does nothing.
        /// </summary>
        public int RunSQLNonQuery(String sql, params Parameter[] parametry)
        {
            lock (lockObject)
            {
                Boolean commit = tran == null;
                try
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.Transaction = tran;

                    // ustawianie parametrów
                    for (int i = 0; i < parametry.Length; i++)
                    {
                        Parameter parametr = parametry[i];
                        if (parametr.Wartosc == null)
                        {
                            cmd.CommandText = cmd.CommandText.Replace(parametr.Nazwa, "null");
                        }
                        else if (!parametr.Typ.HasValue)
                        {
                            cmd.Parameters.Add(new SqlCeParameter(parametr.Nazwa, parametr.Wartosc));
                        }
                        else
                        {
                            SqlCeParameter cept = null;
                            if (parametr.Wartosc is System.DateTime)
                            {
                                cept = new SqlCeParameter(parametr.Nazwa, parametr.Typ.Value);
                            }
                            else
                            {
                                cept = new SqlCeParameter(parametr.Nazwa, parametr.Typ.Value, ((Byte[])parametr.Wartosc).Length);
                            }
                            cept.Value = parametr.Wartosc;
                            cmd.Parameters.Add(cept);
                        }
                    }
                    // przygotowanie zapytania
                    cmd.Prepare();
                    int wynik = cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    return wynik;
                }
                catch (Exception Wyjatek)
                {
                    if (!commit)
                    {
                        tran.Rollback();
                        tran = null;
                    }
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Queues the command on the thread pool and returns 0 at once. The command runs later on
        /// its own connection, outside any transaction, and its errors are discarded. The lock
        /// covers only the queuing, not the execution.
        /// </summary>
        public int OdpalIZapomnij(String sql, params Parameter[] parametry)
        {
            lock (lockObject)
            {
                ThreadPool.QueueUserWorkItem((o) =>
                    {
                        try
                        {
                            using (SqlCeConnection conn2 = new SqlCeConnection(connectionString))
                            {
                                conn2.Open();
                                SqlCeCommand cmd2 = conn2.CreateCommand();
                                cmd2.CommandText = sql;
                                // ustawianie parametrów
                                for (int i = 0; i < parametry.Length; i++)
                                {
                                    Parameter parametr = parametry[i];
                                    if (parametr.Wartosc == null)
                                    {
                                        cmd2.CommandText = cmd2.CommandText.Replace(parametr.Nazwa, "null");
                                    }
                                    else
                                    {
                                        switch (parametr.Typ)
                                        {
                                            case null:
                                                cmd2.Parameters.Add(new SqlCeParameter(parametr.Nazwa, parametr.Wartosc));
                                                break;
                                            default:
                                                // As in RunSQLNonQuery, only a binary value gives the parameter its size.
                                                SqlCeParameter cept = parametr.Wartosc is System.DateTime ? new SqlCeParameter(parametr.Nazwa, parametr.Typ.Value) : new SqlCeParameter(parametr.Nazwa, parametr.Typ.Value, ((Byte[])parametr.Wartosc).Length);
                                                cept.Value = parametr.Wartosc;
                                                cmd2.Parameters.Add(cept);
                                                break;
                                        }
                                    }
                                }
                                // przygotowanie zapytania
                                cmd2.Prepare();
                                cmd2.ExecuteNonQuery();
                                cmd2.Dispose();
                            }
                        }
                        catch { }
                    });
                return 0;
            }
        }

        
        /// <summary>
        /// Only RunSQLNonQuery uses this transaction; RunSqlQuery and RunSqlQueryScalar run outside
        /// it.
        /// </summary>
        public void BeginTransaction()
        {
            tran = conn.BeginTransaction();
        }

        /// <summary>
        /// Does nothing when no transaction is open.
        /// </summary>
        public void CommitTransaction()
        {
            if (tran != null)
            {
                tran.Commit();
                tran = null;
            }
        }

        /// <summary>
        /// Does nothing when no transaction is open.
        /// </summary>
        public void RollBack()
        {
            if (tran != null)
            {
                tran.Rollback();
                tran = null;
            }
        }

        /// <summary>
        /// Joins the columns with ", " and closes the list after the last one, e.g. ("Haslo",
        /// "ha_Haslo nvarchar(24)") gives "CREATE TABLE Haslo (ha_Haslo nvarchar(24) )". At least
        /// one column is needed for the closing bracket.
        /// </summary>
        public void createTable(String tableName, params String[] columns)
        {
            StringBuilder sql = new StringBuilder(String.Format("CREATE TABLE {0} (", tableName));
            for (int i = 0; i < columns.Length; i++)
            {
                sql.Append(columns[i]);
                if (i + 1 != columns.Length)
                {
                    sql.Append(", ");
                }
                else
                {
                    sql.Append(" )");
                }
            }
            RunSQLNonQuery(sql.ToString());
        }

        /// <summary>
        /// Tests for the table by selecting from it; any SqlCeException is read as the table being
        /// missing.
        /// </summary>
        public bool tableExists(String tableName)
        {
            try
            {
                cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT * FROM " + tableName;
                cmd.ExecuteScalar();
                cmd.Dispose();
            }
            catch (SqlCeException)
            {
                cmd.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Base64 of a 16-byte MD5 hash is 24 characters, which fits nvarchar(24).
        /// </summary>
        private void createTable()
        {
            if (!tableExists("Haslo"))
            {
                createTable("Haslo", new string[] { "ha_Haslo nvarchar(24)" });
            }
        }

        /// <summary>
        /// Calling this runs the static constructor first, so an old SubiektGT.sdf has normally
        /// been renamed already. The old name is still checked for the case where the rename
        /// failed.
        /// </summary>
        public static bool Exists()
        {
            return System.IO.File.Exists(EVNENIX.AppCode.PDA.Path + @"\SubiektGT.sdf") || System.IO.File.Exists(EVNENIX.AppCode.PDA.Path + @"\database.sdf");
        }
    }
}
