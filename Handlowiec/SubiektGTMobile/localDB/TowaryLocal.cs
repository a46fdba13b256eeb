/*
 * Keeps a local copy of product data in the tw__Towar table and its child tables for price levels,
 * attributes, extra barcodes and kit parts, and reads and updates that copy. The constructor
 * creates any missing tables before other calls run. Add, update and delete calls write the
 * product row together with its child rows. The search and last-used queries build grid tables and
 * then pass them through UwzglednijBufor, which adjusts stock columns using quantities from local
 * document positions. Photo methods store and read image bytes kept in the same product row.
 */
using System;
using System.Collections.Generic;
using Obiekty;
using EVNENIX.AppCode;
using System.Data;

namespace SubiektGTMobile.localDB
{
    /// <summary>
    /// Every method goes through the shared DataBase instance, so all of them see the same tables
    /// and the same open transaction.
    /// </summary>
    public class TowaryLocal
    {
        /// <summary>
        /// Supplied by the caller and used for every query; this class never creates or disposes
        /// it.
        /// </summary>
        private DataBase db;

        public TowaryLocal(DataBase db)
        {
            this.db = db;
            // Runs before any other method can be called, so the tables and indexes they query
            // already exist.
            CreateTables();
        }

        /// <summary>
        /// Matches by tw_Id only; when no row has that id, nothing is updated and no error is
        /// raised.
        /// </summary>
        public void SetMobilny(int obj_Id, bool val)
        {
             db.RunSQLNonQuery("update tw__Towar set mobilny=@val where tw_Id=@id", new Parameter("@val",val), new Parameter("@id", obj_Id));
        }
        /// <summary>
        /// Returns false both for a product that is not stored locally and for a row whose mobilny
        /// column is NULL.
        /// </summary>
        public bool IsMobilny(int obj_Id)
        {
            DataTable dt= db.RunSqlQuery("select mobilny from tw__Towar where tw_Id=@id", new Parameter("@id", obj_Id));
            if (dt.Rows.Count == 0)
                return false;
            if (dt.Rows[0]["mobilny"] == DBNull.Value)
                return false;
            return (bool)dt.Rows[0]["mobilny"];
        }

        /// <summary>
        /// The aliases and column order (Symbol, Nazwa, Dostepne, Rezerwacja, Id) match the tables
        /// built by FindTowar and FindLastUsed.
        /// </summary>
        public DataTable FindMobilne()
        {
            return db.RunSqlQuery("select tw_Symbol AS Symbol,tw_Nazwa AS Nazwa,iloscDostepna AS Dostepne,iloscZarezerwowana AS Rezerwacja,tw_Id AS Id from tw__Towar where zablokowany=0 and mobilny=1");
        }

        /// <summary>
        /// Reads the stored timestamp so a caller can compare it with a remote value. The column is
        /// bigint NOT NULL, so the cast to long holds for any existing row.
        /// </summary>
        public long GetTimeStamp(int tw_Id)
        {
            DataTable dt = db.RunSqlQuery("select timestamp from tw__Towar where tw_Id=@id", new Parameter("@id", tw_Id));
            // A missing product is an error here, not a default value, so callers should check
            // JestLokalnie first when the product may be absent.
            if (dt.Rows.Count == 0)
                throw new ArgumentException("brak podanego obiektu w lokalnej bazie danych");
            return (long)dt.Rows[0][0];
        }

        /// <summary>
        /// Stores DateTime.Now.Ticks, which is the same unit FindLastUsed compares against
        /// czas.Ticks.
        /// </summary>
        public void UpdateAccessTimestamp(int obj_Id)
        {
            long ticks = DateTime.Now.Ticks;
            db.RunSQLNonQuery("UPDATE tw__Towar SET accessTimestamp=@ticks WHERE tw_Id=@Id", new Parameter("@ticks", ticks), new Parameter("@Id", obj_Id));
        }
        public void ClearLastAccessTimestamps()
        {
            db.RunSQLNonQuery("update tw__Towar set accessTimestamp=NULL");
        }

        /// <summary>
        /// Same contract as GetTimeStamp, but reads timestampStan, which AddTowar and UpdateTowar
        /// fill from UpdateTimeStampStan.
        /// </summary>
        public long GetTimeStampStan(int tw_Id)
        {
            DataTable dt = db.RunSqlQuery("select timestampStan from tw__Towar where tw_Id=@id", new Parameter("@id", tw_Id));
            if (dt.Rows.Count == 0)
                throw new ArgumentException("brak podanego obiektu w lokalnej bazie danych");
            return (long)dt.Rows[0][0];
        }

        /// <summary>
        /// Counts matching rows instead of reading one, so the answer is a yes/no and never an
        /// exception for a missing id.
        /// </summary>
        public bool JestLokalnie(int tw_Id)
        {
            object obj = db.RunSqlQueryScalar("select count(tw_Id) from tw__Towar where tw_Id=@tw_Id", new Parameter("@tw_Id", tw_Id));
            return (int)obj > 0;
        }

