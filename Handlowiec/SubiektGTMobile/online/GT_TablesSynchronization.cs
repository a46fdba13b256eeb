/*
 * Keeps a set of local reference tables in step with data fetched through gtConn, reloading only
 * the tables that the remote side reports as changed since the last stored modification time. The
 * constructor binds to the shared local database and makes sure the tableModtime table exists,
 * seeded with a single row holding -1. UpdateAllTables reads that stored time and asks gtConn
 * which tables changed. It fetches each listed table with GetTable, hands it to UpdateTable, and
 * then stores the new time from the reply. UpdateTable replaces a table's local rows with the
 * fetched rows, and some branches also touch other tables or Settings. The stored time moves
 * forward only after every listed table has been processed without throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVNENIX.AppCode;
using System.Data;
using static Obiekty.PoleWlasne;
using SubiektGTMobile.localDB;
using Obiekty;


namespace SubiektGTMobile.online
{
    public class GT_TablesSynchronization
    {
        /// <summary>
        /// Source of the remote data. UpdateAllTables asks it for the changed-table codes and the
        /// table contents, and the TowaryPoziomyCen branch also uses it to refetch the company
        /// data.
        /// </summary>
        public SubiektGTConnection gtConn;
        /// <summary>
        /// Local database taken from LocalDatabase.DataBase in the constructor; every read and
        /// write in this class goes through it.
        /// </summary>
        DataBase db;

        public GT_TablesSynchronization(SubiektGTConnection gtConn)
        {
            this.gtConn = gtConn;
            // The value is read once here, so this instance keeps using the same database object
            // even if that property changes later.
            db = localDB.LocalDatabase.DataBase;
            // Runs at construction so that GetModTime can be called straight after creating the
            // instance.
            createModtimesTables();
        }

        /// <summary>
        /// Creates tableModtime only when it is absent, with one row holding -1; an existing table
        /// and its stored time are left as they are. GetModTime reads a scalar and SetModTime
        /// updates without a WHERE clause, so both rely on the table keeping exactly that one row.
        /// </summary>
        private void createModtimesTables()
        {
            //Model tabel
            if (!db.tableExists("tableModtime"))
            {
                db.createTable("tableModtime", new string[] { "czas bigint" });
                db.RunSQLNonQuery("insert into tableModtime(czas) values(-1)");
            }
        }

        /// <summary>
        /// Replaces the local copy of one table with the rows in data. Most branches delete every
        /// local row and then insert one row per DataRow, with each statement run on its own; only
        /// Uprawnienia and the visibility updates of DanePodmiotu use a transaction. A TableEnum
        /// value with no case here does nothing. A cast such as (int) or (string) throws
        /// InvalidCastException on DBNull or on a different column type. That stops the branch
        /// midway, after its delete has already run, and the exception propagates to
        /// UpdateAllTables.
        /// </summary>
        private void UpdateTable(TableEnum table, DataTable data)
        {
            // Shared by the DanePodmiotu and KontrahenciParametry branches, which both read only
            // the first row.
            DataRow row;
            // Price-level visibility mask read from column 10 of the company row.
            int cenytyp;
            switch (table)
            {
                // Columns are read by name here, so the column order of the fetched table does not
                // matter, unlike the branches that index by position.
                case TableEnum.ParametryDokumentow:
                    db.RunSQLNonQuery("delete from dok_Parametry");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into dok_Parametry (Typ, Podtyp,Kategoria,Tytul,Podtytul,MscWyst,CenyPoziom,CenyTyp, KontrolaWart, Prog,WartoscProgu,DefiniowalnyId) values (@Typ,@Podtyp,@Kategoria,@Tytul,@Podtytul,@MscWyst,@CenyPoziom,@CenyTyp,@KontrolaWart, @Prog,@WartoscProgu,@DefiniowalnyId)",
                            new Parameter("@Typ", (int)XmlRow["Typ"]),
                            new Parameter("@Podtyp", (int)XmlRow["Podtyp"]),
                            new Parameter("@Kategoria", (int)XmlRow["Kategoria"]),
                            new Parameter("@Tytul", (string)XmlRow["Tytul"]),
                            new Parameter("@Podtytul", (string)XmlRow["Podtytul"]),
                            new Parameter("@MscWyst", (string)XmlRow["MscWyst"]),
                            new Parameter("@CenyPoziom", (int)XmlRow["CenyPoziom"]),
                            new Parameter("@CenyTyp", (int)XmlRow["CenyTyp"]),
                            new Parameter("@KontrolaWart", (int)XmlRow["KontrolaWart"]),
                            new Parameter("@Prog", (int)XmlRow["Prog"]),
                            new Parameter("@WartoscProgu", (decimal)XmlRow["WartoscProgu"]),
                            new Parameter("@DefiniowalnyId", (int)XmlRow["DefiniowalnyId"]));
                    }
                    break;
                case TableEnum.Numeracja:
                    db.RunSQLNonQuery("delete from dok_Numeracja");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Magazyn goes through ToString, so any column type, DBNull included, is
                        // stored as text without throwing; Miesiac and Rok must arrive as bool.
                        db.RunSQLNonQuery("insert into dok_Numeracja (Typ, Rozszerzenie, Numer,Magazyn,Miesiac,Rok,DefiniowalnyId) values (@Typ,@Rozszerzenie,@Numer,@Magazyn,@Miesiac,@Rok,@DefiniowalnyId)",
                            new Parameter("@Typ", (int)XmlRow["Typ"]),
                            new Parameter("@Rozszerzenie", (string)XmlRow["Rozszerzenie"]),
                            new Parameter("@Numer", (int)XmlRow["Numer"]),
                            new Parameter("@Magazyn", XmlRow["Magazyn"].ToString()),
                            new Parameter("@Miesiac", (bool)XmlRow["Miesiac"]),
                            new Parameter("@Rok", (bool)XmlRow["Rok"]),
                            new Parameter("@DefiniowalnyId", (int)XmlRow["DefiniowalnyId"]));
                    }
                    break;
                case TableEnum.TowaryGrupy:
                    db.RunSQLNonQuery("delete from sl_GrupaTw");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Columns are read by position: index 0 is the id and index 1 is the name.
                        // The other dictionary branches below assume the same two-column shape.
                        db.RunSQLNonQuery("insert into sl_GrupaTw (grt_Id,grt_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                case TableEnum.TowaryNazwyWlasne:
                    db.RunSQLNonQuery("delete from sl_TowarNazwyWlasne");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_TowarNazwyWlasne (nw_Id,nw_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                case TableEnum.Panstwa:
                    db.RunSQLNonQuery("delete from sl_Panstwo");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_Panstwo (pa_Id,pa_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                // Besides reloading sl_PoziomyCen, this branch refetches DanePodmiotu through
                // gtConn, so pd__Dane is rewritten too. The nested call cannot loop back here
                // because the DanePodmiotu branch never calls UpdateTable.
                case TableEnum.TowaryPoziomyCen:
                    db.RunSQLNonQuery("delete from sl_PoziomyCen");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_PoziomyCen (cena_Id,cena_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    // The new rows are all visible; the visibility mask comes with the company
                    // data, so it is applied to them again.
                    UpdateTable(TableEnum.DanePodmiotu, gtConn.GetTable(TableEnum.DanePodmiotu));
                    break;
                case TableEnum.StawkiVAT:
                    db.RunSQLNonQuery("delete from sl_StawkaVAT");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Values are passed without casts and matched by column name, so column
                        // types are not checked here the way the cast branches check them.
                        db.RunSQLNonQuery("insert into sl_StawkaVAT (vat_Id,vat_Nazwa,vat_Stawka,vat_Symbol) values (@vat_Id,@vat_Nazwa,@vat_Stawka,@vat_Symbol)",
                            new Parameter("@vat_Id", XmlRow["Id"]),
                            new Parameter("@vat_Nazwa", XmlRow["Nazwa"]),
                            new Parameter("@vat_Stawka", XmlRow["Stawka"]),
                            new Parameter("@vat_Symbol", XmlRow["Symbol"]));
                    }
                    break;
                case TableEnum.Rabaty:
                    db.RunSQLNonQuery("delete from sl_Rabat");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Same uncast, by-name pattern as StawkiVAT.
                        db.RunSQLNonQuery("insert into sl_Rabat (rt_id,rt_Nazwa,rt_Procent) values (@id,@nazwa,@procent)",
                            new Parameter("@id", XmlRow["Id"]),
                            new Parameter("@nazwa", XmlRow["Nazwa"]),
                            new Parameter("@procent", XmlRow["Procent"])
                            );
                    }
                    break;
                case TableEnum.Wojewodztwa:
                    db.RunSQLNonQuery("delete from sl_Wojewodztwo");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_Wojewodztwo (woj_Id,woj_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                case TableEnum.KontrahenciCechy:
                    db.RunSQLNonQuery("delete from sl_CechaKh");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_CechaKh (ckh_Id,ckh_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                case TableEnum.KontrahenciGrupy:
                    db.RunSQLNonQuery("delete from sl_GrupaKh");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_GrupaKh (grk_Id,grk_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                case TableEnum.RodzajeKontaktow:
                    db.RunSQLNonQuery("delete from sl_RodzajKontaktu");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_RodzajKontaktu (rk_Id,rk_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                case TableEnum.TowaryCechy:
                    db.RunSQLNonQuery("delete from sl_CechyTw");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_CechyTw (ctw_Id,ctw_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    break;
                case TableEnum.Kategorie:
                    db.RunSQLNonQuery("delete from sl_Kategorie");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into sl_Kategorie (kat_Id,kat_Nazwa) values (@id,@nazwa)",
                            new Parameter("@id", (int)XmlRow[0]),
                            new Parameter("@nazwa", (string)XmlRow[1]));
                    }
                    // Adds a fixed entry with id -1 after the fetched rows, so the local table has
                    // it even when data is empty.
                    db.RunSQLNonQuery("insert into sl_Kategorie (kat_Id,kat_Nazwa) values (-1,'(brak)')");
                    break;

                // Only data.Rows[0] is used. An empty table throws IndexOutOfRangeException after
                // pd__Dane has already been emptied. Column 10 is not stored in pd__Dane; it
                // drives the sl_PoziomyCen visibility below.
                case TableEnum.DanePodmiotu:

                    db.RunSQLNonQuery("DELETE FROM pd__Dane");

                    row = data.Rows[0];
                    // Positions 0 to 9, 11 and 12 map to the listed columns in order; position 10
                    // is skipped here.
                    db.RunSQLNonQuery("insert into pd__Dane(nazwa,adres,kod,miasto,telefon,nip,rachunek,bank,uzytkownik,strategia,platnosciOdroczone,uzytkownikIdent) values (@nazwa,@adres,@kod,@miasto,@telefon,@nip,@rachunek,@bank,@uzytkownik,@strategia,@platnosciOdroczone,@uzytkownikIdent)",
                        new Parameter("@nazwa", (string)row[0]),
                        new Parameter("@adres", (string)row[1]),
                        new Parameter("@kod", (string)row[2]),
                        new Parameter("@miasto", (string)row[3]),
                        new Parameter("@telefon", (string)row[4]),
                        new Parameter("@nip", (string)row[5]),
                        new Parameter("@rachunek", (string)row[6]),
                        new Parameter("@bank", (string)row[7]),
                        new Parameter("@uzytkownik", (string)row[8]),
                        new Parameter("@strategia", (int)row[9]),
                        new Parameter("@platnosciOdroczone", (bool)row[11]),
                        new Parameter("@uzytkownikIdent", (string)row[12]));

                    cenytyp = (int)row[10];
                    // Only the visibility updates are inside the transaction. The pd__Dane rewrite
                    // above is already done and stays in place if they roll back.
                    db.BeginTransaction();
                    try
                    {
                        // For this value every row of sl_PoziomyCen is set visible, including any
                        // ids above 10 that the bit loop would not reach.
                        if (cenytyp == 5000)    // wszystkie ceny - 12345=1|2|4|8|16
                        {
                            db.RunSQLNonQuery("update sl_PoziomyCen set cena_Widoczna=1");
                        }
                        else
                        {
                            // Only cena_Id 1 to 10 are touched. These updates act on rows already
                            // in sl_PoziomyCen; a sl_PoziomyCen reload applies them again.
                            for (int i = 0; i < 10; i++)
                            {
                                // Bit i of cenytyp sets cena_Widoczna for cena_Id i+1 to 0 or 1.
                                // Example: cenytyp = 5 (binary 101) makes ids 1 and 3 visible and
                                // ids 2 and 4 to 10 hidden. An id with no row matches nothing and
                                // is skipped.
                                db.RunSQLNonQuery("update sl_PoziomyCen set cena_Widoczna=@a WHERE cena_Id=@b",
                                    new Parameter("@a", (cenytyp >> i) & 0x1),
                                    new Parameter("@b", i + 1)
                                    );
                            }
                        }
                        db.CommitTransaction();
                    }
                    catch
                    {
                        db.RollBack();
                        // A bare throw rethrows the original exception with its stack trace after
                        // the rollback.
                        throw;
                    }
                    break;

                // The delete and all the inserts share one transaction, so a failure rolls them
                // back together rather than leaving the permission table half filled.
                case TableEnum.Uprawnienia:
                    db.BeginTransaction();
                    try
                    {
                        db.RunSQLNonQuery("DELETE FROM pd__Uprawnienia");

                        foreach (DataRow XmlRow in data.Rows)
                        {
                            db.RunSQLNonQuery("INSERT INTO pd__Uprawnienia(upr_Id) VALUES(@id)",
                                new Parameter("@id", (int)XmlRow[0]));
                        }

                        db.CommitTransaction();
                    }
                    catch (Exception e)
                    {
                        db.RollBack();
                        throw e;
                    }
                    break;

                case TableEnum.KontrahenciParametry:
                    db.RunSQLNonQuery("DELETE FROM kh_Parametry");

                    // Only the first row is used; an empty table throws after kh_Parametry has
                    // already been emptied.
                    row = data.Rows[0];
                    // Column 12 is converted through ToString and decimal.Parse instead of a cast.
                    // It therefore accepts any type whose text parses as a decimal under the
                    // current culture and throws FormatException otherwise. Column 12 feeds
                    // khp_MaxWartoscSpoznienie, while column 13 feeds khp_AkcjaWartoscSpoznienie.
                    db.RunSQLNonQuery("insert into kh_Parametry(khp_SymbolAuto, khp_AkcjaLiczba, khp_AkcjaJeden, khp_AkcjaWszystkie, khp_AkcjaSpoznienie, khp_ZezwalajOdroczone, khp_MaxDokKred, khp_MaxWartDokKred, khp_MaxWartKred, khp_MaxDniSp, khp_ProcGotowka, khp_Termin, khp_AkcjaWartoscSpoznienie, khp_MaxWartoscSpoznienie) values (@khp_SymbolAuto, @khp_AkcjaLiczba, @khp_AkcjaJeden, @khp_AkcjaWszystkie, @khp_AkcjaSpoznienie, @khp_ZezwalajOdroczone, @khp_MaxDokKred, @khp_MaxWartDokKred, @khp_MaxWartKred, @khp_MaxDniSp,@proc,@termin,@khp_AkcjaWartoscSpoznienie,@khp_MaxWartoscSpoznienie)",
                        new Parameter("@khp_SymbolAuto", (bool)row[0]),
                        new Parameter("@khp_AkcjaLiczba", (int)row[1]),
                        new Parameter("@khp_AkcjaJeden", (int)row[2]),
                        new Parameter("@khp_AkcjaWszystkie", (int)row[3]),
                        new Parameter("@khp_AkcjaSpoznienie", (int)row[4]),
                        new Parameter("@khp_ZezwalajOdroczone", (bool)row[5]),
                        new Parameter("@khp_MaxDokKred", (int)row[6]),
                        new Parameter("@khp_MaxWartDokKred", (decimal)row[7]),
                        new Parameter("@khp_MaxWartKred", (decimal)row[8]),
                        new Parameter("@khp_MaxDniSp", (int)row[9]),
                        new Parameter("@proc", (decimal)row[10]),
                        new Parameter("@termin", (int)row[11]),
                        new Parameter("@khp_AkcjaWartoscSpoznienie", (int)row[13]),
                        new Parameter("@khp_MaxWartoscSpoznienie", decimal.Parse(row[12].ToString()))
                        );
                    break;

                case TableEnum.Promocje:
                    db.RunSQLNonQuery("DELETE FROM dok_Promocja");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Positions 7 and 8 are cast to DateTime, so a DBNull start or end date
                        // throws and stops the reload.
                        db.RunSQLNonQuery("insert into dok_Promocja(pc_Id,pc_Rabat,pc_Nazwa,pc_TwGrId,pc_KhGrId,pc_CenyPoziom,pc_NieAktywna,pc_Od,pc_Do,pc_WyborTw,pc_WyborKh) values (@pc_Id,@pc_Rabat,@pc_Nazwa,@pc_TwGrId,@pc_KhGrId,@pc_CenyPoziom,@pc_NieAktywna,@pc_Od,@pc_Do,@pc_WyborTw,@pc_WyborKh)",
                            new Parameter("@pc_Id", (int)XmlRow[0]),
                            new Parameter("@pc_Rabat", (decimal)XmlRow[1]),
                            new Parameter("@pc_Nazwa", (string)XmlRow[2]),
                            new Parameter("@pc_TwGrId", (int)XmlRow[3]),
                            new Parameter("@pc_KhGrId", (int)XmlRow[4]),
                            new Parameter("@pc_CenyPoziom", (int)XmlRow[5]),
                            new Parameter("@pc_NieAktywna", (bool)XmlRow[6]),
                            new Parameter("@pc_Od", (DateTime)XmlRow[7]),
                            new Parameter("@pc_Do", (DateTime)XmlRow[8]),
                            new Parameter("@pc_WyborTw", (bool)XmlRow[9]),
                            new Parameter("@pc_WyborKh", (bool)XmlRow[10])
                            );
                    }
                    break;

                case TableEnum.PromocjeKontrahenci:
                    db.RunSQLNonQuery("DELETE FROM dok_PromocjaKontrahent");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Link rows are copied as they arrive, with no check that the referenced
                        // promotion exists in dok_Promocja. The promotion tables are processed in
                        // whatever order gtConn lists them.
                        db.RunSQLNonQuery("insert into dok_PromocjaKontrahent(pck_Id, pck_IdPromocja, pck_IdKontrahent) values (@pck_Id, @pck_IdPromocja, @pck_IdKontrahent)",
                            new Parameter("@pck_Id", (int)XmlRow[0]),
                            new Parameter("@pck_IdPromocja", (int)XmlRow[1]),
                            new Parameter("@pck_IdKontrahent", (int)XmlRow[2])
                            );
                    }
                    break;

                case TableEnum.PromocjeTowary:
                    db.RunSQLNonQuery("DELETE FROM dok_PromocjaTowar");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        db.RunSQLNonQuery("insert into dok_PromocjaTowar(pct_Id, pct_IdPromocja, pct_IdTowaru) values (@pct_Id, @pct_IdPromocja, @pct_IdTowaru)",
                            new Parameter("@pct_Id", (int)XmlRow[0]),
                            new Parameter("@pct_IdPromocja", (int)XmlRow[1]),
                            new Parameter("@pct_IdTowaru", (int)XmlRow[2])
                            );
                    }
                    break;

                case TableEnum.Definiowalne:
                    db.RunSQLNonQuery("DELETE FROM dok_Definiowalne");

                    // Collects the fetched ids so that the stored settings can be checked against
                    // them after the insert loop.
                    List<int> ids = new List<int>();

                    foreach (DataRow XmlRow in data.Rows)
                    {
                        ids.Add((int)XmlRow[0]);
                        db.RunSQLNonQuery("insert into dok_Definiowalne(dd_Id, dd_Nazwa, dd_Skrot,dd_DokTyp,dd_DokPodtyp) values (@dd_Id, @dd_Nazwa, @dd_Skrot,@dd_DokTyp,@dd_DokPodtyp)",
                            new Parameter("@dd_Id", (int)XmlRow[0]),
                            new Parameter("@dd_Nazwa", (string)XmlRow[1]),
                            new Parameter("@dd_Skrot", (string)XmlRow[2]),
                            new Parameter("@dd_DokTyp", (int)XmlRow[3]),
                            new Parameter("@dd_DokPodtyp", (int)XmlRow[4])
                            );
                    }


                    // Each of these seven document kinds whose stored DefiniowalneId is no longer
                    // among the fetched ids is reset to 0. Example: with FS set to 4 and fetched
                    // ids 1, 2 and 3, FS becomes 0, while WZ set to 2 is kept. Other document
                    // kinds are not checked.
                    if (!ids.Contains(Settings.DefiniowalneId[DokumentEnum.WZ]))
                        Settings.DefiniowalneId[DokumentEnum.WZ] = 0;

                    if (!ids.Contains(Settings.DefiniowalneId[DokumentEnum.FS]))
                        Settings.DefiniowalneId[DokumentEnum.FS] = 0;

                    if (!ids.Contains(Settings.DefiniowalneId[DokumentEnum.PA]))
                        Settings.DefiniowalneId[DokumentEnum.PA] = 0;

                    if (!ids.Contains(Settings.DefiniowalneId[DokumentEnum.ZK]))
                        Settings.DefiniowalneId[DokumentEnum.ZK] = 0;

                    if (!ids.Contains(Settings.DefiniowalneId[DokumentEnum.RS]))
                        Settings.DefiniowalneId[DokumentEnum.RS] = 0;

                    if (!ids.Contains(Settings.DefiniowalneId[DokumentEnum.PAi]))
                        Settings.DefiniowalneId[DokumentEnum.PAi] = 0;

                    if (!ids.Contains(Settings.DefiniowalneId[DokumentEnum.PZ]))
                        Settings.DefiniowalneId[DokumentEnum.PZ] = 0;
                    break;

                case TableEnum.PolaWlasneDokumenty:
                    db.RunSQLNonQuery("DELETE FROM dok_PolaWlasneDefinicje");

                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Typ is cast straight to the enum. Together with Domyslna it decides
                        // which single default column, if any, is copied.
                        var Typ_ = (TypPolaWlasnego)XmlRow["Typ"];
                        bool domyslna = (int)XmlRow["Domyslna"] == 1;
                        // At most one Def column gets a value: the one matching Typ, and only when
                        // Domyslna is 1. Example: Typ Liczba with Domyslna 1 copies DefLiczba and
                        // stores null in the other three; with Domyslna 0 all four are null.
                        db.RunSQLNonQuery("insert into dok_PolaWlasneDefinicje(Id,TypObiektu, Nazwa,Typ,Wymagane,DefTekst,DefLiczba,DefKwota,DefData) values (@Id,@TypObiektu, @Nazwa,@Typ,@Wymagane,@DefTekst,@DefLiczba,@DefKwota,@DefData)",
                            new Parameter("@Id", (int)XmlRow["Id"]),
                            new Parameter("@TypObiektu", (int)XmlRow["TypObiektu"]),
                            new Parameter("@Nazwa", (string)XmlRow["Nazwa"]),
                            new Parameter("@Typ", Typ_),
                            new Parameter("@Wymagane", (bool)XmlRow["Wymagane"]),
                            new Parameter("@DefTekst", Typ_ == TypPolaWlasnego.Teskt && domyslna != false ? XmlRow["DefTekst"] : null),
                            new Parameter("@DefLiczba", Typ_ == TypPolaWlasnego.Liczba && domyslna != false ? XmlRow["DefLiczba"] : null),
                            new Parameter("@DefKwota", Typ_ == TypPolaWlasnego.Kwota && domyslna != false ? XmlRow["DefKwota"] : null),
                            new Parameter("@DefData", Typ_ == TypPolaWlasnego.Data && domyslna != false ? XmlRow["DefData"] : null)
                            );
                    }
                    break;

                case TableEnum.FlagiWlasne:
                    db.RunSQLNonQuery("DELETE FROM fl_FlagiWlasne");
                    foreach (DataRow XmlRow in data.Rows)
                    {
                        // Columns are read by their source names. flg_DomyslnyKomentarz is cast to
                        // string, so a DBNull comment throws.
                        db.RunSQLNonQuery("insert into fl_FlagiWlasne(flg_Id,flg_Numer, flg_Text,flg_IdGrupy,flg_Domyslna,flg_DomyslnyKomentarz) values (@flg_Id,@flg_Numer,@flg_Text,@flg_IdGrupy,@flg_Domyslna,@flg_DomyslnyKomentarz)",
                            new Parameter("@flg_Id", (int)XmlRow["flg_Id"]),
                            new Parameter("@flg_Numer", (int)XmlRow["flg_Numer"]),
                            new Parameter("@flg_Text", (string)XmlRow["flg_Text"]),
                            new Parameter("@flg_IdGrupy", (int)XmlRow["flg_IdGrupy"]),
                            new Parameter("@flg_Domyslna", (bool)XmlRow["flg_Domyslna"]),
                            new Parameter("@flg_DomyslnyKomentarz", (string)XmlRow["flg_DomyslnyKomentarz"]));
                    }
                    break;



            }
        }

        /// <summary>
        /// Asks gtConn for the tables changed since the stored time and reloads them. An empty
        /// reply means nothing changed and leaves the stored time alone. Otherwise the reply holds
        /// 8 bytes of new time, followed by one byte per changed table code.
        /// </summary>
        public void UpdateAllTables()
        {
            long modTime = GetModTime();
            byte[] modified_tables_codes = gtConn.CheckTableModtimes(modTime);
            if (modified_tables_codes.Length > 0)
            {
                // the master device has nevev time than here
                // update only modified tables
                long mtime_tmp = 0;
                for (int i = 0; i < 8; i++)
                {
                    // Assembles the first 8 bytes little-endian, with byte i shifted left by 8*i.
                    // Example: bytes 0x10 and 0x27 followed by six zeros give 0x2710 = 10000. The
                    // cast to long before shifting is needed because an int shift count wraps at
                    // 32, which would corrupt bytes 4 to 7.
                    mtime_tmp += ((long)modified_tables_codes[i] << (8 * i));
                }

                for (int i = 8; i < modified_tables_codes.Length; i++)
                {
                    // Each remaining byte is one TableEnum code, processed in reply order. A code
                    // with no case in UpdateTable is fetched but leaves the local data unchanged.
                    TableEnum tableCode = (TableEnum)modified_tables_codes[i];
                    DataTable XmlData = gtConn.GetTable(tableCode);
                    UpdateTable(tableCode, XmlData);
                }

                // The new time is stored only after every listed table has been reloaded. If any
                // fetch or update throws, the old time stays and the next call asks again from it.
                SetModTime(mtime_tmp);
            }
        }

        /// <summary>
        /// Reads the single tableModtime row, which holds -1 until the first SetModTime. The (long)
        /// cast is an unboxing, so the scalar must come back as a boxed long.
        /// </summary>
        public long GetModTime()
        {
            long czas = (long)db.RunSqlQueryScalar("select czas from tableModtime");
            return czas;
        }

        /// <summary>
        /// Overwrites czas in every row of tableModtime, which createModtimesTables creates with a
        /// single row.
        /// </summary>
        public void SetModTime(long val)
        {
            db.RunSQLNonQuery("UPDATE tableModtime SET czas=@czas", new Parameter("@czas", val));
        }
    }
}
