/*
 * Keeps the local database's dictionary and settings tables and answers lookups against them. On
 * construction it creates any missing table and seeds the printer, port and permission lists. Most
 * dictionaries share one pattern: a _List method gives names for a picker, a _getID method turns a
 * chosen name back into an id, and a _getName method turns an id into display text. Sentinel
 * values link these methods: -1 usually reads as "(brak)", -2 as "(dowolna)" for the group
 * dictionaries, and the zlyId/zlaNazwa pair marks an id that has no row. The remaining members
 * read the company row, flags, custom document types, document and numbering parameters and
 * contractor credit settings through the DataBase passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace SubiektGTMobile.localDB
{
    public class GTTablesLocal
    {
        private CultureInfo ci;
        private DataBase db;

        /// <summary>
        /// Product-kind dictionary keyed by id, built in the constructor and never read from the
        /// database. RodzajeTowaru_getID scans it by name and RodzajeTowaru_getNazwa indexes it by
        /// id, so its names must stay distinct.
        /// </summary>
        Hashtable rodzajeTowarów;

        /// <summary>
        /// Holds the same five names as rodzajeTowarów, in key order -1, 1, 2, 4, 8, as a
        /// one-column table for a picker. When a kind is added or renamed, both structures must be
        /// changed together, or the picker offers a name that RodzajeTowaru_getID cannot resolve.
        /// </summary>
        DataTable rodzajeTowarowDataTable;

        //------------------------------------------------------------

        int zlyId = -5;
        /// <summary>
        /// zlyId and zlaNazwa form a sentinel pair. Most _getName methods return zlaNazwa for an id
        /// with no row, and each table-backed _getID returns zlyId for that text without querying.
        /// A broken reference therefore survives a name-to-id round trip as -5 instead of
        /// collapsing into -1. Example: Kategorie_getName(7) with no row 7 gives "! błąd słownika
        /// !", and Kategorie_getID on that text gives -5.
        /// </summary>
        string zlaNazwa = "! błąd słownika !";

        /// <summary>
        /// createAllTables runs first, so every table the lookups query exists before any method
        /// can be called. If seeding one of the dictionaries fails, its exception propagates out of
        /// the constructor and no instance is created.
        /// </summary>
        public GTTablesLocal(DataBase db)
        {
            this.db = db;
            ci = new CultureInfo("pl-PL");
            ci.NumberFormat.NumberDecimalSeparator = ".";
            createAllTables();

            // The keys are -1 for "(wszystkie)" and the powers of two 1, 2, 4 and 8. Hashtable.Add
            // throws on a repeated key, so each kind needs its own id.
            rodzajeTowarów = new Hashtable();
            rodzajeTowarów.Add(-1, "(wszystkie)");
            rodzajeTowarów.Add(1, "Towar");
            rodzajeTowarów.Add(2, "Usługa");
            rodzajeTowarów.Add(4, "Opakowanie");
            rodzajeTowarów.Add(8, "Komplet");

            rodzajeTowarowDataTable = new DataTable();
            rodzajeTowarowDataTable.Columns.Add("");
            rodzajeTowarowDataTable.Rows.Add(new object[] { "(wszystkie)" });
            rodzajeTowarowDataTable.Rows.Add(new object[] { "Towar" });
            rodzajeTowarowDataTable.Rows.Add(new object[] { "Usługa" });
            rodzajeTowarowDataTable.Rows.Add(new object[] { "Opakowanie" });
            rodzajeTowarowDataTable.Rows.Add(new object[] { "Komplet" });
        }

        /// <summary>
        /// Returns only the first row of pd__Dane. When the table is empty, it throws an exception
        /// whose message asks the user to log in again online, so code that prints must be ready
        /// for that exception.
        /// </summary>
        public DataRow DanePodmiotu_get()
        {
            DataTable table = db.RunSqlQuery("select * from pd__Dane");
            if (table.Rows.Count > 0)
                return table.Rows[0];
            else
                throw new Exception("Brak danych podmiotu wymaganych do wydruku. Należy zalogować się ponownie w trybie on-line");
        }

        /// <summary>
        /// Unboxes strategia straight from the scalar result, so it needs a pd__Dane row with a
        /// non-null int in that column. Unlike DanePodmiotu_get, it has no explanatory exception
        /// for an empty table.
        /// </summary>
        public int DanePodmiotu_GetStrategiaSprzedazy()
        {
            int strategia = (int)db.RunSqlQueryScalar("select strategia from pd__Dane");
            return strategia;
        }

        /// <summary>
        /// Follows the same pattern as DanePodmiotu_GetStrategiaSprzedazy for the bit column
        /// platnosciOdroczone, which is unboxed as bool.
        /// </summary>
        public bool DanePodmiotu_GetPlatnosciOdroczone()
        {
            bool platnosciOdroczone = (bool)db.RunSqlQueryScalar("select platnosciOdroczone from pd__Dane");
            return platnosciOdroczone;
        }

        /// <summary>
        /// Maps a document kind to a flag group id and returns that group's rows from
        /// fl_FlagiWlasne. FS and RS share group 4, PA and PAi share group 6, and ZK, WZ and PZ
        /// each have their own group. Any other kind keeps -1 and gets null rather than an empty
        /// table, so callers must check for null before binding the result.
        /// </summary>
        public DataTable Flagi(Obiekty.DokumentEnum dokenum)
        {
            int grupaId = -1;
            switch (dokenum)
            {
                case Obiekty.DokumentEnum.FS:
                case Obiekty.DokumentEnum.RS:
                    grupaId = 4; break;
                case Obiekty.DokumentEnum.PA:
                case Obiekty.DokumentEnum.PAi:
                    grupaId = 6; break;
                case Obiekty.DokumentEnum.ZK: grupaId = 8; break;
                case Obiekty.DokumentEnum.WZ: grupaId = 12; break;
                case Obiekty.DokumentEnum.PZ: grupaId = 13; break;
            }
            if (grupaId == -1) return null;
            DataTable table = db.RunSqlQuery("select flg_Text,flg_Id,flg_Numer,flg_IdGrupy,flg_Domyslna,flg_DomyslnyKomentarz from fl_FlagiWlasne where flg_IdGrupy=" + grupaId);
            return table;
        }

        /// <summary>
        /// Uses the same kind-to-group mapping as Flagi, and the two switches must be kept
        /// identical. It narrows the query to flg_Domyslna=1. If several flags are marked default,
        /// only the first row is used; if none is, it returns null. The string casts need flg_Text
        /// and flg_DomyslnyKomentarz to be non-null. TypObiektu receives the group id, for example
        /// 8 for ZK.
        /// </summary>
        public Obiekty.FlagaWlasna FlagaDomyslna(Obiekty.DokumentEnum dokenum)
        {
            int grupaId = -1;
            switch (dokenum)
            {
                case Obiekty.DokumentEnum.FS:
                case Obiekty.DokumentEnum.RS:
                    grupaId = 4; break;
                case Obiekty.DokumentEnum.PA:
                case Obiekty.DokumentEnum.PAi:
                    grupaId = 6; break;
                case Obiekty.DokumentEnum.ZK: grupaId = 8; break;
                case Obiekty.DokumentEnum.WZ: grupaId = 12; break;
                case Obiekty.DokumentEnum.PZ: grupaId = 13; break;
            }
            if (grupaId == -1) return null;
            DataTable dt = db.RunSqlQuery("select flg_Text,flg_Id,flg_Numer,flg_IdGrupy,flg_Domyslna,flg_DomyslnyKomentarz from fl_FlagiWlasne where flg_IdGrupy=" + grupaId + " and flg_Domyslna=1");
            if (dt.Rows.Count > 0)
            {
                Obiekty.FlagaWlasna flaga = new Obiekty.FlagaWlasna();
                flaga.Domyslna = true;
                flaga.Id = (int)dt.Rows[0]["flg_Id"];
                flaga.Ikona = (int)dt.Rows[0]["flg_Numer"];
                flaga.Komentarz = (string)dt.Rows[0]["flg_DomyslnyKomentarz"];
                flaga.Tekst = (string)dt.Rows[0]["flg_Text"];
                flaga.TypObiektu = grupaId;
                return flaga;
            }
            else
                return null;
        }

        public DataTable PortyDrukarki_List()
        {
            // Names are aliased to Nazwa for binding. No "(brak)" entry is added, unlike several
            // of the lists further down.
            DataTable table = db.RunSqlQuery("select port_Nazwa AS Nazwa from sl_PortyDrukarki");
            return table;
        }

        /// <summary>
        /// The sentinel text returns zlyId before any query runs. A name with no row gives -1.
        /// port_Nazwa is not unique, so if names repeat, the first row returned wins.
        /// </summary>
        public int PortyDrukarki_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select port_Id from sl_PortyDrukarki where port_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        /// <summary>
        /// The query runs first, so a stored row always wins. Only a missing id reaches the
        /// fallback: -1 shows "(brak)" and any other id shows zlaNazwa. Most _getName methods below
        /// repeat this mapping.
        /// </summary>
        public string PortyDrukarki_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select port_Nazwa from sl_PortyDrukarki where port_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------

        public DataTable RodzajeDrukarki_List()
        {
            // Lists the printer types seeded in createAllTables under the column name Nazwa.
            DataTable table = db.RunSqlQuery("select druk_Nazwa AS Nazwa from sl_Drukarki");
            return table;
        }

        /// <summary>
        /// Same lookup as PortyDrukarki_getID, run against sl_Drukarki: zlyId for the sentinel text
        /// and -1 when no name matches.
        /// </summary>
        public int RodzajeDrukarki_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select druk_Id from sl_Drukarki where druk_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        /// <summary>
        /// Reverse of RodzajeDrukarki_getID. A missing -1 gives "(brak)", and any other missing id
        /// gives zlaNazwa, which RodzajeDrukarki_getID turns back into zlyId.
        /// </summary>
        public string RodzajeDrukarki_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select druk_Nazwa from sl_Drukarki where druk_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        /// <summary>
        /// Uses no sentinel. An unknown permission id gives a readable message with the number, so
        /// 9999 gives "Brak uprawnienia nr 9999". It never returns zlaNazwa, and there is no
        /// matching _getID.
        /// </summary>
        public string Uprawnienia_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select upr_Nazwa from sl_Uprawnienia where upr_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
                return "Brak uprawnienia nr " + id;
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------

        public DataTable Kategorie_List()
        {
            // Lists the category names without any pseudo entry. A category stored as -1 still
            // displays as "(brak)" through Kategorie_getName.
            DataTable table = db.RunSqlQuery("select kat_Nazwa AS Nazwa from sl_Kategorie");
            return table;
        }

        /// <summary>
        /// The sentinel text short-circuits to zlyId before the query. A name with no row,
        /// including "(brak)" when no category has that name, gives -1.
        /// </summary>
        public int Kategorie_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select kat_Id from sl_Kategorie where kat_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else return (int)table.Rows[0][0];
        }

        public string Kategorie_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select kat_Nazwa from sl_Kategorie where kat_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }
        //------------------------------------------------------------

        public DataTable Rabaty_List()
        {
            // Builds display strings instead of returning the query result. Each row becomes its
            // name, a space, then the percent and a % sign in parentheses. The percent is the
            // stored decimal's ToString output. "(brak)" is inserted at index 0.
            // Rabaty_getID_bezNawiasu strips this suffix again to recover the id.
            DataTable table = db.RunSqlQuery("select rt_Nazwa AS Nazwa, rt_Procent AS Procent from sl_Rabat");
            DataTable nazwy = new DataTable();
            nazwy.Columns.Add("Nazwa", typeof(string));
            foreach (DataRow row in table.Rows)
            {
                nazwy.Rows.Add(row[0].ToString() + " (" + row[1].ToString() + "%)");
            }
            DataRow testrow = nazwy.NewRow();
            testrow[0] = "(brak)";
            nazwy.Rows.InsertAt(testrow, 0);
            return nazwy;
        }

        public DataTable Rabaty_List2()
        {
            // Starts with the same rows as Rabaty_List and copies them into a second table. Five
            // fixed choices are then inserted after "(brak)". The final order is "(brak)", "Podany
            // ręcznie", "Do wartości", "Domyślny dla kontrahenta", "Domyślny dla towaru",
            // "Promocja", and then the discounts from sl_Rabat from index 6 on. Anything that
            // interprets a selected position must change along with this order.
            DataTable table = db.RunSqlQuery("select rt_Nazwa AS Nazwa, rt_Procent AS Procent from sl_Rabat");
            DataTable nazwy = new DataTable();
            nazwy.Columns.Add("Nazwa", typeof(string));
            foreach (DataRow row in table.Rows)
            {
                nazwy.Rows.Add(row[0].ToString() + " (" + row[1].ToString() + "%)");
            }
            DataRow testrow = nazwy.NewRow();
            testrow[0] = "(brak)";
            nazwy.Rows.InsertAt(testrow, 0);
            DataTable ostatecznaTabela = new DataTable();
            ostatecznaTabela.Columns.Add("Nazwa", typeof(string));
            foreach (DataRow rowww in nazwy.Rows)
                ostatecznaTabela.Rows.Add(rowww[0].ToString());
            DataRow testrow2 = ostatecznaTabela.NewRow();
            testrow2[0] = "Podany ręcznie";
            // Each InsertAt shifts the following rows down by one. The fixed choices must
            // therefore be inserted at ascending positions 1 to 5 to keep the listed sequence and
            // to push every sl_Rabat entry below them.
            ostatecznaTabela.Rows.InsertAt(testrow2, 1);
            testrow2 = ostatecznaTabela.NewRow();
            testrow2[0] = "Do wartości";
            ostatecznaTabela.Rows.InsertAt(testrow2, 2);
            testrow2 = ostatecznaTabela.NewRow();
            testrow2[0] = "Domyślny dla kontrahenta";
            ostatecznaTabela.Rows.InsertAt(testrow2, 3);
            testrow2 = ostatecznaTabela.NewRow();
            testrow2[0] = "Domyślny dla towaru";
            ostatecznaTabela.Rows.InsertAt(testrow2, 4);
            testrow2 = ostatecznaTabela.NewRow();
            testrow2[0] = "Promocja";
            ostatecznaTabela.Rows.InsertAt(testrow2, 5);


            return ostatecznaTabela;
        }

        /// <summary>
        /// Takes a Rabaty_List entry. LastIndexOf('(') finds the percent suffix, and Substring(0,
        /// nawiasPos - 1) also drops the space before it. For example, "Stały (5%)" has '(' at
        /// index 6, so the name looked up is "Stały". A '(' at index 0, or none at all, leaves the
        /// text whole, so "(brak)" is queried as it stands. A null name gives -1 before LastIndexOf
        /// is reached.
        /// </summary>
        public int Rabaty_getID_bezNawiasu(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;
            if (nazwa == null) return -1;

            int nawiasPos = nazwa.LastIndexOf('(');
            if (nawiasPos > 0)
                nazwa = nazwa.Substring(0, nawiasPos - 1);
            DataTable table = db.RunSqlQuery("select rt_Id from sl_Rabat where rt_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        /// <summary>
        /// Looks up the exact name with no suffix stripping. A Rabaty_List entry passed here keeps
        /// its " (x%)" tail, so it matches no row and gives -1.
        /// </summary>
        public int Rabaty_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select rt_id from sl_Rabat where rt_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else return ((int)table.Rows[0][0]);
        }

        /// <summary>
        /// Returns the bare rt_Nazwa without the percent suffix, so the result does not match the
        /// text of a Rabaty_List entry. A missing -1 gives "(brak)", and any other missing id gives
        /// zlaNazwa.
        /// </summary>
        public string Rabaty_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select rt_Nazwa from sl_Rabat where rt_id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        /// <summary>
        /// Returns the stored percent for a discount id, or 0 when the id has no row, so an unknown
        /// discount acts like no discount. rt_Procent is a money column, and the code unboxes it as
        /// decimal.
        /// </summary>
        public decimal Rabaty_getValue(int id)
        {
            DataTable table = db.RunSqlQuery("select rt_Procent from sl_Rabat where rt_id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
                return 0;
            else return ((decimal)table.Rows[0][0]);
        }
        //------------------------------------------------------------

        public string VAT_getName(int id)
        {
            // Uses the usual missing-id mapping: -1 shows "(brak)" and any other missing id shows
            // zlaNazwa.
            DataTable table = db.RunSqlQuery("select vat_Nazwa from sl_StawkaVAT where vat_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        /// <summary>
        /// Applies the same missing-id mapping as VAT_getName to the vat_Symbol column, so the same
        /// id can give a different text here than there.
        /// </summary>
        public string VAT_getSymbol(int id)
        {
            DataTable table = db.RunSqlQuery("select vat_Symbol from sl_StawkaVAT where vat_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        /// <summary>
        /// An unknown id gives 0 with no sentinel, so a missing rate cannot be told apart from a
        /// stored rate of 0.
        /// </summary>
        public decimal VAT_getValue(int id)
        {
            DataTable table = db.RunSqlQuery("select vat_Stawka from sl_StawkaVAT where vat_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count > 0)
                return (decimal)table.Rows[0][0];
            else
                return 0;
        }

        //------------------------------------------------------------

        public DataTable Wojewodztwa_List()
        {
            // Appends "(brak)" after the real voivodeships. Wojewodztwa_getID has no special case
            // for that text, so it resolves to -1 only because no real row has that name.
            DataTable table = db.RunSqlQuery("select woj_Nazwa AS Nazwa from sl_Wojewodztwo");
            table.Rows.Add(new object[] { "(brak)" });

            return table;
        }

        public int Wojewodztwa_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select woj_Id from sl_Wojewodztwo where woj_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        public string Wojewodztwa_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select woj_Nazwa from sl_Wojewodztwo where woj_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------

        public DataTable Panstwa_List()
        {
            // Appends "(brak)" as the last row. Panstwa_getID treats it like any other name and
            // gets -1 when no country row matches it.
            DataTable table = db.RunSqlQuery("select pa_Nazwa AS Nazwa from sl_Panstwo");
            table.Rows.Add(new object[] { "(brak)" });

            return table;
        }

        public int Panstwa_getID(string nazwa)
        {
            if (nazwa != null && nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            // Uses a scalar query instead of a table. A null result and DBNull both count as no
            // match and give -1; any other value is unboxed as int.
            object obj = db.RunSqlQueryScalar("select pa_Id from sl_Panstwo where pa_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (obj == null || obj == DBNull.Value)
                return -1;
            else
                return (int)obj;
        }

        public string Panstwa_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select pa_Nazwa from sl_Panstwo where pa_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------

        public DataTable TowarGrupy_List()
        {
            // Two pseudo entries follow the real groups. TowarGrupy_getID maps "(dowolna)" to -2
            // and "(brak)" to -1, and TowarGrupy_getName maps them back.
            DataTable table = db.RunSqlQuery("select grt_Nazwa AS Nazwa from sl_GrupaTw");
            table.Rows.Add(new object[] { "(dowolna)" });
            table.Rows.Add(new object[] { "(brak)" });
            return table;
        }

        /// <summary>
        /// The pseudo names are matched before the query runs, so a real group named "(brak)" or
        /// "(dowolna)" can never be resolved by name. A null name also gives -1. Example round
        /// trip: "(dowolna)" gives -2, and TowarGrupy_getName(-2) gives "(dowolna)" again.
        /// </summary>
        public int TowarGrupy_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            if (nazwa == null) return -1;
            if (nazwa.Equals("(brak)")) return -1;
            if (nazwa.Equals("(dowolna)")) return -2;

            DataTable table = db.RunSqlQuery("select grt_Id from sl_GrupaTw where grt_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        /// <summary>
        /// A stored row is checked first. Only a missing id falls through to the fallbacks: -1
        /// gives "(brak)", -2 gives "(dowolna)" and any other id gives zlaNazwa.
        /// </summary>
        public string TowarGrupy_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select grt_Nazwa from sl_GrupaTw where grt_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                if (id == -2)
                    return "(dowolna)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------
        public DataTable RodzajKontaktu_List()
        {
            DataTable table = db.RunSqlQuery("select rk_Nazwa AS Nazwa from sl_RodzajKontaktu");
            table.Rows.Add(new object[] { "(brak)" });
            return table;
        }

        public int RodzajKontaktu_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select rk_Id from sl_RodzajKontaktu where rk_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        public string RodzajKontaktu_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select rk_Nazwa from sl_RodzajKontaktu where rk_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------

        public DataTable GrupyKh_List()
        {
            // Adds the same pseudo entries as TowarGrupy_List but in the opposite order, "(brak)"
            // before "(dowolna)", so their positions in the two pickers differ.
            DataTable table = db.RunSqlQuery("select grk_Nazwa AS Nazwa from sl_GrupaKh");
            table.Rows.Add(new object[] { "(brak)" });
            table.Rows.Add(new object[] { "(dowolna)" });

            return table;
        }

        /// <summary>
        /// Matches the pseudo names before the query, as TowarGrupy_getID does. Unlike the -1
        /// fallback of the other lookups, a name with no row gives -2, the id that GrupyKh_getName
        /// shows as "(dowolna)".
        /// </summary>
        public int GrupyKh_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            if (nazwa == null) return -1;
            if (nazwa.Equals("(brak)")) return -1;
            if (nazwa.Equals("(dowolna)")) return -2;

            DataTable table = db.RunSqlQuery("select grk_Id from sl_GrupaKh where grk_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -2;
            else
                return (int)table.Rows[0][0];
        }

        /// <summary>
        /// Uses the same mapping as TowarGrupy_getName: a stored row first, then -1 gives "(brak)",
        /// -2 gives "(dowolna)" and any other id gives zlaNazwa.
        /// </summary>
        public string GrupyKh_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select grk_Nazwa from sl_GrupaKh where grk_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                if (id == -2)
                    return "(dowolna)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------

        public DataTable CechyKh_List()
        {
            // Adds only "(dowolna)", and for this dictionary it is the -1 entry. CechyKh_getID
            // returns -1 for it because no row matches, and CechyKh_getName shows a missing -1 as
            // "(dowolna)" rather than "(brak)".
            DataTable table = db.RunSqlQuery("select ckh_Nazwa AS Nazwa from sl_CechaKh");
            table.Rows.Add(new object[] { "(dowolna)" });

            return table;
        }

        public int CechyKh_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select ckh_Id from sl_CechaKh where ckh_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        public string CechyKh_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select ckh_Nazwa from sl_CechaKh where ckh_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(dowolna)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        //------------------------------------------------------------

        public DataView CechyTw_List()
        {
            // Wraps the table with the appended "(brak)" row in a DataView, so a caller can sort
            // or filter the view without reordering the table. The view reflects later changes to
            // that table.
            DataTable table = db.RunSqlQuery("select ctw_Nazwa AS Nazwa from sl_CechyTw");
            table.Rows.Add(new object[] { "(brak)" });

            return new DataView(table);
        }

        public int CechyTw_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select ctw_Id from sl_CechyTw where ctw_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }
        public string CechyTw_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select ctw_Nazwa from sl_CechyTw where ctw_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                // For goods features, -1 reads back as "(brak)", the same label CechyTw_List gives
                // the added entry. Both the list and this method map that entry to -1.
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }


        //------------------------------------------------------------

        public DataTable PoziomyCen_List()
        {
            // Lists only levels whose cena_Widoczna is 1. PoziomyCen_getID and PoziomyCen_getName
            // do not filter on that flag, so they still resolve hidden levels.
            DataTable table = db.RunSqlQuery("select cena_Nazwa AS Nazwa from sl_PoziomyCen WHERE cena_Widoczna=1"); //WIDOCZNA

            return table;
        }

        /// <summary>
        /// Uses the same visibility filter as PoziomyCen_List. Neither query has an ORDER BY, so
        /// the ids line up with that list's names by position only if the database returns both
        /// queries in the same order. The elements are the boxed values from the rows.
        /// </summary>
        public ArrayList PoziomyCen_GetIds()
        {
            ArrayList result = new ArrayList();
            DataTable table = db.RunSqlQuery("select cena_Id AS Id from sl_PoziomyCen WHERE cena_Widoczna=1"); //WIDOCZNA

            foreach (DataRow row in table.Rows)
            {
                result.Add(row[0]);
            }

            return result;
        }

        public int PoziomyCen_getID(string nazwa)
        {
            if (nazwa != null && nazwa.Equals(zlaNazwa)) return zlyId;

            DataTable table = db.RunSqlQuery("select cena_Id from sl_PoziomyCen where cena_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
            if (table.Rows.Count == 0)
                return -1;
            else
                return (int)table.Rows[0][0];
        }

        public string PoziomyCen_getName(int id)
        {
            DataTable table = db.RunSqlQuery("select cena_Nazwa from sl_PoziomyCen where cena_Id=@id", new Parameter("@id", id));
            if (table.Rows.Count == 0)
            {
                if (id == -1)
                    return "(brak)";
                else return zlaNazwa;
            }
            else
                return (string)table.Rows[0][0];
        }

        /// <summary>
        /// Returns the smallest visible level id; for example, visible ids 2, 3 and 5 give 2. MIN
        /// over no visible rows returns one NULL row, and Convert.ToInt32 of DBNull throws, so at
        /// least one visible level must exist.
        /// </summary>
        public int PoziomyCen_GetMinId()
        {
            DataTable table = db.RunSqlQuery("select min(cena_Id) from sl_PoziomyCen WHERE cena_Widoczna=1");
            return Convert.ToInt32(table.Rows[0][0]);
        }

        /// <summary>
        /// A level with no row, or a null flag, reads as not visible. Otherwise the bit is unboxed
        /// as bool.
        /// </summary>
        public bool PoziomyCen_widoczna(int cena_Id)
        {
            object o = db.RunSqlQueryScalar("select cena_Widoczna from sl_PoziomyCen where cena_Id=@id", new Parameter("@id", cena_Id));
            if (o == null || o == DBNull.Value)
                return false;
            else
                return ((bool)o);
        }
        //------------------------------------------------------------

        public DataTable RodzajeTowarow_List()
        {
            // Returns the table held in the field, not a copy, so any change a caller makes is
            // seen by every later caller.
            return rodzajeTowarowDataTable;
        }

        /// <summary>
        /// Scans the Hashtable linearly by name. It returns -1 both for "(wszystkie)" and for any
        /// unknown name, so the two cases cannot be told apart. Enumeration order does not affect
        /// the result because the names are distinct.
        /// </summary>
        public int RodzajeTowaru_getID(string nazwa)
        {
            foreach (int key in rodzajeTowarów.Keys)
            {
                if (((string)rodzajeTowarów[key]).Equals(nazwa))
                {
                    return key;
                }
            }
            return -1;
        }

        //------------------------------------------------------------

        public string RodzajeTowaru_getNazwa(int id)
        {
            // The Hashtable indexer returns null for a missing key, so an unknown id gives null
            // here rather than zlaNazwa.
            return (string)rodzajeTowarów[id];
        }

        public DataTable DokumentyDefiniowalne(Obiekty.DokumentEnum typDokumentu)
        {
            // Lists the custom document type names for one document kind. The query matches both
            // the type and the subtype that Obiekty.Dokument derives from the enum value.
            return db.RunSqlQuery("select dd_Nazwa from dok_Definiowalne where dd_DokTyp=@typ and dd_DokPodtyp=@podtyp", new Parameter("@typ", Obiekty.Dokument.GetTyp(typDokumentu)), new Parameter("@podtyp", Obiekty.Dokument.GetPodtyp(typDokumentu)));
        }

        public Dictionary<Obiekty.DokumentEnum, Dictionary<int, string>> DokumentyDefiniowalne()
        {
            // Pre-creates an empty inner map for each of the seven supported kinds, so a kind
            // without custom types still has a key. Each row is routed through GetDokEnum. A type
            // and subtype pair that maps to any other kind throws KeyNotFoundException, and a
            // repeated dd_Id within one kind throws on Add. The inner maps go from dd_Id to
            // dd_Skrot.
            Dictionary<Obiekty.DokumentEnum, Dictionary<int, string>> slownik = new Dictionary<Obiekty.DokumentEnum, Dictionary<int, string>>();
            slownik.Add(Obiekty.DokumentEnum.FS, new Dictionary<int, string>());
            slownik.Add(Obiekty.DokumentEnum.RS, new Dictionary<int, string>());
            slownik.Add(Obiekty.DokumentEnum.PA, new Dictionary<int, string>());
            slownik.Add(Obiekty.DokumentEnum.PAi, new Dictionary<int, string>());
            slownik.Add(Obiekty.DokumentEnum.ZK, new Dictionary<int, string>());
            slownik.Add(Obiekty.DokumentEnum.PZ, new Dictionary<int, string>());
            slownik.Add(Obiekty.DokumentEnum.WZ, new Dictionary<int, string>());
            DataTable dt = db.RunSqlQuery("select dd_Id, dd_Skrot, dd_DokTyp, dd_DokPodtyp from dok_Definiowalne");
            foreach (DataRow row in dt.Rows)
            {
                slownik[Obiekty.Dokument.GetDokEnum((int)row[2], (int)row[3])].Add((int)row[0], row[1].ToString());
            }
            return slownik;
        }

        /// <summary>
        /// This method and the next two map between dd_Id, dd_Nazwa and dd_Skrot by casting a
        /// scalar query directly. None of them has the -1 or sentinel fallback of the dictionary
        /// lookups. DokumentDefiniowalnyId unboxes to int, so it needs a matching row.
        /// </summary>
        public string DokumentDefiniowalnyNazwa(int id)
        {
            return (string)db.RunSqlQueryScalar("select dd_Nazwa from dok_Definiowalne where dd_Id=" + id);
        }

        public string DokumentDefiniowalnySkrot(int id)
        {
            return (string)db.RunSqlQueryScalar("select dd_Skrot from dok_Definiowalne where dd_Id=" + id);
        }

        public int DokumentDefiniowalnyId(string nazwa)
        {
            return (int)db.RunSqlQueryScalar("select dd_Id from dok_Definiowalne where dd_Nazwa=@nazwa", new Parameter("@nazwa", nazwa));
        }

        public Obiekty.ParametryDokumentu ZwrocParametryDokumentu(Obiekty.DokumentEnum typDokumentu, int definiowalnyId)
        {
            // Reads the first dok_Parametry row for the kind's type and subtype and the given
            // custom type id, where 0 is the column default. It returns null when no row exists.
            // Kategoria and CenyPoziom stay null when their column is NULL. LiczonyOdCenNetto is
            // true when CenyTyp is NULL or 1, so a CenyTyp of 2 gives false.
            DataTable dt = db.RunSqlQuery("select * from dok_Parametry where Typ=@typ and Podtyp=@podtyp and DefiniowalnyId=@definiowalnyId", new Parameter("@typ", Obiekty.Dokument.GetTyp(typDokumentu)), new Parameter("@podtyp", Obiekty.Dokument.GetPodtyp(typDokumentu)), new Parameter("@definiowalnyId", definiowalnyId));
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // KontrolaWart and Prog are cast straight to their enums. A C# enum cast does not
                // validate, so an unlisted stored number becomes an unnamed enum value instead of
                // raising an error.
                Obiekty.ParametryDokumentu parametry = new Obiekty.ParametryDokumentu()
                {
                    Typ = (int)row["Typ"],
                    Podtyp = (int)row["Podtyp"],
                    KategoriaId = !row.IsNull("Kategoria") ? (int?)row["Kategoria"] : null,
                    Tytul = row["Tytul"].ToString(),
                    Podtytul = row["Podtytul"].ToString(),
                    MiejsceWystawienia = row["MscWyst"].ToString(),
                    PoziomCenyId = !row.IsNull("CenyPoziom") ? (int?)row["CenyPoziom"] : null,
                    LiczonyOdCenNetto = row.IsNull("CenyTyp") || (int)row["CenyTyp"] == 1,
                    KontrolaWartosci = (Obiekty.KontrolaWartosciEnum)row["KontrolaWart"],
                    Prog = (Obiekty.RodzajProguEnum)row["Prog"],
                    WartoscProgu = (decimal)row["WartoscProgu"],
                    DefiniowalnyId = (int)row["DefiniowalnyId"]
                };
                return parametry;
            }
            else
                return null;
        }

        public Obiekty.Numeracja ParametryNumeracji(Obiekty.DokumentEnum dokenum, int definiowalnyId)
        {
            int typ = Obiekty.Dokument.GetTyp(dokenum);
            int podtyp = Obiekty.Dokument.GetPodtyp(dokenum);
            // The first resource query is keyed by the kind's type and the custom type id. Below,
            // columns 0 to 4 of its first row are read as the extension, a stored number, the
            // warehouse text and the month and year flags. Only when that row exists is the second
            // query run, with the extension, UserInfo.MagID and the same ids.
            DataTable dt = db.RunSqlQuery(Properties.Resources.Numeracja,
                    new Parameter("@typ", typ),
                    new Parameter("@definiowalnyId", definiowalnyId));
            if (dt.Rows.Count > 0)
            {
                object maxNumerMix = db.RunSqlQueryScalar(Properties.Resources.NumeracjaMax,
                    new Parameter("@typ", typ),
                    new Parameter("@roz", dt.Rows[0][0].ToString()), new Parameter("@mag", EVNENIX.AppCode.UserInfo.MagID),
                    new Parameter("@definiowalnyId", definiowalnyId));
                // A null or DBNull scalar becomes -1. Otherwise the scalar is parsed from its
                // text, so any numeric type the query returns is accepted; a non-numeric text
                // would make long.Parse throw.
                long maxNumer = maxNumerMix==null || maxNumerMix == DBNull.Value ? -1 : long.Parse(maxNumerMix.ToString());
                long maxNumerParametr = (int)dt.Rows[0][1];
                // Numer is the larger of the queried value and the stored parameter. A query
                // result of 41 with a parameter of 10 gives 41; no result (-1) with a parameter of
                // 10 gives 10. The long is then narrowed to int for Numeracja.
                return new Obiekty.Numeracja() { Numer = (int)Math.Max(maxNumer, maxNumerParametr), Rozszerzenie = dt.Rows[0][0].ToString(), LamPrzezMagazyn = dt.Rows[0][2].ToString(), LamPrzezMiesiac = (bool)dt.Rows[0][3], LamPrzezRok = (bool)dt.Rows[0][4] };
            }
            // Reached only when the numbering query returns no row for the type and custom id; the
            // second query is skipped in that case.
            return null;
        }

        public Obiekty.ParametryKontrahentow ParametryKontrahentow
        {
            get
            {
                // Runs a fresh query on every read of the property, so a caller that needs several
                // fields should keep the returned object. Only the first row is read, and an empty
                // kh_Parametry throws on Rows[0]. Each selected column must be non-null because
                // every value is cast directly. This includes khp_ZezwalajOdroczone, which has no
                // default in the table definition.
                DataTable dt = db.RunSqlQuery("select khp_Termin, khp_ProcGotowka, khp_AkcjaLiczba, khp_AkcjaWszystkie, khp_AkcjaJeden, khp_AkcjaSpoznienie, khp_AkcjaWartoscSpoznienie, khp_MaxDokKred, khp_MaxWartKred, khp_MaxWartDokKred, khp_MaxDniSp, khp_MaxWartoscSpoznienie, khp_ZezwalajOdroczone from kh_Parametry");
                return new Obiekty.ParametryKontrahentow() { Akcja_PrzekroczenieLacznejWarotsciKredytowanychDokuemntow = (Obiekty.ParametryKontrahentow.Akcja)dt.Rows[0]["khp_AkcjaWszystkie"], Akcja_PrzekroczenieMaksymalnejLiczbyDniSpoznienia = (Obiekty.ParametryKontrahentow.Akcja)dt.Rows[0]["khp_AkcjaSpoznienie"], Akcja_PrzekroczenieMaksymalnejLiczbyKredytowanychDokuemntow = (Obiekty.ParametryKontrahentow.Akcja)dt.Rows[0]["khp_AkcjaLiczba"], Akcja_PrzekroczenieMaksymalnejWarotsciKredytowanegoDokuemntu = (Obiekty.ParametryKontrahentow.Akcja)dt.Rows[0]["khp_AkcjaJeden"], Akcja_PrzekroczenieMaksymalnejWartosciSpoznionychDokumentow = (Obiekty.ParametryKontrahentow.Akcja)dt.Rows[0]["khp_AkcjaWartoscSpoznienie"], DomyslnyTerminPlatnosci = (int)dt.Rows[0]["khp_Termin"], MaksymalnaLiczbaDniSpoznienia = (int)dt.Rows[0]["khp_MaxDniSp"], MaksymalnaLiczbaKredytowanychDokumentow = (int)dt.Rows[0]["khp_MaxDokKred"], MaksymalnaWartoscKredytowanegoDokumentu = (decimal)dt.Rows[0]["khp_MaxWartDokKred"], MaksymalnaWartoscKredytu = (decimal)dt.Rows[0]["khp_MaxWartKred"], MaksymalnaWartoscSpoznionegoKredytu = (decimal)dt.Rows[0]["khp_MaxWartoscSpoznienie"], ProcentGotowka = (decimal)dt.Rows[0]["khp_ProcGotowka"], ZezwalajNaPlatnosciOdroczone = (bool)dt.Rows[0]["khp_ZezwalajOdroczone"] };
            }
        }

        /// <summary>
        /// Creates each table only when tableExists reports it missing, and leaves an existing
        /// table untouched. Columns added to a definition here therefore never reach a database
        /// whose table already exists. Most tables start empty; only sl_Drukarki, sl_PortyDrukarki
        /// and sl_Uprawnienia get rows here.
        /// </summary>
        private void createAllTables()
        {
            if (!db.tableExists("fl_FlagiWlasne"))
            {
                db.createTable("fl_FlagiWlasne", "flg_Id int", "flg_Numer int", "flg_Text nvarchar(50)",
                    "flg_IdGrupy int", "flg_Domyslna bit", "flg_DomyslnyKomentarz nvarchar(1000)");
            }
            if (!db.tableExists("dok_Definiowalne"))
            {
                db.createTable("dok_Definiowalne", "dd_Id int", "dd_Nazwa nvarchar(50)", "dd_Skrot nvarchar(3)", "dd_DokTyp int", "dd_DokPodtyp int");
            }

            if (!db.tableExists("dok_PolaWlasneDefinicje"))
            {
                db.createTable("dok_PolaWlasneDefinicje", "Id int", "TypObiektu int", "Nazwa nvarchar(50)", "Typ int", "Wymagane bit", "DefTekst nvarchar(255) null", "DefLiczba int null", "DefKwota money null", "DefData int null");
            }

            // Created without rows. DanePodmiotu_get throws its log-in-again message until a row
            // is present, and the two scalar readers need one as well.
            if (!db.tableExists("pd__Dane"))
            {
                db.createTable("pd__Dane", "nazwa nvarchar(255)", "adres nvarchar(255)", "kod nvarchar(10)",
                    "miasto nvarchar(255)", "telefon nvarchar(255)", "nip nvarchar(20)",
                    "rachunek nvarchar(255)", "bank nvarchar(255)", "uzytkownik nvarchar(255)",
                    "strategia int", "platnosciOdroczone bit", "uzytkownikIdent nvarchar(2)");
            }

            if (!db.tableExists("sl_Rabat"))  // Rabat
            {
                // rt_Procent is declared as money, and Rabaty_List and Rabaty_getValue read it as
                // decimal.
                db.createTable("sl_Rabat", "rt_id int PRIMARY KEY", "rt_Nazwa nvarchar(50) NULL", "rt_Procent money NOT NULL");

            }

            if (!db.tableExists("sl_StawkaVAT")) {
                // The vat_Symbol default lets a row inserted without a symbol still satisfy NOT
                // NULL, so VAT_getSymbol finds a value for every stored rate.
                db.createTable("sl_StawkaVAT", "vat_Id int PRIMARY KEY", "vat_Nazwa nvarchar(50) NOT NULL", "vat_Stawka money NOT NULL", "vat_Symbol nvarchar(20) NOT NULL DEFAULT ''");
            }

            if (!db.tableExists("sl_Wojewodztwo"))  // Województwo
            {
                db.createTable("sl_Wojewodztwo","woj_Id int PRIMARY KEY", "woj_Nazwa nvarchar(50) NOT NULL");
            }

            if (!db.tableExists("sl_Panstwo")) // Panstwo
            {
                db.createTable("sl_Panstwo","pa_Id int PRIMARY KEY", "pa_Nazwa nvarchar(50) NOT NULL");
            }

            if (!db.tableExists("sl_GrupaTw")) // GrupaTw
            {
                db.createTable("sl_GrupaTw", "grt_Id int PRIMARY KEY", "grt_Nazwa nvarchar(50) NOT NULL");
            }

            if (!db.tableExists("sl_RodzajKontaktu"))  // RodzajKontaktu
            {
                db.createTable("sl_RodzajKontaktu", "rk_Id int PRIMARY KEY", "rk_Nazwa NVARCHAR(50)");
            }

            if (!db.tableExists("sl_GrupaKh")) // GrupaKh
            {
                // grk_Nazwa is the only dictionary name column declared UNIQUE, so a name lookup
                // in GrupyKh_getID can match at most one row.
                db.createTable("sl_GrupaKh", "grk_Id int PRIMARY KEY", "grk_Nazwa NVARCHAR(50) UNIQUE");
            }

            if (!db.tableExists("sl_CechaKh"))  // CechaKh
            {
                db.createTable("sl_CechaKh", "ckh_Id int PRIMARY KEY", "ckh_Nazwa NVARCHAR(50)");
            }

            if (!db.tableExists("sl_TowarNazwyWlasne"))  // TowarNazwyWlasne
            {
                db.createTable("sl_TowarNazwyWlasne", "nw_Id int PRIMARY KEY", "nw_Nazwa NVARCHAR(50) NOT NULL");

            }

            if (!db.tableExists("sl_PoziomyCen"))  // PoziomyCen
            {
                // cena_Widoczna defaults to 1, so a level inserted without the flag is visible and
                // appears in PoziomyCen_List and PoziomyCen_GetIds.
                db.createTable("sl_PoziomyCen","cena_Id int PRIMARY KEY", "cena_Nazwa nvarchar(50) NOT NULL", "cena_Widoczna bit not null default 1");
            }

            if (!db.tableExists("sl_CechyTw"))  // CechyTw
            {
                db.createTable("sl_CechyTw", "ctw_Id int PRIMARY KEY", "ctw_Nazwa nvarchar(50) NOT NULL");
            }

            if (!db.tableExists("sl_Kategorie"))
            {
                db.createTable("sl_Kategorie", "kat_Id int PRIMARY KEY", "kat_Nazwa nvarchar(50) NOT NULL");

            }

            if (!db.tableExists("sl_Kredyt"))
            {
                db.createTable("sl_Kredyt", "kr_Id int PRIMARY KEY", "kr_Nazwa nvarchar(50) NULL", "kr_Okres int NOT NULL");
            }

            if (!db.tableExists("dok_Parametry"))
            {
                // ZwrocParametryDokumentu reads each of these columns by name. The defaults are 0
                // for Podtyp, KontrolaWart, WartoscProgu and DefiniowalnyId, and -1 for Prog. A
                // column added to the reader must also be added here, which helps only databases
                // created afterwards.
                db.createTable("dok_Parametry", "Typ INT NOT NULL",
                "Podtyp INT NOT NULL DEFAULT 0",
                "Kategoria INT NULL",
                "Tytul nvarchar(254) NULL",
                "Podtytul nvarchar(254) NULL",
                "MscWyst nvarchar(254) NULL",
                "CenyPoziom INT NULL",
                "CenyTyp INT NULL",
                "KontrolaWart INT NOT NULL DEFAULT 0",
                "Prog INT NOT NULL DEFAULT -1",
                "WartoscProgu money NOT NULL DEFAULT 0",
                "DefiniowalnyId INT NOT NULL DEFAULT (0)");
            }

            if (!db.tableExists("dok_Numeracja"))
            {
                db.createTable("dok_Numeracja", "Typ INT NOT NULL",
                    "Rozszerzenie nvarchar(3) NOT NULL",
                    "Numer INT NOT NULL",
                    "Magazyn nvarchar(3) NULL",
                    "Miesiac BIT NOT NULL",
                    "Rok BIT NOT NULL",
                    "DefiniowalnyId INT NOT NULL DEFAULT (0)");
            }

            if (!db.tableExists("sl_Drukarki"))
            {
                try
                {
                    // Creating the table and inserting its rows share one transaction. On any
                    // failure RollBack runs and the exception is rethrown, which ends the
                    // constructor with that exception.
                    db.BeginTransaction();
                    db.createTable("sl_Drukarki", "druk_Id int PRIMARY KEY", "druk_Nazwa nvarchar(50) NOT NULL");
                    // The ids are fixed literals that RodzajeDrukarki_getName resolves, so
                    // renumbering one changes what an already stored id displays.
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (0,'HP PCL')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (1,'Epson ESC/P 2')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (2,'Epson Stylus COLOR')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (3,'PocketJet II')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (4,'PocketJet 200')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (5,'Canon BJ (300dpi)')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (6,'Canon BJ (360dpi)')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (7,'Amtech')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (8,'Epson LX (9-pin)')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (10,'MTE W40')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (11,'Canon iP90')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (12,'Partner M1POS')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (13,'SP-T8')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (14,'Canon IP100')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (15,'Zebra')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (16,'MP-300')");
                    // A doubled single quote inside an SQL string literal stores a single quote in
                    // the name.
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (17,'O''Neil 4 inch')");
                    db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (18,'O''Neil 3 inch')");
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollBack();
                    throw;
                }
            }

            if (!db.tableExists("sl_PortyDrukarki"))
            {
                try
                {
                    db.BeginTransaction();
                    db.createTable("sl_PortyDrukarki", "port_Id int PRIMARY KEY", "port_Nazwa nvarchar(50) NOT NULL");
                    // 'Drukarka sieciowa' takes id 10, and COM9 to COM12 take ids 11 to 14. A COM
                    // number therefore cannot be turned into an id by arithmetic; go through
                    // PortyDrukarki_getID instead.
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (0,'Podczerwień')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (10,'Drukarka sieciowa')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (1,'COM1')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (2,'COM2')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (3,'COM3')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (4,'COM4')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (5,'COM5')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (6,'COM6')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (7,'COM7')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (8,'COM8')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (11,'COM9')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (12,'COM10')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (13,'COM11')");
                    db.RunSQLNonQuery("insert into sl_PortyDrukarki(port_Id,port_Nazwa) values (14,'COM12')");
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollBack();
                    throw;
                }
            }

            if (!db.tableExists("sl_Uprawnienia"))
            {
                try
                {
                    // Uses the same transaction and rethrow pattern as the printer tables, so a
                    // failed insert leaves no partly seeded permission list behind a successful
                    // constructor.
                    db.BeginTransaction();
                    db.createTable("sl_Uprawnienia", "upr_Id int PRIMARY KEY", "upr_Nazwa nvarchar(100) NOT NULL");
                    // Uprawnienia_getName resolves these fixed ids; any id not inserted here
                    // produces its "Brak uprawnienia nr" message instead.
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1004,'Dokumenty - Wywołaj skutek magazynowy')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1005,'Dokumenty - Cofnij skutek magazynowy')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1014,'Dokumenty - Zmiana daty wystawienia')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1015,'Dokumenty - Zmiana poziomu i rodzaju cen')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1017,'Dokumenty - Zmiana rabatu')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1018,'Dokumenty - Zmiana cen i wartości pozycji')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1022,'Dokumenty - Zmiana skutku magazynowego')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1105,'Faktury sprzedaży - Popraw')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1102,'Faktury sprzedaży - Dodaj fakturę sprzedaży')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1104,'Faktury sprzedaży - Dodaj rachunek sprzedaży')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1119,'Sprzedaż detaliczna - Popraw')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1116,'Sprzedaż detaliczna - Dodaj paragon')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1117,'Sprzedaż detaliczna - Dodaj paragon imienny')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1143,'Zamówienia od klientów - Popraw')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1142,'Zamówienia od klientów - Dodaj')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1159,'Wydania magazynowe - Popraw')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1155,'Wydania magazynowe - Dodaj wydanie zewnętrzne')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1168,'Przyjęcia magazynowe - Popraw')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1165,'Przyjęcia magazynowe - Dodaj przyjęcie zewnętrzne')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1202,'Dokumenty kasowe - Dodaj KP')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1203,'Dokumenty kasowe - Popraw KP')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1302,'Kontrahenci - Dodaj/Powiel')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1303,'Kontrahenci - Popraw')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1106,'Faktury sprzedaży - Usuń')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1120,'Sprzedaż detaliczna - Usuń')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1144,'Zamówienia od klientów - Usuń')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1160,'Wydania magazynowe - Usuń')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1169,'Przyjęcia magazynowe - Usuń')");
                    db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1204,'Dokumenty kasowe - Usuń KP')");
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollBack();
                    throw;
                }
            }

            if (!db.tableExists("kh_Parametry"))
            {
                // Created without rows, so ParametryKontrahentow needs at least one row here
                // before it can be read. khp_ProcGotowka defaults to 100, and khp_SymbolAuto and
                // khp_ZezwalajOdroczone have no default.
                db.createTable("kh_Parametry", "khp_SymbolAuto bit",
                "khp_AkcjaLiczba int default 0",
                "khp_AkcjaJeden int default 0",
                "khp_AkcjaWszystkie int default 0",
                "khp_AkcjaSpoznienie int default 0",
                "khp_ZezwalajOdroczone bit",
                "khp_MaxDokKred int default 0",
                "khp_MaxWartDokKred money default 0",
                "khp_MaxWartKred money default 0",
                "khp_MaxDniSp int default 0",
                "khp_ProcGotowka money default 100",
                "khp_Termin int default 0",
                "khp_AkcjaWartoscSpoznienie int default 0",
                "khp_MaxWartoscSpoznienie money default 0");
            }
        }
    }
}