        /// <summary>
        /// Overwrites an existing product row with every field of tw. It never inserts, so a
        /// product that is not stored locally must go through AddTowar instead.
        /// </summary>
        public void UpdateTowar(Towar tw)
        {
            // An AsortymentPowiazany of -1 is stored as NULL, and ViewTowarDetails maps NULL back
            // to -1. A missing FlagaWlasna is stored as flag id -1 with a NULL comment. Photo
            // columns, accessTimestamp and kit rows are not part of this statement and keep their
            // values.
            int ile = db.RunSQLNonQuery("update tw__Towar set mobilny=@mobilny, kodKreskowy=@kodKreskowy, PKWiU=@pkwiu, tw_Symbol=@tw_Symbol,tw_Nazwa=@tw_Nazwa,rodzaj=@rodzaj,tw_Opis=@tw_Opis,tw_JednMiary=@tw_JednMiary,tw_przelicznik=@tw_przelicznik,tw_IdGrupa=@tw_IdGrupa,tw_IdRabat=@tw_IdRabat,iloscDostepna=@iloscDostepna,iloscZarezerwowana=@iloscZarezerwowana,tw_IdVatSp=@tw_IdVatSp,uwagi=@uwagi,timestamp=@timestamp,timestampStan=@timestampStan, zablokowany=@zablokowany, tw_IdOpakowanie=@tw_IdOpakowanie, tw_FlagaId=@tw_FlagaId, tw_FlagaKomentarz=@tw_FlagaKomentarz where tw_Id=@tw_Id", new Parameter("@tw_Symbol", tw.Symbol), new Parameter("@tw_Nazwa", tw.Nazwa), new Parameter("@rodzaj", tw.Rodzaj), new Parameter("@tw_Opis", tw.Opis), new Parameter("@tw_JednMiary", tw.Jednostka), new Parameter("@tw_przelicznik", tw.JednostkaPrzelicznik), new Parameter("@tw_IdGrupa", tw.Grupa), new Parameter("@tw_IdRabat", tw.RabatDomyslny), new Parameter("@iloscDostepna", tw.IloscDostepna), new Parameter("@iloscZarezerwowana", tw.IloscZarezerwowana), new Parameter("@tw_IdVatSp", tw.SprzedazVatId), new Parameter("@uwagi", tw.Uwagi), new Parameter("@timestamp", tw.UpdateTimeStamp), new Parameter("@timestampStan", tw.UpdateTimeStampStan), new Parameter("@zablokowany", tw.Zablokowany), new Parameter("@kodKreskowy", tw.KodKreskowy), new Parameter("@pkwiu", tw.PKWiU), new Parameter("@tw_Id", tw.id), new Parameter("@mobilny", tw.Mobilny), new Parameter("@tw_IdOpakowanie", tw.AsortymentPowiazany == -1 ? (int?)null : tw.AsortymentPowiazany), new Parameter("@tw_FlagaId", tw.FlagaWlasna == null ? -1 : tw.FlagaWlasna.Id), new Parameter("@tw_FlagaKomentarz", tw.FlagaWlasna == null ? null : tw.FlagaWlasna.Komentarz));

            // ile is the number of product rows updated. When it is 0 the id is not stored
            // locally, and the child tables are left as they were.
            if (ile != 0)
            {
                //atrybuty
                db.RunSQLNonQuery("delete from tw_Cechy where tw_IdObiektu=@id", new Parameter("@id", tw.id));//usuwamy wpisy stare
                db.RunSQLNonQuery("delete from tw_Ceny where tw_IdObiektu=@id", new Parameter("@id", tw.id));//usuwamy wpisy stare
                db.RunSQLNonQuery("delete from tw_KodyKreskowe where tw_Id=@id", new Parameter("@id", tw.id));//usuwamy wpisy stare
                // Child rows are replaced and not merged. For example, with attributes {3, 5} in
                // tw.Cechy, the old attribute rows are deleted first and exactly two rows are
                // written.
                foreach (int cecha in tw.Cechy)//dodajemy nowe
                    db.RunSQLNonQuery("insert into tw_Cechy (tw_IdObiektu,ctw_Nazwa) values (@id,@cecha)", new Parameter("@id", tw.id), new Parameter("@cecha", cecha));
                foreach (int key in tw.Ceny.Keys)//dodajemy nowe
                    db.RunSQLNonQuery("insert into tw_Ceny (tw_IdObiektu,poziomCeny,netto,brutto) values (@id,@cena,@netto,@brutto)", new Parameter("@id", tw.id), new Parameter("@cena", key), new Parameter("@netto", ((Cena)tw.Ceny[key]).netto), new Parameter("@brutto", ((Cena)tw.Ceny[key]).brutto));
                foreach (string kod in tw.KodyKreskowe)//dodajemy nowe
                    db.RunSQLNonQuery("insert into tw_KodyKreskowe (tw_Id, tw_Kod) values (@id,@kod)", new Parameter("@id", tw.id), new Parameter("@kod", kod));
            }
        }


