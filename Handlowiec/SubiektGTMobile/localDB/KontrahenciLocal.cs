/*
 * Keeps a local database copy of customers in kh__Kontrahent, with their phones in tel__Ewid and
 * attribute links in kh_CechaKh, and tracks which records still have to reach the server. A
 * customer created on the device gets a negative id from ZwrocKolejneId. Before the first
 * unsynchronized edit of a customer, AktualizujDaneKontrahenta copies its current row and phones
 * into the _PrzedMod tables, so a negative id or a snapshot row marks a record as pending. After
 * the server accepts a record, ZmienId moves a new customer to its server id and
 * UstawZsynchronizowany drops the snapshot. List queries return DataTables with the columns
 * Symbol, Nazwa, Id and Moj, and most of them add Settings.KontrahentFind_cechaSerwer as an extra
 * attribute filter. accessTimestamp drives the recent-customers list, and the keep column holds
 * the VIP flag.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Obiekty;
using EVNENIX.AppCode;

#endregion

namespace SubiektGTMobile.localDB
{
    public class KontrahenciLocal
    {
        /// <summary>
        /// Database wrapper shared by every method here; the transactions opened in
        /// AktualizujDaneKontrahenta, DodajKontrahenta and UsunKontrahenta are begun and ended on
        /// this same object.
        /// </summary>
        private readonly DataBase db;

        /// <summary>
        /// Runs CreateTables before anything else, so every query issued later through this
        /// instance finds its tables.
        /// </summary>
        public KontrahenciLocal(DataBase db)
        {
            this.db = db;
            CreateTables();
        }

        /// <summary>
        /// Sets accessTimestamp to NULL on every row. A NULL never satisfies the "accessTimestamp
        /// &gt; ticks" test in ZwrocOstatnich, so that list stays empty until customers are
        /// accessed again.
        /// </summary>
        public void WyczyscCzasyDostepu()
        {
            db.RunSQLNonQuery("update kh__Kontrahent set accessTimestamp=NULL");
        }

        /// <summary>
        /// Stamps one customer as just used. If no row has this id, the update touches nothing and
        /// no error is raised.
        /// </summary>
        public void AktualizujCzasDostepu(int kh_Id)
        {
            // Local time in DateTime ticks, the same unit that ZwrocOstatnich compares against.
            var val = DateTime.Now.Ticks;
            db.RunSQLNonQuery("UPDATE kh__Kontrahent SET accessTimestamp=@val WHERE kh_Id=@id",
                              new Parameter("@val", val),
                              new Parameter("@id", kh_Id));
        }

        /// <summary>
        /// Returns the unblocked customers whose last access is later than czas, newest first. The
        /// tick count is written into the SQL as a number: a czas whose Ticks is 1000 produces
        /// "accessTimestamp &gt; 1000".
        /// </summary>
        public DataTable ZwrocOstatnich(DateTime czas)
        {
            var where = new StringBuilder("zablokowany=0 and accessTimestamp > ");
            where.Append(czas.Ticks);
            var tables = new StringBuilder("kh__Kontrahent");
            // A value of -1 or below in the setting means no server attribute filter. Otherwise
            // the customer table is joined to its attribute links and only links with that
            // attribute id pass.
            if (Settings.KontrahentFind_cechaSerwer > -1)
            {
                where.Append(" AND ck_IdCecha=");
                where.Append(Settings.KontrahentFind_cechaSerwer);
                // The join is added to the FROM part, while the attribute condition goes into the
                // WHERE text built alongside it.
                tables.Append(" JOIN kh_CechaKh ON kh__Kontrahent.kh_Id = kh_CechaKh.ck_IdKhnt");
            }
            where.Append(" ORDER BY accessTimestamp DESC");

            // The aliases Symbol, Nazwa, Id and Moj match the columns returned by ZwrocVIPow,
            // ZnajdzKontrahentow and ZwrocKontrahentowNiezsynchronizowanych, so callers can bind
            // all of them the same way.
            var sqlZap =
                new StringBuilder(
                    "select kh_Symbol AS Symbol, adr_Nazwa AS Nazwa, kh_Id  AS Id, keep AS Moj from ");
            sqlZap.Append(tables.ToString());
            sqlZap.Append(" where ");
            sqlZap.Append(where.ToString());
            return db.RunSqlQuery(sqlZap.ToString());
        }

        /// <summary>
        /// Sets or clears the VIP flag of one customer. An update that reports zero affected rows,
        /// such as one for an id missing from the local table, ends in ArgumentException.
        /// </summary>
        public void UstawFlageVIP(int kh_Id, bool val)
        {
            if (db.RunSQLNonQuery("update kh__Kontrahent set keep=@keep where kh_Id=@id",
                             new Parameter("@keep", val),
                             new Parameter("@id", kh_Id)) == 0)
                throw new ArgumentException();
        }

        /// <summary>
        /// Gives three states. It returns 0 when the customer is not stored locally or its keep is
        /// NULL, 1 when keep is true and -1 when keep is false.
        /// </summary>
        public int JestVIP(int obj_Id)
        {
            var dvk_x = db.RunSqlQuery("select keep from kh__Kontrahent where kh_Id=@id",
                                       new Parameter("@id", obj_Id));
            if (dvk_x.Rows.Count == 0)
                return 0;
            if (dvk_x.Rows[0]["keep"] == DBNull.Value)
                return 0;
            return (((bool)dvk_x.Rows[0]["keep"]) ? (1) : (-1));
        }

        /// <summary>
        /// Lists the unblocked customers with keep=1. The server attribute filter is an IN subquery
        /// here, so it narrows the rows without joining another table into the result.
        /// </summary>
        public DataTable ZwrocVIPow()
        {
            var sb = new StringBuilder("select kh_Symbol AS Symbol, adr_Nazwa AS Nazwa, kh_Id  AS Id, keep AS Moj from kh__Kontrahent where zablokowany=0 and keep=1 ");
            if (Settings.KontrahentFind_cechaSerwer > -1)
            {
                sb.Append("AND kh_Id IN (SELECT ck_IdKhnt FROM kh_CechaKh WHERE ck_IdCecha=");
                sb.Append(Settings.KontrahentFind_cechaSerwer);
                sb.Append(") ");
            }
            return db.RunSqlQuery(sb.ToString());
        }

        /// <summary>
        /// Resets the flag to NULL rather than to false, so JestVIP afterwards reports 0 for every
        /// customer, not -1.
        /// </summary>
        public void WyczyscVIPow()
        {
            db.RunSQLNonQuery("update kh__Kontrahent set keep=null");            
        }

        /// <summary>
        /// Sets keep=1 on every customer matching the filters and leaves rows that are already
        /// flagged as they are, so repeated calls add to the set. Unlike ZnajdzKontrahentow, it
        /// does not skip blocked customers and does not split the name into words.
        /// </summary>
        public void UstawVIPow(string Nazwa, string Miejscowosc, int idGrupy, int idCechy)
        {
            // The outer UPDATE takes its ids from a subquery on the same table; the closing
            // parenthesis is added after all conditions.
            var sql = new StringBuilder("update kh__Kontrahent set keep=1 where kh_Id in (");
            var parametry = new List<Parameter>();
            
            // "1=1" gives the WHERE clause a base, so every optional condition below can begin
            // with AND.
            sql.Append("select kh_Id from kh__Kontrahent where 1=1 ");
            // The attribute id is written into the SQL as an integer literal; -1 or below adds no
            // attribute condition.
            if (idCechy > -1)
            {
                sql.Append("AND kh_Id IN (SELECT ck_IdKhnt FROM kh_CechaKh WHERE ck_IdCecha=");
                sql.Append(idCechy);
                sql.Append(") ");
            }
            if (Settings.KontrahentFind_cechaSerwer > -1)
            {
                sql.Append("AND kh_Id IN (SELECT ck_IdKhnt FROM kh_CechaKh WHERE ck_IdCecha=");
                sql.Append(Settings.KontrahentFind_cechaSerwer);
                sql.Append(") ");
            }
            // The text may appear anywhere in the short name, the symbol or the full name. The
            // three parameters carry the same pattern: Nazwa "abc" becomes "%abc%" for each.
            if (Nazwa != null && Nazwa.Length > 0)
            {
                sql.Append(" AND ( adr_Nazwa LIKE @nazwa1 ");

                sql.Append(" OR kh_Symbol LIKE @nazwa2 ");

                sql.Append(" OR adr_NazwaPelna LIKE @nazwa3 ) ");
                parametry.Add(new Parameter("@nazwa1", "%" + Nazwa + "%"));
                parametry.Add(new Parameter("@nazwa2", "%" + Nazwa + "%"));
                parametry.Add(new Parameter("@nazwa3", "%" + Nazwa + "%"));
            }
            // A null or empty locality adds no condition; otherwise it is matched as a substring.
            if (Miejscowosc != null && Miejscowosc.Length > 0)
            {
                sql.Append(" AND adr_Miejscowosc LIKE @miejscowosc ");
                parametry.Add(new Parameter("@miejscowosc", "%" + Miejscowosc + "%"));
            }

            // -1 ("(brak)") selects customers without a group: -1, or -2 when none was chosen on
            // the device. -2 ("(dowolna)") puts no condition on the group.
            if (idGrupy == -1)
                sql.Append(" AND (grupa IS NULL OR grupa < 0)");
            else if (idGrupy > -1)
            {
                // Any value of 0 or more is compared for equality. Values below -2 fall through
                // both branches and, like -2, put no condition on the group.
                sql.Append(" AND grupa=");
                sql.Append(idGrupy);
            }

            // Closes the subquery opened at the start, after which the whole statement runs with
            // the parameters collected above.
            sql.Append(")");
            db.RunSQLNonQuery(sql.ToString(), parametry.ToArray());
        }

        /// <summary>
        /// Returns only the ids of flagged customers. Unlike ZwrocVIPow, blocked customers are
        /// included and the server attribute setting is ignored.
        /// </summary>
        public DataTable ZwrocIdyVIPow()
        {
            return
                db.RunSqlQuery("select kh_Id from kh__Kontrahent where keep=1");
        }

        /// <summary>
        /// Lists customers pending synchronization: those with negative ids, which were created on
        /// the device, and those with a snapshot row, which were edited on it.
        /// </summary>
        public DataTable ZwrocKontrahentowNiezsynchronizowanych()
        {
            return db.RunSqlQuery(
                "select kh_Symbol AS Symbol, adr_Nazwa AS Nazwa, kh_Id  AS Id, keep AS Moj from kh__Kontrahent where kh_Id<0 OR kh_Id IN (SELECT kh_Id FROM kh__Kontrahent_PrzedMod)");
        }

        /// <summary>
        /// Moves a customer to the id given by the server. The attribute links and phones follow
        /// the new id; rows in kh__Kontrahent_PrzedMod and kh_DokOffline keep the old id.
        /// </summary>
        public void ZmienId(int stareId, int noweId)
        {
            // All three statements match rows by the old id, so a call for an id that no longer
            // exists changes nothing.
            db.RunSQLNonQuery(
                "update kh__Kontrahent set kh_Id=@newId where kh_Id=@oldId",
                new Parameter("@newId", noweId), new Parameter("@oldId", stareId));
            db.RunSQLNonQuery(
                "update kh_CechaKh set ck_IdKhnt=@newId where ck_IdKhnt=@oldId",
                new Parameter("@newId", noweId), new Parameter("@oldId", stareId));
            db.RunSQLNonQuery(
                "update tel__Ewid set tel_IdObiektu=@newId where tel_IdObiektu=@oldId",
                new Parameter("@newId", noweId), new Parameter("@oldId", stareId));
        }

        /// <summary>
        /// Returns false at once for a negative id, since such a customer exists only on the
        /// device. For any other id it returns true when no snapshot row exists. The scalar must
        /// come back as a boxed int for the cast to succeed.
        /// </summary>
        public bool NieBylZmienianyNaKliencie(int id)
        {
            if (id < 0)
                return false;
            var o = db.RunSqlQueryScalar("select count(kh_Id) from kh__Kontrahent_PrzedMod where kh_Id=@id",
                                          new Parameter("@id", id));
            return (int)o == 0;
        }

        /// <summary>
        /// Deletes only the customer snapshot. Any tel__Ewid_PrzedMod rows for the id stay, and
        /// AktualizujDaneKontrahenta clears them before it writes the next phone snapshot.
        /// </summary>
        public void UstawZsynchronizowany(int id)
        {
            db.RunSQLNonQuery("DELETE FROM kh__Kontrahent_PrzedMod where kh_Id=@id",
                new Parameter("@id", id));
        }

        /// <summary>
        /// A null, DBNull or zero count counts as nothing pending. The method is true only when
        /// there are no negative ids and no snapshot rows.
        /// </summary>
        public bool WszyscyKontrahenciZsynchronizowani()
        {
            object o = db.RunSqlQueryScalar("select count(kh_Id) from Kh__Kontrahent where kh_Id<0");

            bool bezId = (o == null || o == DBNull.Value || (int)o == 0);

            o = db.RunSqlQueryScalar("select count(kh_Id) from kh__Kontrahent_PrzedMod");
            bool mod = (o == null || o == DBNull.Value || (int)o == 0);

            // Together with the next line, this equals bezId && mod.
            if (bezId)
                return mod;
            return false;
        }

        /// <summary>
        /// Builds full Kontrahent objects through ZwrocDaneKontrahenta, including phones and
        /// attributes. Customers created on the device come first, followed by those edited on it.
        /// </summary>
        public List<Kontrahent> ZwrocKontrahentowDoSynchronizacji()
        {
            var k = new List<Kontrahent>();
            DataTable dt = db.RunSqlQuery("select kh_Id from kh__Kontrahent where kh_Id<0");
            int id;
            foreach (DataRow r in dt.Rows)
            {
                id = (int)r[0];
                k.Add(ZwrocDaneKontrahenta(id));
            }
            dt = db.RunSqlQuery("select kh_Id from kh__Kontrahent where kh_Id in (SELECT kh_Id FROM kh__Kontrahent_PrzedMod)");
            int id2;
            foreach (DataRow r in dt.Rows)
            {
                id2 = (int)r[0];
                k.Add(ZwrocDaneKontrahenta(id2));
            }

            return k;
        }

        /// <summary>
        /// Rebuilds the state saved before the first unsynchronized edit, or returns null when no
        /// snapshot exists. PESEL, kh_MaxWartSp and the attribute list are not read here, and the
        /// phones come from tel__Ewid_PrzedMod.
        /// </summary>
        public Kontrahent ZwrocDaneKontrahentaPrzedModyfikacja(int kh_Id)
        {
            DataTable dt;
            dt = db.RunSqlQuery("select * from kh__Kontrahent_PrzedMod where kh_Id=@id", new Parameter("@id", kh_Id));
            if (dt.Rows.Count == 0)
                return null;

            DataRow r = dt.Rows[0];
            var kh = new Kontrahent();
            kh.id = (int)r["kh_Id"];
            kh.Symbol = Str(r["kh_Symbol"]);
            kh.Nazwa = Str(r["adr_Nazwa"]);
            kh.PelnaNazwa = Str(r["adr_NazwaPelna"]);
            kh.Ulica = Str(r["adr_Ulica"]);
            kh.NrDomu = Str(r["adr_NrDomu"]);
            kh.NrLokalu = Str(r["adr_NrLokalu"]);
            kh.Miejscowosc = Str(r["adr_Miejscowosc"]);
            kh.KodPocztowy = Str(r["adr_Kod"]);
            // These are direct unboxing casts, so a NULL in a nullable int column such as
            // adr_IdWojewodztwo, kh_IdRabat or grupa makes the cast throw InvalidCastException.
            kh.Wojewodztwo = (int)r["adr_IdWojewodztwo"];
            kh.Panstwo = (int)r["adr_IdPanstwo"];
            kh.NIP = Str(r["adr_NIP"]);

            kh.REGON = Str(r["kh_REGON"]);
            kh.RabatPrzySprzedazyId = (int)r["kh_IdRabat"];
            kh.PoziomCenPrzySprzedazyId = (int)r["kh_Cena"];
            kh.WWW = Str(r["kh_WWW"]);
            kh.Email = Str(r["kh_EMail"]);
            kh.KredytKupiecki = (bool)r["kh_PlatOdroczone"];
            kh.KredytMaksLiczbaDokumentow = (int)r["kh_MaxDokKred"];
            kh.KredytMaksWartoscDokumentu = (decimal)r["kh_MaxWartDokKred"];
            kh.KredytMaksWartosc = (decimal)r["kh_MaxWartKred"];
            kh.KredytMaksLiczbaDniSpoznienia = (int)r["kh_MaxDniSp"];
            kh.Uwagi = Str(r["kh_Uwagi"]);
            kh.SumaNaleznosci = (decimal)r["sumaNaleznosci"];
            kh.SumaZobowiazan = (decimal)r["sumaZobowiazan"];
            kh.SplatyNaleznosci = (decimal)r["splatyNaleznosci"];
            kh.SplatyZobowiazan = (decimal)r["splatyZobowiazan"];
            kh.LiczbaKredytowanychDokumentow = (int)r["liczKredDok"];

            // Passing the stored value through a DateTime returns the same tick count, but a value
            // below zero or beyond DateTime.MaxValue makes the constructor throw
            // ArgumentOutOfRangeException.
            var timestamp = new DateTime((long)r["timestamp"]);
            kh.UpdateTimeStamp = timestamp.Ticks;
            kh.RodzajKontaktu = (int)r["rodzajKontaktu"];
            kh.PodstawowyPracownikImie = Str(r["pk_Imie"]);
            kh.PodstawowyPracownikNazwisko = Str(r["pk_Nazwisko"]);
            kh.Grupa = (int)r["grupa"];
            kh.Zablokowany = (bool)r["zablokowany"];
            kh.Termin = (int)r["kh_Termin"];
            kh.ProcentGotowka = (decimal)r["kh_ProcGotowka"];

            kh.Telefony = new ArrayList();
            dt = db.RunSqlQuery("select * from tel__Ewid_PrzedMod where tel_IdObiektu=@id",
                                 new Parameter("@id", kh_Id));

            Telefon tel;
            foreach (DataRow tr in dt.Rows)
            {
                tel = new Telefon();
                tel.Domyslny = (bool)tr["tel_Podstawowy"];
                tel.Nazwa = Str(tr["tel_Nazwa"]);
                tel.Numer = Str(tr["tel_Numer"]);
                // The column holds a boxed int, which can only be unboxed to int, so the (int)
                // cast must come before the narrowing to byte.
                tel.Rodzaj = (byte)(int)tr["tel_Rodzaj"];
                tel.TelefonCzyFaks = (bool)tr["tel_Faks"];
                kh.Telefony.Add(tel);
            }
            return kh;
        }

        /// <summary>
        /// True when at least one row has this id; since kh_Id is the primary key, the count is 0
        /// or 1.
        /// </summary>
        public bool JestLokalnie(int kh_Id)
        {
            var o = db.RunSqlQueryScalar(
                "select count(kh_Id) from kh__Kontrahent where kh_Id=@kh_Id",
                new Parameter("@kh_Id", kh_Id));
            return ((int)o) > 0;
        }

        /// <summary>
        /// Blocking hides the customer from ZwrocOstatnich, ZwrocVIPow and ZnajdzKontrahentow but
        /// not from ZwrocIdyVIPow, GetIds or the unsynchronized lists. No snapshot is taken here.
        /// </summary>
        public void UstawNieaktywny(int kh_Id)
        {
            db.RunSQLNonQuery(
                "update kh__Kontrahent set zablokowany=1 where kh_Id=@id",
                new Parameter("@id", kh_Id));
        }

        /// <summary>
        /// Exact, case-as-stored match against all local customers, blocked ones included.
        /// </summary>
        public bool JestJuzSymbol(string symbol)
        {
            var dtx = db.RunSqlQuery("select kh_Id from kh__Kontrahent where kh_Symbol=@symbol",
                        new Parameter("@symbol", symbol));
            return dtx.Rows.Count > 0;
        }

        /// <summary>
        /// A null or empty PESEL returns false without a query, so a customer with no PESEL is
        /// never reported as a duplicate.
        /// </summary>
        public bool JestJuzPESEL(string pesel)
        {
            if (string.IsNullOrEmpty(pesel))
                return false;

            var o = db.RunSqlQueryScalar("select count(*) from kh__Kontrahent where kh_PESEL=@pesel", new Parameter("@pesel", pesel));
            return ((int)o > 0);
        }

        /// <summary>
        /// Saves edited customer data within one transaction. With zaktualizowanyNaSerwerze the
        /// snapshot is dropped, because the server already holds this state. Otherwise the pre-edit
        /// state is kept if none is stored yet. The main row is then overwritten, and the phones
        /// and attribute links are replaced wholesale.
        /// </summary>
        public void AktualizujDaneKontrahenta(Kontrahent kh, bool zaktualizowanyNaSerwerze)
        {
            db.BeginTransaction();
            try
            {
                // The int id is concatenated straight into the text, so the statement always
                // contains a plain number. The phone snapshot is not removed on this path.
                if (zaktualizowanyNaSerwerze)
                    db.RunSqlQuery("delete from kh__Kontrahent_PrzedMod where kh_Id=" + kh.id);
                else
                {
                    // Reads the current local state before it is overwritten. A customer missing
                    // locally makes this throw, which the catch below turns into a rollback.
                    Kontrahent k = ZwrocDaneKontrahenta(kh.id);
                    // The snapshot is written only when none exists, so two local edits before a
                    // sync leave the state from before the first edit in place.
                    int ilosc = (int)db.RunSqlQueryScalar("select count(*) from kh__Kontrahent_PrzedMod where kh_Id=" + kh.id);
                    if(ilosc==0)
                    {
                        // accessTimestamp and keep are not copied, so they take their NULL
                        // defaults in the snapshot row.
                        db.RunSQLNonQuery("insert into kh__Kontrahent_PrzedMod (kh_Id, kh_Symbol, kh_REGON, kh_IdRabat, kh_Cena, kh_WWW, kh_EMail, kh_PlatOdroczone, kh_MaxDokKred, kh_MaxWartDokKred, kh_MaxWartKred, kh_MaxDniSp, kh_Uwagi, sumaNaleznosci, sumaZobowiazan, splatyNaleznosci, splatyZobowiazan, liczKredDok, timestamp, rodzajKontaktu, pk_Imie, pk_Nazwisko, grupa, adr_Nazwa, adr_NazwaPelna, adr_Ulica, adr_NrDomu, adr_NrLokalu, adr_Miejscowosc, adr_Kod, adr_IdWojewodztwo, adr_IdPanstwo, adr_NIP, kh_PESEL, zablokowany, kh_ProcGotowka, kh_Termin, kh_MaxWartSp) values (@kh_Id, @kh_Symbol,@kh_REGON, @kh_IdRabat, @kh_Cena, @kh_WWW, @kh_EMail, @kh_PlatOdroczone, @kh_MaxDokKred, @kh_MaxWartDokKred, @kh_MaxWartKred, @kh_MaxDniSp, @kh_Uwagi, @sumaNaleznosci, @sumaZobowiazan, @splatyNaleznosci, @splatyZobowiazan, @liczKredDok, @timestamp, @rodzajKontaktu, @pk_Imie, @pk_Nazwisko, @grupa, @adr_Nazwa, @adr_NazwaPelna, @adr_Ulica, @adr_NrDomu, @adr_NrLokalu, @adr_Miejscowosc, @adr_Kod, @adr_IdWojewodztwo, @adr_IdPanstwo, @adr_NIP, @kh_PESEL, @zablokowany,@proc, @termin,@maxWartSp)",
                                new Parameter("@kh_Id", k.id),
                                new Parameter("@kh_Symbol", k.Symbol),
                                new Parameter("@kh_REGON", k.REGON),
                                new Parameter("@kh_IdRabat", k.RabatPrzySprzedazyId),
                                new Parameter("@kh_Cena", k.PoziomCenPrzySprzedazyId),
                                new Parameter("@kh_WWW", k.WWW),
                                new Parameter("@kh_EMail", k.Email),
                                new Parameter("@kh_PlatOdroczone", k.KredytKupiecki),
                                new Parameter("@kh_MaxDokKred", k.KredytMaksLiczbaDokumentow),
                                new Parameter("@kh_MaxWartDokKred", k.KredytMaksWartoscDokumentu),
                                new Parameter("@kh_MaxWartKred", k.KredytMaksWartosc),
                                new Parameter("@kh_MaxDniSp", k.KredytMaksLiczbaDniSpoznienia),
                                new Parameter("@kh_Uwagi", k.Uwagi),
                                new Parameter("@sumaNaleznosci", k.SumaNaleznosci),
                                new Parameter("@sumaZobowiazan", k.SumaZobowiazan),
                                new Parameter("@splatyNaleznosci", k.SplatyNaleznosci),
                                new Parameter("@splatyZobowiazan", k.SplatyZobowiazan),
                                new Parameter("@liczKredDok", k.LiczbaKredytowanychDokumentow),
                                new Parameter("@timestamp", k.UpdateTimeStamp),
                                new Parameter("@rodzajKontaktu", k.RodzajKontaktu),
                                new Parameter("@pk_Imie", k.PodstawowyPracownikImie),
                                new Parameter("@pk_Nazwisko", k.PodstawowyPracownikNazwisko),
                                new Parameter("@grupa", k.Grupa),
                                new Parameter("@adr_Nazwa", k.Nazwa),
                                new Parameter("@adr_NazwaPelna", k.PelnaNazwa),
                                new Parameter("@adr_Ulica", k.Ulica),
                                new Parameter("@adr_NrDomu", k.NrDomu),
                                new Parameter("@adr_NrLokalu", k.NrLokalu),
                                new Parameter("@adr_Miejscowosc", k.Miejscowosc),
                                new Parameter("@adr_Kod", k.KodPocztowy),
                                new Parameter("@adr_IdWojewodztwo", k.Wojewodztwo),
                                new Parameter("@adr_IdPanstwo", k.Panstwo),
                                new Parameter("@adr_NIP", k.NIP),
                                new Parameter("@zablokowany", k.Zablokowany),
                                new Parameter("@proc", k.ProcentGotowka),
                                new Parameter("@termin", k.Termin),
                                new Parameter("@maxWartSp", k.KredytMaksWartoscSpoznionegoKredytu),
                                new Parameter("@kh_PESEL", kh.PESEL));

                        // Clears phone snapshots left from an earlier cycle, since
                        // UstawZsynchronizowany removes only the customer row, and then copies the
                        // current phones.
                        db.RunSQLNonQuery("delete from tel__Ewid_PrzedMod where tel_IdObiektu=" + k.id);
                        if (k.Telefony != null)
                        {
                            foreach (Telefon tel in k.Telefony)
                            {
                                db.RunSQLNonQuery("insert into tel__Ewid_PrzedMod (tel_IdObiektu,tel_faks,tel_Rodzaj,tel_Numer,tel_Nazwa,tel_Podstawowy) values (@id,@telFaks,@rodzaj,@numer,@nazwa,@podst)",
                                    new Parameter("@id", k.id),
                                    new Parameter("@telFaks", tel.TelefonCzyFaks),
                                    new Parameter("@rodzaj", tel.Rodzaj),
                                    new Parameter("@numer", tel.Numer),
                                    new Parameter("@nazwa", tel.Nazwa),
                                    new Parameter("@podst", tel.Domyslny));
                            }
                        }
                        // Called with false whenever a local change starts waiting for
                        // synchronization, here and in DodajNowegoKontrahenta.
                        PDA.UninstallPossible(false);                    
                    }
                }

                // Every stored column except kh_Id, accessTimestamp and keep is overwritten, so
                // the access time and the VIP flag survive an edit. timestamp takes
                // kh.UpdateTimeStamp exactly as the caller set it.
                db.RunSQLNonQuery("update kh__Kontrahent set " +
                                  "kh_Symbol=@kh_Symbol, kh_REGON=@kh_REGON," +
                                  "kh_IdRabat=@kh_IdRabat, kh_Cena=@kh_Cena," +
                                  "kh_WWW=@kh_WWW, kh_EMail=@kh_EMail," +
                                  "kh_PlatOdroczone=@kh_PlatOdroczone," +
                                  "kh_MaxDokKred=@kh_MaxDokKred," +
                                  "kh_MaxWartDokKred=@kh_MaxWartDokKred, kh_MaxWartKred=@kh_MaxWartKred, " +
                                  "kh_MaxDniSp=@kh_MaxDniSp, kh_Uwagi=@kh_Uwagi," +
                                  "sumaNaleznosci=@sumaNaleznosci, sumaZobowiazan=@sumaZobowiazan," +
                                  "splatyNaleznosci=@splatyNaleznosci, splatyZobowiazan=@splatyZobowiazan," +
                                  "liczKredDok=@liczKredDok, timestamp=@timestamp, rodzajKontaktu=@rodzajKontaktu," +
                                  "pk_Imie=@pk_Imie," +
                                  "pk_Nazwisko=@pk_Nazwisko," +
                                  "grupa=@grupa, adr_Nazwa=@adr_Nazwa," +
                                  "adr_NazwaPelna=@adr_NazwaPelna, adr_Ulica=@adr_Ulica, " +
                                  "adr_NrDomu=@adr_NrDomu, adr_NrLokalu=@adr_NrLokalu, " +
                                  "adr_Miejscowosc=@adr_Miejscowosc, adr_Kod=@adr_Kod, " +
                                  "adr_IdWojewodztwo=@adr_IdWojewodztwo, adr_IdPanstwo=@adr_IdPanstwo," +
                                  "adr_NIP=@adr_NIP, zablokowany=@zablokowany,kh_Termin=@termin,kh_ProcGotowka=@proc, kh_MaxWartSp=@kh_MaxWartSp, kh_PESEL = @pesel where kh_Id=@kh_Id",
                                new Parameter("@kh_Symbol", kh.Symbol),
                                new Parameter("@kh_REGON", kh.REGON),
                                new Parameter("@kh_IdRabat", kh.RabatPrzySprzedazyId),
                                new Parameter("@kh_Cena", kh.PoziomCenPrzySprzedazyId),
                                new Parameter("@kh_WWW", kh.WWW),
                                new Parameter("@kh_EMail", kh.Email),
                                new Parameter("@kh_PlatOdroczone", kh.KredytKupiecki),
                                new Parameter("@kh_MaxDokKred", kh.KredytMaksLiczbaDokumentow),
                                new Parameter("@kh_MaxWartDokKred", kh.KredytMaksWartoscDokumentu),
                                new Parameter("@kh_MaxWartKred", kh.KredytMaksWartosc),
                                new Parameter("@kh_MaxDniSp", kh.KredytMaksLiczbaDniSpoznienia),
                                new Parameter("@kh_Uwagi", kh.Uwagi),
                                new Parameter("@sumaNaleznosci", kh.SumaNaleznosci),
                                new Parameter("@sumaZobowiazan", kh.SumaZobowiazan),
                                new Parameter("@splatyNaleznosci", kh.SplatyNaleznosci),
                                new Parameter("@splatyZobowiazan", kh.SplatyZobowiazan),
                                new Parameter("@liczKredDok", kh.LiczbaKredytowanychDokumentow),
                                new Parameter("@timestamp", kh.UpdateTimeStamp),
                                new Parameter("@rodzajKontaktu", kh.RodzajKontaktu),
                                new Parameter("@pk_Imie", kh.PodstawowyPracownikImie),
                                new Parameter("@pk_Nazwisko", kh.PodstawowyPracownikNazwisko),
                                new Parameter("@grupa", kh.Grupa),                                                                
                                new Parameter("@adr_Nazwa", kh.Nazwa),
                                new Parameter("@adr_NazwaPelna", kh.PelnaNazwa),
                                new Parameter("@adr_Ulica", kh.Ulica),
                                new Parameter("@adr_NrDomu", kh.NrDomu),
                                new Parameter("@adr_NrLokalu", kh.NrLokalu),
                                new Parameter("@adr_Miejscowosc", kh.Miejscowosc),
                                new Parameter("@adr_Kod", kh.KodPocztowy),
                                new Parameter("@adr_IdWojewodztwo", kh.Wojewodztwo),
                                new Parameter("@adr_IdPanstwo", kh.Panstwo),
                                new Parameter("@adr_NIP", kh.NIP),
                                new Parameter("@zablokowany", kh.Zablokowany),
                                new Parameter("@termin", kh.Termin),
                                new Parameter("@proc", kh.ProcentGotowka),
                                new Parameter("@kh_MaxWartSp", kh.KredytMaksWartoscSpoznionegoKredytu),
                                new Parameter("@kh_Id", kh.id),
                                new Parameter("@pesel", kh.PESEL));

                // Phones are replaced, not merged: all existing rows for the id are deleted, and a
                // null Telefony leaves the customer with no phones.
                db.RunSQLNonQuery("delete from tel__Ewid where tel_IdObiektu=@tel",
                                  new Parameter("@tel", kh.id));
                if (kh.Telefony != null)
                {
                    foreach (Telefon tel in kh.Telefony)
                    {
                        db.RunSQLNonQuery("insert into tel__Ewid (tel_IdObiektu,tel_faks,tel_Rodzaj,tel_Numer,tel_Nazwa,tel_Podstawowy) values (@id,@telFaks,@rodzaj,@numer,@nazwa,@podst)",
                            new Parameter("@id", kh.id),
                            new Parameter("@telFaks", tel.TelefonCzyFaks),
                            new Parameter("@rodzaj", tel.Rodzaj),
                            new Parameter("@numer", tel.Numer),
                            new Parameter("@nazwa", tel.Nazwa),
                            new Parameter("@podst", tel.Domyslny));
                    }
                }

                // Attribute links are replaced the same way. Each element of Cechy must be a boxed
                // int, or the foreach cast throws InvalidCastException.
                db.RunSQLNonQuery("delete from kh_CechaKh where ck_IdKhnt=@id",
                      new Parameter("@id", kh.id));
                if (kh.Cechy != null)
                {
                    foreach (int c in kh.Cechy)
                    {
                        db.RunSQLNonQuery("insert into kh_CechaKh (ck_IdKhnt,ck_IdCecha) values (@id,@cecha)",
                            new Parameter("@id", kh.id),
                            new Parameter("@cecha", c));                        
                    }
                }
            }
            catch (Exception ex)
            {
                db.RollBack();
                throw ex;
            }
            finally
            {
                db.CommitTransaction();
            }
        }        

        /// <summary>
        /// sumy must hold at least five rows, with values in the first column in a fixed order:
        /// receivables, liabilities, receivable payments, liability payments, then the credited
        /// document count. Rows 0 to 3 must be boxed decimals. Row 4 goes through Convert.ToInt32,
        /// so 3L or 3.0m both give 3. No snapshot is taken, so refreshing the totals does not mark
        /// the customer as modified.
        /// </summary>
        public void AktualizujSumyKontrahenta(int kh_Id, DataTable sumy)
        {
            db.RunSQLNonQuery("update kh__Kontrahent set " +
                  "sumaNaleznosci=@sumaNaleznosci, sumaZobowiazan=@sumaZobowiazan," +
                  "splatyNaleznosci=@splatyNaleznosci, splatyZobowiazan=@splatyZobowiazan, " +
                  "liczKredDok=@liczKredDok where kh_Id=@kh_Id",
                  new Parameter("@sumaNaleznosci", (decimal)sumy.Rows[0][0]),
                  new Parameter("@sumaZobowiazan", (decimal)sumy.Rows[1][0]),
                  new Parameter("@splatyNaleznosci", (decimal)sumy.Rows[2][0]),
                  new Parameter("@splatyZobowiazan", (decimal)sumy.Rows[3][0]),
                  new Parameter("@liczKredDok", Convert.ToInt32(sumy.Rows[4][0])),
                  new Parameter("@kh_Id", kh_Id));
        }

        /// <summary>
        /// Inserts the row, phones and attribute links in one transaction. accessTimestamp and keep
        /// are left at their NULL defaults. An id already present violates the primary key, and the
        /// exception leads to the rollback below.
        /// </summary>
        private void DodajKontrahenta(Kontrahent kh)
        {
            db.BeginTransaction();
            try
            {                
                // The timestamp column receives the insert time from DateTime.Now.Ticks rather
                // than kh.UpdateTimeStamp.
                db.RunSQLNonQuery("insert into kh__Kontrahent (kh_Id, kh_Symbol, kh_REGON, kh_IdRabat, kh_Cena, kh_WWW, kh_EMail, kh_PlatOdroczone, kh_MaxDokKred, kh_MaxWartDokKred, kh_MaxWartKred, kh_MaxDniSp, kh_Uwagi, sumaNaleznosci, sumaZobowiazan, splatyNaleznosci, splatyZobowiazan, liczKredDok, timestamp, rodzajKontaktu, pk_Imie, pk_Nazwisko, grupa, adr_Nazwa, adr_NazwaPelna, adr_Ulica, adr_NrDomu, adr_NrLokalu, adr_Miejscowosc, adr_Kod, adr_IdWojewodztwo, adr_IdPanstwo, adr_NIP, kh_PESEL, zablokowany, kh_ProcGotowka, kh_Termin, kh_MaxWartSp) values (@kh_Id, @kh_Symbol,@kh_REGON, @kh_IdRabat, @kh_Cena, @kh_WWW, @kh_EMail, @kh_PlatOdroczone, @kh_MaxDokKred, @kh_MaxWartDokKred, @kh_MaxWartKred, @kh_MaxDniSp, @kh_Uwagi, @sumaNaleznosci, @sumaZobowiazan, @splatyNaleznosci, @splatyZobowiazan, @liczKredDok, @timestamp, @rodzajKontaktu, @pk_Imie, @pk_Nazwisko, @grupa, @adr_Nazwa, @adr_NazwaPelna, @adr_Ulica, @adr_NrDomu, @adr_NrLokalu, @adr_Miejscowosc, @adr_Kod, @adr_IdWojewodztwo, @adr_IdPanstwo, @adr_NIP,@kh_PESEL, @zablokowany,@proc, @termin, @kh_MaxWartSp)",
                                new Parameter("@kh_Id", kh.id),
                                new Parameter("@kh_Symbol", kh.Symbol),
                                new Parameter("@kh_REGON", kh.REGON),
                                new Parameter("@kh_IdRabat", kh.RabatPrzySprzedazyId),
                                new Parameter("@kh_Cena", kh.PoziomCenPrzySprzedazyId),
                                new Parameter("@kh_WWW", kh.WWW),
                                new Parameter("@kh_EMail", kh.Email),
                                new Parameter("@kh_PlatOdroczone", kh.KredytKupiecki),
                                new Parameter("@kh_MaxDokKred", kh.KredytMaksLiczbaDokumentow),
                                new Parameter("@kh_MaxWartDokKred", kh.KredytMaksWartoscDokumentu),
                                new Parameter("@kh_MaxWartKred", kh.KredytMaksWartosc),
                                new Parameter("@kh_MaxDniSp", kh.KredytMaksLiczbaDniSpoznienia),
                                new Parameter("@kh_Uwagi", kh.Uwagi),
                                new Parameter("@sumaNaleznosci", kh.SumaNaleznosci),
                                new Parameter("@sumaZobowiazan", kh.SumaZobowiazan),
                                new Parameter("@splatyNaleznosci", kh.SplatyNaleznosci),
                                new Parameter("@splatyZobowiazan", kh.SplatyZobowiazan),
                                new Parameter("@liczKredDok", kh.LiczbaKredytowanychDokumentow),
                                new Parameter("@timestamp", DateTime.Now.Ticks),
                                new Parameter("@rodzajKontaktu", kh.RodzajKontaktu),
                                new Parameter("@pk_Imie", kh.PodstawowyPracownikImie),
                                new Parameter("@pk_Nazwisko", kh.PodstawowyPracownikNazwisko),
                                new Parameter("@grupa", kh.Grupa),
                                new Parameter("@adr_Nazwa", kh.Nazwa),
                                new Parameter("@adr_NazwaPelna", kh.PelnaNazwa),
                                new Parameter("@adr_Ulica", kh.Ulica),
                                new Parameter("@adr_NrDomu", kh.NrDomu),
                                new Parameter("@adr_NrLokalu", kh.NrLokalu),
                                new Parameter("@adr_Miejscowosc", kh.Miejscowosc),
                                new Parameter("@adr_Kod", kh.KodPocztowy),
                                new Parameter("@adr_IdWojewodztwo", kh.Wojewodztwo),
                                new Parameter("@adr_IdPanstwo", kh.Panstwo),
                                new Parameter("@adr_NIP", kh.NIP),
                                new Parameter("@zablokowany", kh.Zablokowany),
                                new Parameter("@proc", kh.ProcentGotowka),
                                new Parameter("@termin", kh.Termin),
                                new Parameter("@kh_MaxWartSp", kh.KredytMaksWartoscSpoznionegoKredytu),
                                new Parameter("@kh_PESEL", kh.PESEL));
                if (kh.Telefony != null)
                {
                    foreach (Telefon tel in kh.Telefony)
                    {
                        db.RunSQLNonQuery("insert into tel__Ewid (tel_IdObiektu,tel_faks,tel_Rodzaj,tel_Numer,tel_Nazwa,tel_Podstawowy) values (@id,@telFaks,@rodzaj,@numer,@nazwa,@podst)",
                            new Parameter("@id", kh.id),
                            new Parameter("@telFaks", tel.TelefonCzyFaks),
                            new Parameter("@rodzaj", tel.Rodzaj),
                            new Parameter("@numer", tel.Numer),
                            new Parameter("@nazwa", tel.Nazwa),
                            new Parameter("@podst", tel.Domyslny));
                    }
                }

                if (kh.Cechy != null)
                {
                    foreach (int c in kh.Cechy)
                    {
                        db.RunSQLNonQuery("insert into kh_CechaKh (ck_IdKhnt,ck_IdCecha) values (@id,@cecha)",
                            new Parameter("@id", kh.id),
                            new Parameter("@cecha", c));
                    }
                }
            }
            catch (Exception ex)
            {
                db.RollBack();
                throw ex;
            }
            finally
            {
                db.CommitTransaction();
            }          
        }

        /// <summary>
        /// Any id of 0 or below, a given negative one included, is replaced with the next free
        /// negative id, while positive ids are kept. For example, kh.id 0 with local minimum -4
        /// becomes -5. The access stamp makes the new customer appear in ZwrocOstatnich, and the
        /// final id is returned.
        /// </summary>
        public int DodajNowegoKontrahenta(Kontrahent kh)
        {
            if(kh.id<=0)
                kh.id = ZwrocKolejneId();
            kh.UpdateTimeStamp = DateTime.Now.Ticks;
            DodajKontrahenta(kh);
            AktualizujCzasDostepu(kh.id);
            PDA.UninstallPossible(false);
            return kh.id;
        }

        /// <summary>
        /// Removes the phones, attribute links, main row and customer snapshot within one
        /// transaction. Rows in tel__Ewid_PrzedMod and kh_DokOffline for the id are not touched,
        /// and an unknown id simply deletes nothing.
        /// </summary>
        public void UsunKontrahenta(int kh_id)
        {
            db.BeginTransaction();
            try
            {
                db.RunSQLNonQuery("delete from tel__Ewid where tel_IdObiektu=@kh",
                                  new Parameter("@kh", kh_id));
                db.RunSQLNonQuery("delete from kh_CechaKh where ck_IdKhnt=@kh",
                                  new Parameter("@kh", kh_id));
                db.RunSQLNonQuery("delete from Kh__Kontrahent where kh_Id=@kh",
                                  new Parameter("@kh", kh_id));
                db.RunSQLNonQuery("delete from Kh__Kontrahent_przedmod where kh_Id=@kh",
                                  new Parameter("@kh", kh_id));
            }
            catch (Exception ex)
            {
                db.RollBack();
                throw ex;
            }
            finally
            {
                db.CommitTransaction();
            }
        }
        
        /// <summary>
        /// Loads one customer with its phones and attribute ids, throwing a plain Exception when
        /// the id is not in the local table. Unlike the snapshot reader, it also fills PESEL and
        /// kh_MaxWartSp.
        /// </summary>
        public Kontrahent ZwrocDaneKontrahenta(int kh_Id)
        {
            DataTable dt;
            dt = db.RunSqlQuery("select * from kh__Kontrahent where kh_Id=@id", new Parameter("@id", kh_Id));
            if (dt.Rows.Count == 0)
                throw new Exception("Brak danych kontrahenta w lokalnej bazie danych.");

            DataRow r = dt.Rows[0];
            var kh = new Kontrahent();
            kh.id = (int)r["kh_Id"];
            kh.Symbol = Str(r["kh_Symbol"]);
            kh.Nazwa = Str(r["adr_Nazwa"]);
            kh.PelnaNazwa = Str(r["adr_NazwaPelna"]);
            kh.Ulica = Str(r["adr_Ulica"]);
            kh.NrDomu = Str(r["adr_NrDomu"]);
            kh.NrLokalu = Str(r["adr_NrLokalu"]);
            kh.Miejscowosc = Str(r["adr_Miejscowosc"]);
            kh.KodPocztowy = Str(r["adr_Kod"]);
            kh.Wojewodztwo = (int)r["adr_IdWojewodztwo"];
            kh.Panstwo = (int)r["adr_IdPanstwo"];
            kh.NIP = Str(r["adr_NIP"]);

            kh.REGON = Str(r["kh_REGON"]);
            kh.PESEL = Str(r["kh_PESEL"]);
            kh.RabatPrzySprzedazyId = (int)r["kh_IdRabat"];
            kh.PoziomCenPrzySprzedazyId = (int)r["kh_Cena"];
            kh.WWW = Str(r["kh_WWW"]);
            kh.Email = Str(r["kh_EMail"]);
            kh.KredytKupiecki = (bool)r["kh_PlatOdroczone"];
            kh.KredytMaksLiczbaDokumentow = (int)r["kh_MaxDokKred"];
            kh.KredytMaksWartoscDokumentu = (decimal)r["kh_MaxWartDokKred"];
            kh.KredytMaksWartosc = (decimal)r["kh_MaxWartKred"];
            kh.KredytMaksLiczbaDniSpoznienia = (int)r["kh_MaxDniSp"];
            kh.Uwagi = Str(r["kh_Uwagi"]);
            kh.SumaNaleznosci = (decimal)r["sumaNaleznosci"];
            kh.SumaZobowiazan = (decimal)r["sumaZobowiazan"];
            kh.SplatyNaleznosci = (decimal)r["splatyNaleznosci"];
            kh.SplatyZobowiazan = (decimal)r["splatyZobowiazan"];
            kh.LiczbaKredytowanychDokumentow = (int)r["liczKredDok"];

            var timestamp = new DateTime((long)r["timestamp"]);
            kh.UpdateTimeStamp = timestamp.Ticks;
            kh.RodzajKontaktu = (int)r["rodzajKontaktu"];
            kh.PodstawowyPracownikImie = Str(r["pk_Imie"]);
            kh.PodstawowyPracownikNazwisko = Str(r["pk_Nazwisko"]);
            kh.Grupa = (int)r["grupa"];
            kh.Zablokowany = (bool)r["zablokowany"];
            kh.Termin = (int)r["kh_Termin"];
            kh.ProcentGotowka = (decimal)r["kh_ProcGotowka"];
            // Any exception while reading or unboxing this value, such as a DBNull or a column
            // absent from the row, leaves the field at 0 instead of failing the whole load.
            try
            {
                kh.KredytMaksWartoscSpoznionegoKredytu = (decimal)r["kh_MaxWartSp"];
            }
            catch
            {
                kh.KredytMaksWartoscSpoznionegoKredytu = 0;
            }

            kh.Telefony = new ArrayList();
            dt = db.RunSqlQuery("select * from tel__Ewid where tel_IdObiektu=@id",
                                 new Parameter("@id", kh_Id));
            
            Telefon tel;
            foreach(DataRow tr in dt.Rows)
            {
                tel = new Telefon();
                tel.Domyslny = (bool)tr["tel_Podstawowy"];
                tel.Nazwa = Str(tr["tel_Nazwa"]);
                tel.Numer = Str(tr["tel_Numer"]);
                tel.Rodzaj = (byte) (int)tr["tel_Rodzaj"];
                tel.TelefonCzyFaks = (bool)tr["tel_Faks"];
                kh.Telefony.Add(tel);
            }

            // Attribute ids are stored in the ArrayList as boxed ints, the form that
            // AktualizujDaneKontrahenta and DodajKontrahenta later unbox.
            kh.Cechy = new ArrayList();
            dt = db.RunSqlQuery("select * from kh_CechaKh where ck_IdKhnt=@id",
                                 new Parameter("@id", kh_Id));            
            foreach (DataRow tr in dt.Rows)
            {                
                kh.Cechy.Add((int)tr["ck_IdCecha"]);
            }

            return kh;
        }

        /// <summary>
        /// Searches unblocked customers with optional filters that are joined by AND. With
        /// dzielZapytanie, the name is split on spaces and a customer matches if any word appears
        /// in its short name, symbol or full name. ucieto reports that results were cut at 6000.
        /// </summary>
        public DataTable ZnajdzKontrahentow(string Nazwa, string Ulica, string Miejscowosc, string NIP, int idGrupy, int idCechy, bool dzielZapytanie, out bool ucieto)
        {
            string[] slownik;
            // Empty pieces from repeated spaces are dropped, so "abc  def" yields the words "abc"
            // and "def", with patterns "%abc%" and "%def%".
            if (!String.IsNullOrEmpty(Nazwa) && dzielZapytanie != false)
                slownik = new List<string>(Nazwa.Split(' ')).FindAll(s => s.Length > 0).ToArray();
            else
                slownik = new string[] {Nazwa};
            // A name made only of spaces splits into no words; it then falls back to the whole
            // string, so "  " is searched as "%  %".
            if (slownik.Length == 0)
                slownik = new string[] {Nazwa};
            // Asks for one row more than the 6000 that are kept, so the caller can learn that the
            // result was cut.
            var sql = new StringBuilder("select top(6001) kh_Symbol AS Symbol, adr_Nazwa AS Nazwa, kh_Id AS Id, keep AS Moj from kh__Kontrahent where zablokowany=0 ");
            var parametry = new List<Parameter>();
            if(idCechy>-1)
            {                
                sql.Append("AND kh_Id IN (SELECT ck_IdKhnt FROM kh_CechaKh WHERE ck_IdCecha=");
                sql.Append(idCechy);
                sql.Append(") ");  
            }
            if (Settings.KontrahentFind_cechaSerwer > -1)
            {
                sql.Append("AND kh_Id IN (SELECT ck_IdKhnt FROM kh_CechaKh WHERE ck_IdCecha=");
                sql.Append(Settings.KontrahentFind_cechaSerwer);
                sql.Append(") ");  
            }
            if (Nazwa != null && Nazwa.Length > 0)
            {
                // Each word i gets three parameters named @slowo{i}a, b and c. The word groups are
                // joined with OR and the whole set is wrapped in one pair of parentheses.
                sql.Append(" AND (");

                for (int i = 0; i < slownik.Length; i++)
                {
                    sql.Append(
                     string.Format(
                      "adr_Nazwa LIKE @slowo{0}a OR kh_Symbol LIKE @slowo{0}b OR adr_NazwaPelna LIKE @slowo{0}c",
                      i));
                    parametry.Add(new Parameter("@slowo" + i + "a", "%" + slownik[i] + "%"));
                    parametry.Add(new Parameter("@slowo" + i + "b", "%" + slownik[i] + "%"));
                    parametry.Add(new Parameter("@slowo" + i + "c", "%" + slownik[i] + "%"));
                    if (i < slownik.Length - 1)
                        sql.Append(" OR ");
                    else
                        sql.Append(") ");
                }
            }
            // Street, locality and NIP are each matched as substrings, and a null or empty value
            // adds no condition.
            if (Ulica != null && Ulica.Length > 0)
            {
                sql.Append(" AND adr_Ulica LIKE @ulica ");
                parametry.Add(new Parameter("@ulica", "%" + Ulica + "%"));
            }

            if (Miejscowosc != null && Miejscowosc.Length > 0)
            {
                sql.Append(" AND adr_Miejscowosc LIKE @miejscowosc ");
                parametry.Add(new Parameter("@miejscowosc", "%" + Miejscowosc + "%"));
            }

            if (NIP != null && NIP.Length > 0)
            {
                sql.Append(" AND adr_NIP LIKE @nip ");
                parametry.Add(new Parameter("@nip", "%" + NIP + "%"));
            }

            // Here -2 means no group filter, and any value from -1 up filters on grupa equal to
            // that value.
            if (idGrupy > -2)
            {
                // Unlike UstawVIPow, -1 here matches only grupa = -1, not NULL or other negative
                // groups.
                sql.Append(" AND grupa=");
                sql.Append(idGrupy);
            }

            DataTable dvk_x = db.RunSqlQuery(sql.ToString(), parametry.ToArray());
            // At most 6001 rows can arrive. The 6001st is removed, so exactly 6000 rows give
            // ucieto false and 6001 rows give 6000 with ucieto true. With no ORDER BY, the row
            // removed is whichever the query returned last.
            if (dvk_x.Rows.Count > 6000)
            {
                dvk_x.Rows.RemoveAt(6000);
                ucieto = true;
            }
            else
                ucieto = false;
            return dvk_x;
        }

        /// <summary>
        /// Returns the ids saved by ZmienWybranychDoSynchronizacjiDokumentow.
        /// </summary>
        public DataTable ZwrocWybranychDoSynchronizacjiDokumentow()
        {
            return db.RunSqlQuery("select kh_Id from kh_DokOffline");
        }
        /// <summary>
        /// Replaces the saved list: all rows are deleted, then each id is inserted. The table has
        /// no key, so duplicate ids are stored twice. Elements must be boxed ints, and a null list
        /// throws after the delete has already run.
        /// </summary>
        public void ZmienWybranychDoSynchronizacjiDokumentow(ArrayList wybrani)
        {
            db.RunSQLNonQuery("delete from kh_DokOffline");

            foreach (int id in wybrani)
            {
                db.RunSQLNonQuery("insert into kh_DokOffline(kh_Id) values (@id)",
                                  new Parameter("@id", id));
            }
        }

        #region helpers

        /// <summary>
        /// Each table group is checked on its own. A missing kh__Kontrahent brings tel__Ewid and
        /// kh_CechaKh along with it, kh_DokOffline is checked separately, and a missing
        /// kh__Kontrahent_PrzedMod brings tel__Ewid_PrzedMod with it.
        /// </summary>
        void CreateTables()
        {
            if (!db.tableExists("kh__Kontrahent"))
            {
                db.createTable("kh__Kontrahent", new string[]
                {"kh_Id int PRIMARY KEY",
                    "kh_Symbol nvarchar(20) NOT NULL",
                    "kh_REGON nvarchar(20) NULL",
                    "kh_IdRabat int NULL",
					"kh_Cena int NULL",
					"kh_WWW nvarchar(255) NULL",
					"kh_EMail nvarchar(255) NULL",
					"kh_PlatOdroczone bit NOT NULL",
					"kh_MaxDokKred int NOT NULL",
					"kh_MaxWartDokKred money NOT NULL",
					"kh_MaxWartKred money NOT NULL",
					"kh_MaxDniSp int NOT NULL",
					"kh_Uwagi nvarchar(255) NULL",
					"sumaNaleznosci money NULL DEFAULT 0",
					"sumaZobowiazan money NULL DEFAULT 0",
					"splatyNaleznosci money NULL DEFAULT 0",
					"splatyZobowiazan money NULL DEFAULT 0",
					"liczKredDok int NOT NULL",
					"timestamp bigint NOT NULL",
					"accessTimestamp bigint NULL DEFAULT NULL",
					"keep bit NULL DEFAULT NULL", 
                    "rodzajKontaktu int NULL",
                    "pk_Imie nvarchar(20) NULL",
					"pk_Nazwisko nvarchar(30) NULL",
                    "grupa int NULL",
                    "adr_Nazwa nvarchar(51) NULL",
                    "adr_NazwaPelna nvarchar(255) NULL",
                    "adr_Ulica nvarchar(60) NULL",
					"adr_NrDomu nvarchar(10) NULL",
					"adr_NrLokalu nvarchar(10) NULL",
					"adr_Miejscowosc nvarchar(40) NULL",
					"adr_Kod nvarchar(8) NULL",
					"adr_IdWojewodztwo int NULL",
					"adr_IdPanstwo int NULL",
					"adr_NIP nvarchar(20) NULL",
                    "kh_PESEL nvarchar(11) NULL",
                    "zablokowany bit NOT NULL default 0",
                    "kh_ProcGotowka money default 100",
                    "kh_Termin int default 0",
                    "kh_MaxWartSp money NOT NULL"
                });
                db.createTable("tel__Ewid", new string[]
                {"tel_IdObiektu int NOT NULL",
					"tel_Faks bit NOT NULL",
					"tel_Rodzaj int NOT NULL",
					"tel_Numer nvarchar(35) NULL",
					"tel_Nazwa nvarchar(50) NULL",
					"tel_Podstawowy bit NOT NULL"});
                
                db.createTable("kh_CechaKh", new string[]
                {"ck_IdKhnt int NOT NULL",
					"ck_IdCecha int NOT NULL"});                    
            }            

            if (!db.tableExists("kh_DokOffline"))
            {
                db.createTable("kh_DokOffline",
                    new string[]
                {
                    "kh_Id int NOT NULL"
                });
            }
                        
            if (!db.tableExists("kh__Kontrahent_PrzedMod"))
            {                
                // The snapshot table repeats the main table's columns, so
                // AktualizujDaneKontrahenta can copy a row into it column by column by name.
                db.createTable("kh__Kontrahent_PrzedMod", new string[]
                {"kh_Id int PRIMARY KEY",
                    "kh_Symbol nvarchar(20) NOT NULL",
                    "kh_REGON nvarchar(20) NULL",
                    "kh_IdRabat int NULL",
					"kh_Cena int NULL",
					"kh_WWW nvarchar(255) NULL",
					"kh_EMail nvarchar(255) NULL",
					"kh_PlatOdroczone bit NOT NULL",
					"kh_MaxDokKred int NOT NULL",
					"kh_MaxWartDokKred money NOT NULL",
					"kh_MaxWartKred money NOT NULL",
					"kh_MaxDniSp int NOT NULL",
					"kh_Uwagi nvarchar(255) NULL",
					"sumaNaleznosci money NULL DEFAULT 0",
					"sumaZobowiazan money NULL DEFAULT 0",
					"splatyNaleznosci money NULL DEFAULT 0",
					"splatyZobowiazan money NULL DEFAULT 0",
					"liczKredDok int NOT NULL",
					"timestamp bigint NOT NULL",
					"accessTimestamp bigint NULL DEFAULT NULL",
					"keep bit NULL DEFAULT NULL", 
                    "rodzajKontaktu int NULL",
                    "pk_Imie nvarchar(20) NULL",
					"pk_Nazwisko nvarchar(30) NULL",
                    "grupa int NULL",
                    "adr_Nazwa nvarchar(51) NULL",
                    "adr_NazwaPelna nvarchar(255) NULL",
                    "adr_Ulica nvarchar(60) NULL",
					"adr_NrDomu nvarchar(10) NULL",
					"adr_NrLokalu nvarchar(10) NULL",
					"adr_Miejscowosc nvarchar(40) NULL",
					"adr_Kod nvarchar(8) NULL",
					"adr_IdWojewodztwo int NULL",
					"adr_IdPanstwo int NULL",
					"adr_NIP nvarchar(20) NULL",
                    "kh_PESEL nvarchar(11) NULL",
                    "zablokowany bit NOT NULL default 0",
                    "kh_ProcGotowka money default 100",
                    "kh_Termin int default 0",
                    "kh_MaxWartSp money NOT NULL"
                });
                db.createTable("tel__Ewid_PrzedMod", new string[]
                {"tel_IdObiektu int NOT NULL",
					"tel_Faks bit NOT NULL",
					"tel_Rodzaj int NOT NULL",
					"tel_Numer nvarchar(35) NULL",
					"tel_Nazwa nvarchar(50) NULL",
					"tel_Podstawowy bit NOT NULL"});
            }            
        }

        /// <summary>
        /// Turns null or DBNull into null; any other value is cast directly, so a non-string column
        /// value throws InvalidCastException.
        /// </summary>
        string Str(object o)
        {
            if (o == null || o == DBNull.Value)
                return null;
            return (string) o;                
        }

        /// <summary>
        /// Issues an id one below the smallest stored id, but never higher than -2. An empty table
        /// gives -2, a minimum of 5 or -1 gives -2, and a minimum of -7 gives -8. Positive server
        /// ids therefore never collide with ids issued here.
        /// </summary>
        private int ZwrocKolejneId()
        {
            object o = db.RunSqlQueryScalar("select min(kh_Id) from kh__Kontrahent");
            if (o != null && o != DBNull.Value)
            {
                if (Convert.ToInt32(o) < -1)
                    return Convert.ToInt32(o) - 1;
                else
                    return -2;
            }
            else
                return -2;
        }

        /// <summary>
        /// Returns every local id, including negative and blocked ones, in whatever order the query
        /// yields.
        /// </summary>
        public List<int> GetIds()
        {
            List<int> ids = new List<int>();
            DataTable dt = db.RunSqlQuery("select kh_Id from kh__Kontrahent");
            foreach(DataRow dr in dt.Rows)
            {
                ids.Add((int)dr[0]);
            }
            return ids;
        }
        #endregion
    }
}