        /// <summary>
        /// Removes a product from the local copy unless local document positions still refer to it.
        /// In that case it only clears the mobile flag, so the documents keep a valid reference and
        /// search queries that require mobilny=1 no longer list it.
        /// </summary>
        public void UsunTowar(int id)
        {
            try
            {
                db.BeginTransaction();
                // A count of 0 means no dok_Pozycje row refers to the product, which allows full
                // deletion below.
                long ile = (int)db.RunSqlQueryScalar("select count(tw_Id) from dok_Pozycje where tw_Id=" + id);
                if (ile > 0)
                {
                    SetMobilny(id, false);
                }
                else
                {
                    // The product row and all three child tables are cleared inside the same
                    // transaction, so either all of them go or none.
                    db.RunSQLNonQuery("delete from tw__Towar where tw_Id=@id", new Parameter("@id", id));
                    db.RunSQLNonQuery("delete from tw_Cechy where tw_IdObiektu=@id", new Parameter("@id", id));
                    db.RunSQLNonQuery("delete from tw_Ceny where tw_IdObiektu=@id", new Parameter("@id", id));
                    db.RunSQLNonQuery("delete from tw_KodyKreskowe where tw_Id=@id", new Parameter("@id", id));
                }
                // Commits only after the chosen branch has finished, so a failure in any delete
                // leaves every table unchanged.
                db.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Undoes everything done since BeginTransaction, then passes the exception on to
                // the caller.
                db.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a new product together with its attributes, price levels and extra barcodes in
        /// one transaction. An id that already exists breaks the tw_Id primary key, and the whole
        /// insert is rolled back.
        /// </summary>
        public void AddTowar(Towar tw)
        {
            try
            {
                db.BeginTransaction();
                // Uses the same null conventions as UpdateTowar: packaging -1 becomes NULL, and a
                // missing flag becomes id -1 with a NULL comment.
                db.RunSQLNonQuery(@"insert into tw__Towar(tw_Id,tw_Symbol,tw_Nazwa,rodzaj,tw_Opis,tw_JednMiary,tw_przelicznik,tw_IdGrupa,tw_IdRabat,iloscDostepna,iloscZarezerwowana,tw_IdVatSp,uwagi,timestamp,timestampStan, kodKreskowy, zablokowany,pkwiu,mobilny,tw_IdOpakowanie,tw_FlagaId,tw_FlagaKomentarz) values (@tw_Id,@tw_Symbol,@tw_Nazwa,@rodzaj,@tw_Opis,@tw_JednMiary,@tw_przelicznik,@tw_IdGrupa,@tw_IdRabat,@iloscDostepna,@iloscZarezerwowana,@tw_IdVatSp,@uwagi,@timestamp,@timestampStan, @kodKreskowy, @zablokowany,@pkwiu,@mobilny,@tw_IdOpakowanie,@tw_FlagaId,@tw_FlagaKomentarz)", new Parameter("@tw_Id", tw.id), new Parameter("@tw_Symbol", tw.Symbol), new Parameter("@tw_Nazwa", tw.Nazwa), new Parameter("@rodzaj", tw.Rodzaj), new Parameter("@tw_Opis", tw.Opis), new Parameter("@tw_JednMiary", tw.Jednostka), new Parameter("@tw_przelicznik", tw.JednostkaPrzelicznik), new Parameter("@tw_IdGrupa", tw.Grupa), new Parameter("@tw_IdRabat", tw.RabatDomyslny), new Parameter("@iloscDostepna", tw.IloscDostepna), new Parameter("@iloscZarezerwowana", tw.IloscZarezerwowana), new Parameter("@tw_IdVatSp", tw.SprzedazVatId), new Parameter("@uwagi", tw.Uwagi), new Parameter("@timestamp", tw.UpdateTimeStamp), new Parameter("@timestampStan", tw.UpdateTimeStampStan), new Parameter("@kodKreskowy", tw.KodKreskowy), new Parameter("@zablokowany", tw.Zablokowany), new Parameter("@pkwiu", tw.PKWiU), new Parameter("@mobilny", tw.Mobilny), new Parameter("@tw_IdOpakowanie", tw.AsortymentPowiazany == -1 ? (int?)null : tw.AsortymentPowiazany), new Parameter("@tw_FlagaId", tw.FlagaWlasna == null ? -1 : tw.FlagaWlasna.Id), new Parameter("@tw_FlagaKomentarz", tw.FlagaWlasna == null ? null : tw.FlagaWlasna.Komentarz));
                foreach (int cecha in tw.Cechy)
                    db.RunSQLNonQuery("insert into tw_Cechy (tw_IdObiektu,ctw_Nazwa) values (@id,@cecha)", new Parameter("@id", tw.id), new Parameter("@cecha", cecha));

                // Each Hashtable key is the price level, and its value must be a Cena. The key
                // goes to poziomCeny, which is what ViewTowarDetails and the search queries read
                // back.
                foreach (int key in tw.Ceny.Keys)
                    db.RunSQLNonQuery("insert into tw_Ceny (tw_IdObiektu,poziomCeny,netto,brutto) values (@id,@cena,@netto,@brutto)", new Parameter("@id", tw.id), new Parameter("@cena", key), new Parameter("@netto", ((Cena)tw.Ceny[key]).netto), new Parameter("@brutto", ((Cena)tw.Ceny[key]).brutto));
                foreach (string kod in tw.KodyKreskowe)
                    db.RunSQLNonQuery("insert into tw_KodyKreskowe (tw_Id, tw_Kod) values (@id,@kod)", new Parameter("@id", tw.id), new Parameter("@kod", kod));
                // Commits only after all child rows are written, so a failed child insert leaves
                // no partial product.
                db.CommitTransaction();
            }
            catch
            {
                // Bare throw rethrows the caught exception after the rollback.
                db.RollBack();
                throw;
            }
        }

        /// <summary>
        /// Turns both null and DBNull into null, so optional text columns can be read without a
        /// separate check. Any other value must already be a string.
        /// </summary>
        private string Str(object o)
        {
            if (o == null || o == DBNull.Value)
                return null;
            return (string)o;
        }

        /// <summary>
        /// Looks up by id. Passing null as the barcode selects the id branch of the general
        /// overload.
        /// </summary>
        public Towar ViewTowarDetails(int tw_Id)
        {
            return ViewTowarDetails(tw_Id, null);
        }

        /// <summary>
        /// Passes -1 as the id, which makes the general overload search by barcode instead.
        /// </summary>
        public Towar ViewTowarDetails(string kodKreskowy)
        {
            return ViewTowarDetails(-1, kodKreskowy);
        }
        /// <summary>
        /// Checks the main kodKreskowy column first, then the extra codes in tw_KodyKreskowe, and
        /// returns -1 when neither has the code.
        /// </summary>
        public int GetTwId(string barCode)
        {
            object wynik = null;            
            wynik = db.RunSqlQueryScalar("select tw_Id AS Id from tw__Towar where kodKreskowy=@kod", new Parameter("@kod", barCode));
            if (wynik == null)
            {
                // Reached only when no product has this code as its main barcode. A code present
                // in both places returns the id from the main column.
                wynik = db.RunSqlQueryScalar("select tw_Id AS Id from tw_KodyKreskowe where tw_Kod=@kod", new Parameter("@kod", barCode));
                if (wynik == null)
                    return -1;
                else
                    return (int)wynik;
            }
            else
            {
                return (int)wynik;
            }

        }

        /// <summary>
        /// tw_Id of -1 switches to a barcode lookup, so a product whose real id is -1 cannot be
        /// read by id through this method. When nothing matches, the method throws.
        /// </summary>
        public Towar ViewTowarDetails(int tw_Id, string kodKreskowy)
        {
            DataTable dt;
            // Matches the main barcode or any extra barcode. If several products match, only the
            // first returned row is used.
            if (tw_Id == -1)//po kodzie kreskowym albo symbolu
                dt = db.RunSqlQuery("select * from tw__Towar where (kodKreskowy=@kod1) or (tw_Id in (select tw_Id from tw_KodyKreskowe where tw_Kod=@kod2))", new Parameter("@kod1", kodKreskowy), new Parameter("@kod2", kodKreskowy));
            else
                dt = db.RunSqlQuery("select * from tw__Towar where tw_Id=@id", new Parameter("@id", tw_Id));

            if (dt.Rows.Count == 0)
                throw new Exception("Brak danych towaru w trybie off-line");

            // Only one row is converted, even if the barcode query returned more.
            DataRow dr = dt.Rows[0];

            Towar tw = new Towar();
            // Columns read with direct casts must hold non-null values of the matching type. Only
            // the text columns, tw_ZdjecieId and tw_IdOpakowanie tolerate NULL here.
            tw.id = (int)dr["tw_Id"];
            tw.Symbol = Str(dr["tw_Symbol"]);
            tw.Nazwa = Str(dr["tw_Nazwa"]);
            tw.Rodzaj = (int)dr["rodzaj"];
            tw.Opis = Str(dr["tw_Opis"]);
            tw.Jednostka = Str(dr["tw_JednMiary"]);
            tw.JednostkaPrzelicznik = (decimal)dr["tw_przelicznik"];
            tw.Grupa = (int)dr["tw_IdGrupa"];
            tw.RabatDomyslny = (int)dr["tw_IdRabat"];
            tw.IloscDostepna = (decimal)dr["iloscDostepna"];
            tw.IloscZarezerwowana = (decimal)dr["iloscZarezerwowana"];
            tw.SprzedazVatId = (int)dr["tw_IdVatSp"];
            tw.Uwagi = Str(dr["uwagi"]);
            tw.UpdateTimeStamp = (long)dr["timestamp"];
            tw.UpdateTimeStampStan = (long)dr["timestampStan"];
            tw.KodKreskowy = Str(dr["kodKreskowy"]);
            tw.Zablokowany = (bool)dr["zablokowany"];
            tw.PKWiU = Str(dr["PKWiU"]);
            // A NULL photo id or packaging id becomes -1, the same marker AddTowar and UpdateTowar
            // turn back into NULL for packaging.
            tw.ZdjecieId = dr["tw_ZdjecieId"] == DBNull.Value ? -1 : (int)dr["tw_ZdjecieId"];
            tw.AsortymentPowiazany = dr["tw_IdOpakowanie"] == DBNull.Value ? -1 : (int)dr["tw_IdOpakowanie"];
            // Rebuilt from tw_Ceny keyed by poziomCeny. Hashtable.Add throws if two rows share a
            // price level for this product.
            tw.Ceny = new System.Collections.Hashtable();
            foreach (DataRow dr2 in db.RunSqlQuery("select * from tw_Ceny where tw_IdObiektu=@tw_Id", new Parameter("@tw_Id", tw.id)).Rows)
            {
                Cena cena = new Cena();
                cena.brutto = (decimal)dr2["brutto"];
                cena.netto = (decimal)dr2["netto"];
                tw.Ceny.Add((int)dr2["poziomCeny"], cena);
            }
            // Only the price levels and attributes are loaded. The extra barcode list and the flag
            // are not filled by this method.
            tw.Cechy = new System.Collections.ArrayList();
            foreach (DataRow dr2 in db.RunSqlQuery("select * from tw_Cechy where tw_IdObiektu=@tw_Id", new Parameter("@tw_Id", tw.id)).Rows)
            {
                tw.Cechy.Add((int)dr2["ctw_Nazwa"]);
            }

            return tw;
        }

        /// <summary>
        /// Sets both stock values outright, unlike the two methods below, which add to the current
        /// value.
        /// </summary>
        public void SetStany(int tw_id, decimal iloscDostepna, decimal iloscZarez)
        {
            db.RunSQLNonQuery("update tw__Towar set iloscDostepna=@A, iloscZarezerwowana=@B where tw_Id=@id", new Parameter("@A", iloscDostepna), new Parameter("@B", iloscZarez), new Parameter("@id", tw_id));
        }

        /// <summary>
        /// Adds oIle to the current value, and a negative oIle subtracts. For example, 10 with oIle
        /// -3 gives 7. Products with rodzaj 2 are skipped, the same rodzaj the UwzglednijBufor
        /// queries leave out.
        /// </summary>
        public void UpdateIloscDostepna(int tw_id, decimal oIle)
        {
            db.RunSQLNonQuery("UPDATE tw__Towar SET iloscDostepna=iloscDostepna+@A WHERE tw_Id=@B AND rodzaj<>@C", new Parameter("@A", oIle), new Parameter("@B", tw_id), new Parameter("@C", 2));
        }

        /// <summary>
        /// Same relative update and rodzaj 2 exclusion as UpdateIloscDostepna, applied to the
        /// reserved quantity.
        /// </summary>
        public void UpdateIloscZarezerwowana(int tw_id, decimal oIle)
        {
            db.RunSQLNonQuery("UPDATE tw__Towar SET iloscZarezerwowana=iloscZarezerwowana+@A WHERE tw_Id=@B AND rodzaj<>@C", new Parameter("@A", oIle), new Parameter("@B", tw_id), new Parameter("@C", 2));
        }
        /// <summary>
        /// Lists the parts of kit id. The join keeps only parts that are stored locally with
        /// mobilny=1. The column order Symbol, Nazwa, Ilosc, Id is the order AddKompletDetails
        /// reads.
        /// </summary>
        public DataTable ViewKompletDetails(int id)
        {
            return db.RunSqlQuery("select skl_Symbol AS Symbol,skl_Nazwa AS Nazwa,skl_Ilosc AS Ilosc,skl_Id AS Id from tw_Komplet join tw__Towar on tw_Id=skl_Id where mobilny=1 and tw_IdObiektu=@id",new Parameter("@id",id));
        }
        /// <summary>
        /// Replaces the whole part list of kit id. kpl columns are read by position: 0 symbol, 1
        /// name, 2 decimal quantity, 3 int part id.
        /// </summary>
        public void AddKompletDetails(int id, DataTable kpl)
        {
            // Old parts are removed first, so an empty kpl leaves the kit with no parts.
            db.RunSQLNonQuery("delete from tw_Komplet where tw_IdObiektu=@id", new Parameter("@id",id));
            foreach (DataRow row in kpl.Rows)
            {
                db.RunSQLNonQuery("insert into tw_Komplet (tw_IdObiektu,skl_Symbol,skl_Nazwa,skl_Ilosc,skl_Id) values (@id,@symbol,@nazwa,@ilosc,@idSkl)",new Parameter("@id",id),new Parameter("@symbol",(string)row[0]),new Parameter("@nazwa",(string)row[1]),new Parameter("@ilosc",(decimal)row[2]), new Parameter("@idSkl", (int)row[3]));
            }
        }
        
        /// <summary>
        /// Builds a filtered search over not-blocked mobile products and returns at most 600 rows.
        /// ucieto reports whether more matched. The result's stock columns are then adjusted by
        /// UwzglednijBufor.
        /// </summary>
        public DataTable FindTowar(string symbolNazwa, int rodzaj, int grupa, string opis, bool nieZerowe, bool dzielZapytanie, out bool ucieto, bool instynkt, int poziomCen, bool brutto)
        {
            String[] wyszukiwaniaPar;
            // With splitting on, "  ab  cd" becomes the two tokens "ab" and "cd", because empty
            // pieces from repeated spaces are dropped.
            if (string.IsNullOrEmpty(symbolNazwa) || dzielZapytanie == false)
                wyszukiwaniaPar = new String[] { symbolNazwa };
            else
                wyszukiwaniaPar = new List<string>(symbolNazwa.Split(' ')).FindAll(s => s.Length > 0).ToArray();
            // Input made only of spaces gives no tokens, so the whole original string is used as a
            // single pattern.
            if (wyszukiwaniaPar.Length == 0)
                wyszukiwaniaPar = new String[] { symbolNazwa };

            List<Parameter> parametry = new List<Parameter>();
            // TOP 601 fetches one row beyond the 600 limit, so the code can tell that results were
            // cut off without running a separate count.
            System.Text.StringBuilder query = new System.Text.StringBuilder("SELECT top (601) tw_Symbol AS Symbol,tw_Nazwa AS Nazwa,iloscDostepna AS Dostepne,iloscZarezerwowana AS Rezerwacja,tw_Id AS Id, ");
            // In price mode the Cena column holds brutto or netto from tw_Ceny. Otherwise it is
            // the constant 0, so the grid always gets a Cena column.
            query.Append(Settings.Grid_Towary_Mode == Settings.TowaryModeEnum.ceny ? (brutto == true ? "brutto" : "netto") : "0");
            query.Append(" AS Cena, (CASE ISNULL(flg_Numer) WHEN 1 THEN '-1' ELSE flg_Numer END) AS Flaga");
            if (Settings.Grid_Towary_Mode == Settings.TowaryModeEnum.ceny)
            {
                // poziomCen is appended as an integer. Because the filter sits in WHERE, products
                // with no tw_Ceny row at that level have a NULL poziomCeny and are left out.
                query.Append(@" from tw__Towar left join tw_Ceny on tw_Id=tw_IdObiektu left join fl_FlagiWlasne ON tw_FlagaId=flg_Id where zablokowany=0 and mobilny=1 and poziomCeny=");
                query.Append(poziomCen);
            }
            else
            {
                query.Append(@" from tw__Towar left join fl_FlagiWlasne ON tw_FlagaId=flg_Id where zablokowany=0 and mobilny=1");
            }
            // The token filter is added only for non-empty input, so null or "" searches every
            // mobile product.
            if (symbolNazwa != null && symbolNazwa.Length > 0)
            {
                query.Append(" AND (");
                for (int i = 0; i < wyszukiwaniaPar.Length; i++)
                {
                    string wzorzec = "%" + wyszukiwaniaPar[i] + "%";
                    parametry.Add(new Parameter("@sym" + i, wzorzec));
                    parametry.Add(new Parameter("@naz" + i, wzorzec));
                    // instynkt also matches each token against the main barcode and the extra
                    // barcodes, and needs its own two parameters for that.
                    if (instynkt)
                    {
                        parametry.Add(new Parameter("@kod" + i, wzorzec));
                        parametry.Add(new Parameter("@kodd" + i, wzorzec));
                    }
                    // Tokens are joined with OR, so a product matches when any one token appears
                    // in its symbol or name. For "ab cd" this gives (sym LIKE %ab% OR naz LIKE
                    // %ab% OR sym LIKE %cd% OR naz LIKE %cd%).
                    query.Append(String.Format(@"tw_Symbol LIKE @sym{0} OR tw_Nazwa LIKE @naz{0}{1}", i, instynkt ? String.Format(" OR kodKreskowy LIKE @kod{0} OR tw_Id IN (SELECT tw_Id FROM tw_KodyKreskowe WHERE tw_Kod LIKE @kodd{0})", i) : String.Empty));
                    if (i < wyszukiwaniaPar.Length - 1)
                        query.Append(" OR ");
                    else
                        query.Append(") ");
                }

            }
            // -1 or less means any rodzaj. Zero and above filter on that exact value.
            if (rodzaj > -1)
            {
                query.Append(" AND rodzaj = ");
                query.Append(rodzaj);
            }
            // The limit is -2, not -1, so grupa -1 still adds tw_IdGrupa=-1. Only -2 or less drops
            // the group filter.
            if (grupa > -2)
            {
                query.Append(" AND tw_IdGrupa=");
                query.Append(grupa);
            }
            // Filters on the stored quantity, before UwzglednijBufor adjusts the values in the
            // result.
            if (nieZerowe)
                query.Append(" AND iloscDostepna>0");
            if (opis != null && opis.Length > 0)
            {
                query.Append(" AND tw_Opis LIKE @opis");
                parametry.Add(new Parameter("@opis", "%" + opis + "%"));
            }
            // 0 sorts by symbol and 1 by name, with Id as a tie-breaker. Any other setting adds no
            // ORDER BY, so row order is whatever the database returns.
            if (Settings.TowarFind_poleSortowane == 0)
            {
                query.Append(" ORDER BY Symbol, Id");
            }
            else if (Settings.TowarFind_poleSortowane == 1)
            {
                query.Append(" ORDER BY Nazwa, Id");
            }

            DataTable dt = db.RunSqlQuery(query.ToString(), parametry.ToArray());

            // Row 601 only signals truncation and is removed, so callers get at most 600 rows and
            // ucieto=true.
            if (dt.Rows.Count > 600)
            {
                dt.Rows.RemoveAt(600);
                ucieto = true;
            }
            else
                ucieto = false;

            // Must run before the thumbnail columns are added, since it reads columns 2, 3 and 4
            // by position.
            UwzglednijBufor(dt);



            // The two columns start empty. This method only adds them and never fills them.
            if (Settings.Grid_PokazMiniatury)
            {
                dt.Columns.Add("miniatury", typeof(System.Drawing.Bitmap));
                dt.Columns.Add("zdjeciePobrane", typeof(System.Boolean));
            }
            return dt;
        }

        /// <summary>
        /// Sums quantities on positions of documents with dok_Id below 0, status 1 or 7, and
        /// typDokumentu other than 10, for one product.
        /// </summary>
        public decimal IloscBufor_bezPZ(int tw_Id)
        {
            object ilosc = db.RunSqlQueryScalar("select sum(ilosc) from dok_IdyZBufora LEFT OUTER JOIN dok__Dokument ON dok__Dokument.dok_Id = dok_IdyZBufora.buf_Id join dok_Pozycje on dok_Id=dok_Nr where dok_Id<0" +
                                                " and (statusDokumentu=1 or statusDokumentu=7) and typDokumentu<>10 and tw_Id=@twId",
                                                                    new Parameter("@twId", tw_Id));
            // SUM over no rows yields NULL, which is turned into 0 here.
            if (ilosc != null && ilosc != DBNull.Value)
                return (decimal)ilosc;
            else
                return 0;
        }

        /// <summary>
        /// Counterpart of IloscBufor_bezPZ restricted to typDokumentu 10, still accepting status 1
        /// or 7.
        /// </summary>
        public decimal IloscBufor_PZ(int tw_Id)
        {
            object ilosc = db.RunSqlQueryScalar("select sum(ilosc) from dok_IdyZBufora LEFT OUTER JOIN dok__Dokument ON dok__Dokument.dok_Id = dok_IdyZBufora.buf_Id join dok_Pozycje on dok_Id=dok_Nr where dok_Id<0" +
                                                    " and (statusDokumentu=1 or statusDokumentu=7)and typDokumentu=10 and tw_Id=@twId",
                                                                    new Parameter("@twId", tw_Id));
            if (ilosc != null && ilosc != DBNull.Value)
                return (decimal)ilosc;
            else
                return 0;
        }

        /// <summary>
        /// Uwzględnia stan dostępny i zarezerwowany w dokumentach PZ, PO i RW wystawionych na mobilnym
        /// </summary>
        public void UwzglednijBufor(DataTable tabela)
        {
            // Totals per product for documents with typDokumentu other than 10. Unlike
            // IloscBufor_bezPZ, products with rodzaj 2 are excluded. The next query accepts status
            // 1 only, while IloscBufor_PZ also accepts 7.
            DataTable othersBuf_dt = db.RunSqlQuery(@"select dok_Pozycje.tw_Id, sum(ilosc) AS Bufor from dok_IdyZBufora LEFT OUTER JOIN dok__Dokument ON dok__Dokument.dok_Id = dok_IdyZBufora.buf_Id join dok_Pozycje on dok_Id=dok_Nr left join tw__Towar on tw__Towar.tw_Id=dok_Pozycje.tw_Id where dok_Id<0 and typDokumentu<>10 and (statusDokumentu=1 or statusDokumentu=7) and tw__Towar.rodzaj<>2 group by dok_Pozycje.tw_Id");
            DataTable PZ_dt = db.RunSqlQuery(@"select dok_Pozycje.tw_Id, sum(ilosc) AS PZ from dok_IdyZBufora LEFT OUTER JOIN dok__Dokument ON dok__Dokument.dok_Id = dok_IdyZBufora.buf_Id join dok_Pozycje on dok_Id=dok_Nr left join tw__Towar on tw__Towar.tw_Id=dok_Pozycje.tw_Id where dok_Id<0 and typDokumentu=10 and statusDokumentu=1 and tw__Towar.rodzaj<>2 group by dok_Pozycje.tw_Id");
            // One total per product id. The GROUP BY makes keys unique, so Add does not meet
            // duplicates.
            Dictionary<int, decimal> othersBuf_h = new Dictionary<int, decimal>();
            Dictionary<int, decimal> PZ_h = new Dictionary<int, decimal>();
            if (othersBuf_dt != null)
                foreach (DataRow r in othersBuf_dt.Rows)
                    othersBuf_h.Add((int)r[0], (decimal)r[1]);
            if (PZ_dt != null)
                foreach (DataRow r in PZ_dt.Rows)
                    PZ_h.Add((int)r[0], (decimal)r[1]);
            // Rows are changed in place. Column 2 must be a decimal available quantity, column 3 a
            // decimal reserved quantity, and column 4 the int product id, as in FindTowar and
            // FindLastUsed.
            foreach (DataRow r in tabela.Rows)
            {
                int id = (int)r[4];
                if (othersBuf_h.ContainsKey(id))
                {
                    // Non-type-10 quantities move from available to reserved. For example,
                    // Dostepne 10, Rezerwacja 2 and a total of 3 give 7 and 5.
                    r[2] = (decimal)r[2] - othersBuf_h[id];
                    r[3] = (decimal)r[3] + othersBuf_h[id];
                }
                if (PZ_h.ContainsKey(id))
                {
                    // Type-10 quantities raise both columns. Continuing the example with 5, the
                    // row ends at Dostepne 12 and Rezerwacja 10.
                    r[2] = (decimal)r[2] + PZ_h[id];
                    r[3] = (decimal)r[3] + PZ_h[id];
                }
            }
        }

        /// <summary>
        /// Lists mobile, not-blocked products accessed after czas, newest first. There is no row
        /// limit, and stock columns are adjusted the same way as in FindTowar.
        /// </summary>
        public DataTable FindLastUsed(DateTime czas, bool nieZerowe)
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder("select tw_Symbol AS Symbol,tw_Nazwa AS Nazwa,iloscDostepna AS Dostepne,iloscZarezerwowana AS Rezerwacja,tw_Id AS Id, ");
            // Netto or brutto is chosen by Settings.Grid_CenaNetto here, while FindTowar takes it
            // from its brutto argument.
            query.Append(Settings.Grid_Towary_Mode == Settings.TowaryModeEnum.ceny ? (Settings.Grid_CenaNetto ? "netto" : "brutto") : "0");
            query.Append(" AS Cena, (CASE ISNULL(flg_Numer) WHEN 1 THEN '-1' ELSE flg_Numer END) AS Flaga");
            if (Settings.Grid_Towary_Mode == Settings.TowaryModeEnum.ceny)
            {
                // The price level comes from Settings.Grid_PoziomCenyId, and products with no
                // price at that level drop out as in FindTowar.
                query.Append(" from tw__Towar left join tw_Ceny on tw_Id=tw_IdObiektu left join fl_FlagiWlasne ON tw_FlagaId=flg_Id where zablokowany=0 AND accessTimestamp > @czas and mobilny=1 and poziomCeny=");
                query.Append(Settings.Grid_PoziomCenyId);
            }
            else
            {
                query.Append(" from tw__Towar left join fl_FlagiWlasne ON tw_FlagaId=flg_Id where zablokowany=0 AND accessTimestamp > @czas and mobilny=1");
            }
            if (nieZerowe)
                query.Append(" and iloscDostepna>0");
            query.Append(" ORDER BY accessTimestamp DESC");
            // czas is compared as ticks because UpdateAccessTimestamp stores DateTime.Now.Ticks.
            DataTable dt = db.RunSqlQuery(query.ToString(), new Parameter("@czas", czas.Ticks));

            UwzglednijBufor(dt);

            if (Settings.Grid_PokazMiniatury)
            {
                dt.Columns.Add("miniatury", typeof(System.Drawing.Bitmap));
                dt.Columns.Add("zdjeciePobrane", typeof(System.Boolean));
            }
            return dt;
        }

        /// <summary>
        /// Returns the ids of every stored product, including blocked and non-mobile ones.
        /// </summary>
        public List<int> GetIds()
        {
            List<int> tow_Id = new List<int>();
            DataTable dt = db.RunSqlQuery("select tw_Id from tw__Towar");
            foreach (DataRow dr in dt.Rows)
            {
                tow_Id.Add((int)dr[0]);
            }
            return tow_Id;
        }

        /// <summary>
        /// Gives each product's id, both timestamps and mobile flag ordered by id, with no filter.
        /// </summary>
        public DataTable GetIdsAndTimestamps()
        {
            return db.RunSqlQuery("select tw_Id, timestamp, timestampStan, mobilny from tw__Towar where 1=1 order by tw_Id");
        }

        /// <summary>
        /// Chooses the thumbnail or full-size column by miniatura. The stored bytes must be an
        /// image format that Bitmap can decode.
        /// </summary>
        public System.Drawing.Bitmap ZwrocZdjecieTowaru(int id, bool miniatura)
        {
            object img = db.RunSqlQueryScalar(String.Format("select {0} from tw__Towar where tw_Id=@id", miniatura ? "twr_ZdjecieMiniatura" : "twr_Zdjecie"), new Parameter("@id", id));
            // A NULL image column gives null instead of a Bitmap.
            if (img != DBNull.Value)
                return new System.Drawing.Bitmap(new System.IO.MemoryStream((byte[])img));
            return null;
        }

        /// <summary>
        /// Callers pass at least one id: the Remove call drops the last character, which is the
        /// trailing comma only when an id was appended. Ids missing from the table are simply
        /// absent from the result.
        /// </summary>
        public Dictionary<int, System.Drawing.Bitmap> ZwrocMiniatury(List<int> idy)
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder("select tw_id, twr_ZdjecieMiniatura from tw__Towar where tw_Id in (");
            foreach (int id in idy)
                query.Append(String.Format("{0},", id));
            // Turns "in (1,2," into "in (1,2" before the closing parenthesis is added.
            query.Remove(query.Length-1, 1);
            query.Append(")");
            DataTable dt = db.RunSqlQuery(query.ToString());
            Dictionary<int, System.Drawing.Bitmap> wynik = new Dictionary<int, System.Drawing.Bitmap>();
            foreach(DataRow r in dt.Rows)
                wynik.Add((int)r[0], r[1] is DBNull ? null : new System.Drawing.Bitmap(new System.IO.MemoryStream((byte[])r[1])));
            return wynik;
        }

        /// <summary>
        /// Maps each mobile, not-blocked product id to its photo id. The column defaults to -1, so
        /// products without a photo map to -1.
        /// </summary>
        public Dictionary<int, int> ZwrocIdyZdjec()
        {
            Dictionary<int, int> IdTowarow_idZdjecia = new Dictionary<int, int>();
            DataTable dt = db.RunSqlQuery("select tw_Id, tw_ZdjecieId from tw__Towar where zablokowany=0 and mobilny=1");
            foreach (DataRow r in dt.Rows)
                IdTowarow_idZdjecia.Add((int)r[0], (int)r[1]);
            return IdTowarow_idZdjecia;
        }

        /// <summary>
        /// Stores the full image and a scaled thumbnail together with the photo id, so later reads
        /// of either column match the same photo id.
        /// </summary>
        public void ZapiszZdjecieTowaru(ZmianaZdjecia zdjecie)
        {
            //zapisz przestalowane zdjecie
            byte[] miniatura = Tools.Tools.SkalujObrazek(zdjecie.Zdejcie, PDA.Przeskaluj(30), PDA.Przeskaluj(30));
            // The photo id is written with the images, and ZwrocIdyZdjec returns it.
            db.RunSQLNonQuery("update tw__Towar set tw_ZdjecieId=@idZdjecia, twr_Zdjecie=@zdjecie, twr_ZdjecieMiniatura=@twr_ZdjecieMiniatura where tw_Id=@idTowaru", new Parameter("@idZdjecia", zdjecie.Id), new Parameter("@zdjecie", zdjecie.Zdejcie, SqlDbType.Image), new Parameter("@twr_ZdjecieMiniatura", miniatura, SqlDbType.Image), new Parameter("@idTowaru", zdjecie.IdTowaru));
        }

        /// <summary>
        /// Creates the local schema when it is missing. mobilny defaults to 1, zablokowany to 0 and
        /// tw_ZdjecieId to -1, which the queries above rely on.
        /// </summary>
        private void CreateTables()
        {
            // Checked separately, so this table is created even when tw__Towar already exists.
            if (!db.tableExists("tw_KodyKreskowe"))
            {
                db.createTable("tw_KodyKreskowe", "tw_Id int", "tw_Kod nvarchar(20)");
            }

            // tw_Ceny, tw_Cechy, tw_Komplet and their indexes are created only together with
            // tw__Towar. If tw__Towar exists, those tables are not checked.
            if (!db.tableExists("tw__Towar"))
            {
                db.createTable("tw__Towar", "tw_Id int PRIMARY KEY", "tw_Symbol nvarchar(20) NOT NULL", "tw_Nazwa nvarchar(50) NOT NULL",
                        "rodzaj int NOT NULL", "tw_Opis nvarchar(300) NULL", "tw_JednMiary nvarchar(50) NULL", "tw_przelicznik money NULL",
                        "tw_IdGrupa int NULL", "tw_IdRabat int NULL", "tw_IdVatSp int NULL", "uwagi nvarchar(255) NULL",
                        "iloscDostepna money NOT NULL", "iloscZarezerwowana money NOT NULL", "timestamp bigint NOT NULL", "timestampStan bigint NOT NULL",
                        "accessTimestamp bigint NULL DEFAULT NULL", "keep bit NULL DEFAULT NULL", "mobilny bit NULL DEFAULT 1", "kodKreskowy nvarchar(20)", "zablokowany bit NOT NULL default 0", "PKWiU nvarchar(20) default ''",
                        "tw_ZdjecieId int not null default -1", "twr_Zdjecie image NULL", "twr_ZdjecieMiniatura image\tNULL", "tw_IdOpakowanie int NULL",
                        "tw_FlagaId int NULL", "tw_FlagaKomentarz nvarchar(1000) NULL");
                db.createTable("tw_Ceny", "tw_IdObiektu int NOT NULL", "poziomCeny int NOT NULL", "netto money NOT NULL", "brutto money NOT NULL");
                db.RunSQLNonQuery("CREATE INDEX indeks ON tw_Ceny (tw_IdObiektu)");
                db.createTable("tw_Cechy", "tw_IdObiektu int NOT NULL", "ctw_Nazwa int NOT NULL");
                db.createTable("tw_Komplet", "tw_IdObiektu int NOT NULL", "skl_Symbol nvarchar(50) NOT NULL", "skl_Nazwa nvarchar(50) NOT NULL", "skl_Ilosc money NOT NULL", "skl_Id int NOT NULL");
                // Errors from index creation are ignored. A failure here also skips the remaining
                // indexes in this block.
                try
                {
                    db.RunSQLNonQuery("CREATE INDEX indeksSymbol ON tw__Towar (tw_Symbol)");
                    db.RunSQLNonQuery("CREATE INDEX indeksNazwa ON tw__Towar (tw_Nazwa)");
                    db.RunSQLNonQuery("CREATE INDEX indeksZablokowany ON tw__Towar (zablokowany)");
                    db.RunSQLNonQuery("CREATE INDEX indeksMobilny ON tw__Towar (mobilny)");
                }
                catch { }
                // Kept in its own try block, so the flag index is still attempted when an index
                // above fails.
                try
                {
                    db.RunSQLNonQuery("CREATE INDEX indeksFlaga ON tw__Towar (tw_FlagaId)");
                }
                catch { }
            }
        }
    }
}
