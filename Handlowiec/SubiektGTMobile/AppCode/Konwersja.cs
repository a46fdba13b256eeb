/*
 * Upgrades the application's local database file in place, from the version it was last used with
 * to the version of the running application. Konwertuj parses both version strings into static
 * fields and refuses beta-marked or newer databases. It then copies the file aside, runs each
 * Konwert_ step whose target version lies between the two in ascending order, compacts the file
 * and deletes the copy. The steps share the static db and parent fields and report progress
 * through Message, so those fields are set before the first step runs. Any exception in that
 * sequence makes the catch block put the copy back, when one exists, and throw a new exception
 * carrying the original message. Many steps probe for a column or swallow an error, so they can
 * run again on a partly converted database.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using SubiektGTMobile.localDB;
using EVNENIX.AppCode;
using static EVNENIX.Forms;

namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// Has only static members. The state of a conversion lives in static fields that each call to
    /// Konwertuj overwrites.
    /// </summary>
    public class Konwersja
    {
        /// <summary>
        /// The database the steps work on. Konwertuj's parameter of the same name hides this field,
        /// which is why Konwertuj assigns it as Konwersja.db.
        /// </summary>
        private static DataBase db;
        /// <summary>
        /// Form over which Message shows its progress box. It is set together with db before the
        /// first step.
        /// </summary>
        private static Form parent;


        /// <summary>
        /// Major part of the database version, with z_2 and z_3 as minor and patch. Konwertuj fills
        /// them from wersjaBazy, and DoWersji uses them as the lower bound for which steps run.
        /// </summary>
        private static int z_1;
        private static int z_2;
        private static int z_3;
        /// <summary>
        /// Major part of the application version, with do_2 and do_3 as minor and patch, filled
        /// from wersjaAplikacji. DoWersji uses them as the upper bound for which steps may run.
        /// </summary>
        private static int do_1;
        private static int do_2;
        private static int do_3;

        /// <summary>
        /// Converts the database at db.Path when wersjaBazy differs from wersjaAplikacji. The
        /// checks run in a fixed order. A beta-marked database is refused by a non-beta build, even
        /// when the versions match. Equal versions, then a missing database file, end the call
        /// without any change. An application older than the database throws. Finally, a
        /// beta-marked database is refused before any upgrade, even by a beta build. Only after all
        /// of these does the user see the dialog, and only then is the backup made.
        /// </summary>
        public static void Konwertuj(string wersjaBazy, string wersjaAplikacji, DataBase db, Form parent)
        {
            // Both strings are split on dots, so "1.4.2" gives {"1","4","2"}. Parts past the third
            // are ignored. An empty string makes int.Parse throw, and a null one fails already at
            // Split.
            string[] dane1 = wersjaBazy.Split('.');
            // The application version goes through the same parsing, so "1.6" and "1.6.0" compare
            // as equal later.
            string[] dane2 = wersjaAplikacji.Split('.');

            // Missing minor or patch parts count as zero, so "1.5" is treated as 1.5.0. A part
            // that is not a number makes int.Parse throw before any check or backup happens.
            z_1 = int.Parse(dane1[0]);
            z_2 = dane1.Length > 1 ? int.Parse(dane1[1]) : 0;
            // Leading zeros vanish in parsing: "1.05" gives z_2 = 5, the same as "1.5".
            z_3 = dane1.Length > 2 ? int.Parse(dane1[2]) : 0;

            do_1 = int.Parse(dane2[0]);
            do_2 = dane2.Length > 1 ? int.Parse(dane2[1]) : 0;
            do_3 = dane2.Length > 2 ? int.Parse(dane2[2]) : 0;

            // sprawdzenie czy nie jest ustawiona beta
            if (UserInfo.Beta && !Globals.Beta)
                throw new Exception("Wykryto bazę danych w wersji beta. Należy odinstalować aplikację i zainstalować ponownie.");

            // jeżeli są identyczne nie rób nic
            if (rowne(z_1, z_2, z_3, do_1, do_2, do_3))
                return;

            // bazy nie ma
            if (!System.IO.File.Exists(db.Path))
                return;

            // jeżeli baza jest nowsza
            if (mniejsze(do_1, do_2, do_3, z_1, z_2, z_3))
                throw new Exception("Aplikacja jest w starszej wersji (" + wersjaAplikacji + ") niż baza danych (" + wersjaBazy +"). Konwersja nie jest możliwa.");

            // jeśli jest ustawione że jest w wersji beta
            if (UserInfo.Beta)
                throw new Exception("Aplikacja jest w starszej wersji (" + wersjaAplikacji + ") niż baza danych (" + wersjaBazy + "). Konwersja nie jest możliwa.");


            // Modal notice that the user must confirm. It appears only once every refusal and skip
            // check above has passed, and nothing has changed on disk yet.
            TransparentMessageBox.ShowDialogMessageBox(
                parent, "Zainstalowano nową wersję aplikacji. Konieczna jest konwersja bazy danych.", 1,
                "Ok",null);

            // Non-modal progress box that stays up while the steps run, with Message showing new
            // text over the same parent. On failure it is hidden explicitly in the catch block.
            TransparentMessageBox.ShowMessageBox(parent, "Trwa konwersja...", false);

            // The steps and Message read these static fields, so they must be set before the first
            // step runs.
            Konwersja.db = db;
            // Both fields keep these values after the method returns, until the next conversion
            // replaces them.
            Konwersja.parent = parent;

            // robię kopię bazy
            string dbBackPath = db.Path.Replace(".sdf", "_kopia.sdf");

            // The backup path is derived by text replacement, so "baza.sdf" becomes
            // "baza_kopia.sdf" in the same folder. Everything from the copy to the final dialog
            // sits in this try, so a failure at any point sends control to the restore in the
            // catch block.
            try
            {
                // File.Copy overwrites a "_kopia.sdf" file left over from an earlier run, so the
                // copy always matches the live database.
                System.IO.File.Copy(db.Path, dbBackPath, true);

                // Steps must stay in ascending order because each one builds on the schema left by
                // the one before it. A newly added step belongs at the end, guarded by its own
                // DoWersji target.
                if (DoWersji(1, 1, 0))
                    Konwert_100_101();

                // Worked example: database 1.1.0, application 1.2.0. mniejsze(1,1,0, 1,2,0) is
                // true and mniejsze(1,2,0, 1,2,0) is false, so DoWersji returns true and this step
                // runs. The 1.1.0 step above is skipped, because 1.1.0 is not below 1.1.0.
                if (DoWersji(1, 2, 0))
                    Konwert_101_102();

                // An application at 1.2.5 does not run this step, since its own version is still
                // below the 1.3.0 target.
                if (DoWersji(1, 3, 0))
                    Konwert_102_103();

                // Targets are whole minor versions. A database at 1.3.7 counts as past 1.3.0 and
                // skips that step, yet it is still below 1.4.0 and runs this one.
                if (DoWersji(1, 4, 0))
                    Konwert_103_104();

                // Several steps can run in one call. A database at 1.0.0 with an application at
                // 1.5.0 runs the first five steps in sequence, each on the schema left by the one
                // before.
                if (DoWersji(1, 5, 0))
                    Konwert_104_105();

                // With database 1.6.0 and application 1.7.0, no step's condition holds. The
                // backup, compaction and final dialog still happen, because the versions differ.
                if (DoWersji(1, 6, 0))
                    Konwert_105_106();

                // Compaction runs after all schema and data steps. A failure in it is handled the
                // same way as a failed step, by restoring the backup.
                Message("Trwa kompaktowanie bazy...");
                db.Compact();

                // The backup is deleted only after every step and the compaction have succeeded.
                // If any of them throws, the catch block still finds the copy to restore.
                System.IO.File.Delete(dbBackPath);

                // The beta mark is saved only after a successful conversion by a beta build. From
                // then on, non-beta builds refuse this database.
                if (Globals.Beta)
                {
                    UserInfo.Beta = true;
                    UserInfo.Save();
                }

                // From here on the backup no longer exists. If anything in this try still throws,
                // the catch block finds nothing to restore and only rethrows.
                TransparentMessageBox.ShowDialogMessageBox(parent, "Konwersja została zakończona pomyślnie.", 1, "Ok", null);
            }
            catch (Exception ex)
            {
                // konwersja sie nie udała - przywracam poprzedni stan bazy danych
                db.CloseDatabase();

                // The live file is deleted before the backup is moved back because File.Move fails
                // when the target already exists. The database is closed first so the file is no
                // longer held open.
                if (System.IO.File.Exists(dbBackPath))
                {
                    // db.CloseDatabase ran just before, and nothing in this method opens the
                    // database again. After a failure, the caller gets a closed database object
                    // whose path now holds the restored file.
                    System.IO.File.Delete(db.Path);
                    // After the move the "_kopia.sdf" file is gone, so a later run starts without
                    // a leftover backup.
                    System.IO.File.Move(dbBackPath, db.Path);
                }

                // Removes the progress box opened before the try, since nothing else in this
                // method hides it on the failure path.
                TransparentMessageBox.HideMessageBox();
                // Only the message of the original exception is kept, so its type and stack trace
                // are lost to the caller.
                throw new Exception("Wystąpił problem podczas konwersji. Przywrócono wcześniejszy stan.\nBłąd: " + ex.Message);
            }

        }

        #region KONWERSJA 100-101

        /// <summary>
        /// Moves data from the 1.00 table layout to the 1.01 one. Rows are copied into the new
        /// tables before the old ones are dropped. Each block runs only if its source table exists.
        /// </summary>
        private static void Konwert_100_101()
        {
            // fa_Pozycje
            Message("Konwersja z 1.00 do 1.01\n\n1/15");
            // Nothing in this step creates dok_Pozycje, so it has to exist already. The copy maps
            // each fa_pozycje column to the column of the same name.
            if (db.tableExists("fa_pozycje"))
            {
                db.RunSQLNonQuery("INSERT INTO dok_Pozycje( dok_Nr, ilosc, rabat, jm, cenaNettoPrzedRabatem, cenaBruttoPrzedRabatem, tw_Id, twNazwa, twOpis, vatProcent, twSymbol) SELECT dok_Nr, ilosc, rabat, jm, cenaNettoPrzedRabatem, cenaBruttoPrzedRabatem, tw_Id, twNazwa, twOpis, vatProcent, twSymbol FROM fa_pozycje");
                // The old table is dropped only after its rows are copied. If the insert throws,
                // the drop never runs and Konwertuj restores the backup.
                db.RunSQLNonQuery("DROP TABLE fa_pozycje;");
			}

			// dokumenty
			Message("Konwersja z 1.00 do 1.01\n\n2/15");
            // The source columns are renamed on the way: dok_Nr becomes dok_Id, idKh becomes
            // kontrahentId and status becomes statusOffline.
            if (db.tableExists("dokumenty"))
            {
                // Status values above 1 are shifted down by one before the rows are copied into
                // dok__Dokument.
                db.RunSQLNonQuery("UPDATE dokumenty SET status=status-1 WHERE status>1");
                // dok__Dokument receives -1 instead of NULL for a missing category, because the
                // NULLs are replaced in the source before the copy.
                db.RunSQLNonQuery("UPDATE dokumenty SET kategoriaId=-1 WHERE kategoriaId is null");

                // Worked example of the status shift above: an old status of 3 arrives as
                // statusOffline 2, while old statuses 1 and 2 both arrive as 1.
                db.RunSQLNonQuery("INSERT INTO dok__Dokument(dok_Id, dok_DataWyst, fSRSZKWZOdebralPZWystawil,kategoriaId, kontrahentId, liczonyOdCenNetto, dok_MscWyst,  numerOryginalu, platnoscRazem, platnoscGotowkaKwota, platnoscKredytKwota, pozostaloDoZaplatyKwota, platnoscKredytTerminRealizacji , podtytul, poziomCenyId, statusDokumentu, symbol, typDokumentu, tytul, uwagi, nazwaPelnaKontrahenta, adresKontrahenta, nip, statusOffline, email, guid, idMag) SELECT dok_Nr, dok_DataWyst, fSRSZKWZOdebralPZWystawil,kategoriaId, idKh, liczonyOdCenNetto, dok_MscWyst,  numerOryginalu, platnoscRazem, platnoscGotowkaKwota, platnoscKredytKwota, pozostaloDoZaplatyKwota, platnoscKredytTerminRealizacji , podtytul, poziomCenyId, statusDokumentu, symbol, typDokumentu, tytul, uwagi, nazwaPelnaKontrahenta, adresKontrahenta, nip, status, email, guid, idMag FROM dokumenty");
                db.RunSQLNonQuery("DROP TABLE dokumenty");
			}

            // dokumentyKP
			Message("Konwersja z 1.00 do 1.01\n\n3/15");
			// Rows move into dok__KP with the same dok_Nr, and statusOffline is set to 0 for every
			// one of them. This block must run after the dokumenty block, since the lookup below
			// reads document symbols from dok__Dokument.
			if (db.tableExists("dokumentyKP"))
            {
                db.RunSQLNonQuery("UPDATE dokumentyKP SET kategoriaId=-1 WHERE kategoriaId is null");

                // The name and number columns are filled with empty strings here. The loop below
                // replaces them with values looked up per row.
                db.RunSQLNonQuery("INSERT INTO dok__KP( dok_Nr, data, kategoriaId, kontrahentId, nazwaPelnaKontrahenta, opis, tytulem, wartoscPoczatkowaWaluta, wplacil, wystawil, idNaleznosci, numerNaleznosci, guid, statusOffline) SELECT  dok_Nr, data, kategoriaId, kontrahentId, '', opis, tytulem, wartoscPoczatkowaWaluta, wplacil, wystawil, idNaleznosci, '', guid, 0 FROM dokumentyKP");
                // Dropping the source before the loop is possible because the loop reads only
                // dok__KP, kh__Kontrahent and dok__Dokument.
                db.RunSQLNonQuery("DROP TABLE dokumentyKP");

                // The query reads every row of dok__KP, including any that were there before this
                // insert, and each of them goes through the lookups below.
                DataTable dt = db.RunSqlQuery("SELECT dok_Nr, kontrahentId, idNaleznosci FROM dok__KP");

                // Both variables hold the raw scalar result for the current row and are reassigned
                // on every pass.
                object name, nal;

                // Each row costs up to two lookups and two updates. Columns are read by position:
                // 0 is dok_Nr, 1 is kontrahentId and 2 is idNaleznosci, matching the SELECT above.
                foreach (DataRow row in dt.Rows)
                {
                    // A missing contractor or document returns null or DBNull, and that row then
                    // keeps its empty string. A NULL kontrahentId or idNaleznosci skips its
                    // lookup.
                    name = row.IsNull(1) ? null : db.RunSqlQueryScalar("SELECT adr_NazwaPelna FROM kh__Kontrahent WHERE kh_Id=@id",
                        new Parameter("@id", (int)row[1]));

                    // The receivable number is the symbol of the document whose dok_Id equals the
                    // row's idNaleznosci.
                    nal = row.IsNull(2) ? null : db.RunSqlQueryScalar("SELECT symbol FROM dok__Dokument WHERE dok_Id=@id",
                        new Parameter("@id", (int)row[2]));

                    // The casts assume adr_NazwaPelna is text and dok_Nr is an integer. A value of
                    // another type throws InvalidCastException, and the exception ends the whole
                    // conversion with a restore.
                    if(name != null && name != DBNull.Value)
                        db.RunSQLNonQuery("UPDATE dok__KP SET nazwaPelnaKontrahenta=@khId WHERE dok_Nr=@nr",
                            new Parameter("@khId", (string)name), new Parameter("@nr", (int)row[0]));

                    // The row is found again by dok_Nr, which the copy kept unchanged from
                    // dokumentyKP.
                    if(nal != null && nal != DBNull.Value)
                        db.RunSQLNonQuery("UPDATE dok__KP SET numerNaleznosci=@nalNr WHERE dok_Nr=@nr",
                            new Parameter("@nalNr", (string)nal), new Parameter("@nr", (int)row[0]));
                }
            }

            // The table is rebuilt through tel_Temp: rows are copied out, then the original is
            // dropped, recreated with the listed column definitions and refilled. Both inserts use
            // SELECT *, so they depend on the source having exactly these six columns in this
            // order.
            if (db.tableExists("tel__Ewid"))
            {
                // tel__Ewid
                db.RunSQLNonQuery("CREATE TABLE tel_Temp(tel_IdObiektu int NOT NULL,tel_Faks bit NOT NULL,tel_Rodzaj int NOT NULL,tel_Numer nvarchar(35) NULL,tel_Nazwa nvarchar(50) NULL,tel_Podstawowy bit NOT NULL)");
                Message("Konwersja z 1.00 do 1.01\n\n4/15");
                db.RunSQLNonQuery("INSERT INTO tel_Temp(tel_IdObiektu,tel_Faks,tel_Rodzaj,tel_Numer,tel_Nazwa,tel_Podstawowy) SELECT * FROM Tel__Ewid");
                db.RunSQLNonQuery("DROP TABLE Tel__Ewid");
                // The new definition is identical to tel_Temp's, so the copy back with SELECT *
                // lines up column for column.
                db.RunSQLNonQuery("CREATE TABLE Tel__Ewid(tel_IdObiektu int NOT NULL,tel_Faks bit NOT NULL,tel_Rodzaj int NOT NULL,tel_Numer nvarchar(35) NULL,tel_Nazwa nvarchar(50) NULL,tel_Podstawowy bit NOT NULL)");
                Message("Konwersja z 1.00 do 1.01\n\n5/15");
                db.RunSQLNonQuery("INSERT INTO Tel__Ewid(tel_IdObiektu,tel_Faks,tel_Rodzaj,tel_Numer,tel_Nazwa,tel_Podstawowy) SELECT * FROM tel_Temp");
                // tel_Temp is dropped last, after its rows are back in the rebuilt table.
                db.RunSQLNonQuery("DROP TABLE tel_Temp");
            }

            // kh__Kontrahent
			if (db.tableExists("kh__Kontrahent"))
            {
                // A kh_Temp left over from an interrupted run is emptied and reused instead of
                // being created again.
                if(db.tableExists("kh_Temp"))
                    db.RunSQLNonQuery("DELETE FROM kh_Temp");
                else
                    db.RunSQLNonQuery("CREATE TABLE kh_Temp(kh_Id int PRIMARY KEY,kh_Symbol nvarchar(20) NOT NULL,kh_REGON nvarchar(20) NULL,kh_IdRabat int NULL,kh_Cena int NULL,kh_WWW nvarchar(255) NULL,kh_EMail nvarchar(255) NULL,kh_PlatOdroczone bit NOT NULL,kh_MaxDokKred int NOT NULL,kh_MaxWartDokKred money NOT NULL,kh_MaxWartKred money NOT NULL,kh_MaxDniSp int NOT NULL,kh_Uwagi nvarchar(255) NULL,sumaNaleznosci money NOT NULL,liczKredDok int NOT NULL,timestamp bigint NOT NULL,accessTimestamp bigint NULL DEFAULT NULL,keep bit NULL DEFAULT NULL, rodzajKontaktu int NULL,pk_Imie nvarchar(20) NULL,pk_Nazwisko nvarchar(30) NULL,grupa int NULL,adr_Nazwa nvarchar(51) NULL,adr_NazwaPelna nvarchar(255) NULL,adr_Ulica nvarchar(60) NULL,adr_NrDomu nvarchar(10) NULL,adr_NrLokalu nvarchar(10) NULL,adr_Miejscowosc nvarchar(40) NULL,adr_Kod nvarchar(8) NULL,adr_IdWojewodztwo int NULL,adr_IdPanstwo int NULL,adr_NIP nvarchar(20) NULL,updateFlag int default 0)");

                // The insert below sets updateFlag to 0 for every contractor. The flags are set
                // afterwards from kh_Edited.
                Message("Konwersja z 1.00 do 1.01\n\n6/15");
                db.RunSQLNonQuery("INSERT INTO kh_Temp(kh_Id,kh_Symbol,kh_REGON,kh_IdRabat,kh_Cena,kh_WWW,kh_EMail,kh_PlatOdroczone,kh_MaxDokKred,kh_MaxWartDokKred,kh_MaxWartKred,kh_MaxDniSp,kh_Uwagi,sumaNaleznosci,liczKredDok,timestamp,accessTimestamp,keep, rodzajKontaktu,pk_Imie,pk_Nazwisko,grupa,adr_Nazwa,adr_NazwaPelna,adr_Ulica,adr_NrDomu,adr_NrLokalu,adr_Miejscowosc,adr_Kod,adr_IdWojewodztwo,adr_IdPanstwo,adr_NIP,updateFlag ) SELECT kh_Id,kh_Symbol,kh_REGON,kh_IdRabat,kh_Cena,kh_WWW,kh_EMail,kh_PlatOdroczone,kh_MaxDokKred,kh_MaxWartDokKred,kh_MaxWartKred,kh_MaxDniSp,kh_Uwagi,sumaNaleznosci,liczKredDok,timestamp,accessTimestamp,keep, rodzajKontaktu,pk_Imie,pk_Nazwisko,grupa,adr_Nazwa,adr_NazwaPelna,adr_Ulica,adr_NrDomu,adr_NrLokalu,adr_Miejscowosc,adr_Kod,adr_IdWojewodztwo,adr_IdPanstwo,adr_NIP,0 FROM kh__Kontrahent");

                // The UPDATE that also matches kh_Id<0 sits inside this branch. Without kh_Edited
                // no row is flagged, not even those with negative ids.
                if (db.tableExists("kh_Edited"))
                {
                    // Contractors listed in kh_Edited, and those with negative ids, are marked as
                    // changed through updateFlag = 1. This must happen before kh_Edited is
                    // dropped.
                    db.RunSQLNonQuery("UPDATE kh_Temp SET updateFlag=1 WHERE (kh_Id in (SELECT zm_Id FROM kh_Edited)) or kh_Id<0");
                    // kh_Edited is not copied anywhere. After the flags are set, it is dropped.
                    db.RunSQLNonQuery("DROP TABLE kh_Edited");
                }

                // zmieniam wartosci null na -1
                db.RunSQLNonQuery("UPDATE kh_Temp SET kh_IdRabat=-1 WHERE kh_IdRabat is null");
                // The rebuilt kh__Kontrahent declares these six columns NOT NULL DEFAULT -1. Any
                // NULL left in kh_Temp would make the copy back throw.
                db.RunSQLNonQuery("UPDATE kh_Temp SET kh_Cena=-1 WHERE kh_Cena is null");
                db.RunSQLNonQuery("UPDATE kh_Temp SET rodzajKontaktu=-1 WHERE rodzajKontaktu is null");
                db.RunSQLNonQuery("UPDATE kh_Temp SET grupa=-1 WHERE grupa is null");
                db.RunSQLNonQuery("UPDATE kh_Temp SET adr_IdWojewodztwo=-1 WHERE adr_IdWojewodztwo is null");
                db.RunSQLNonQuery("UPDATE kh_Temp SET adr_IdPanstwo=-1 WHERE adr_IdPanstwo is null");

                // usun powiazania kluczem obcym
                try { db.RunSQLNonQuery("ALTER TABLE kh_CechaKh DROP CONSTRAINT ck_KontrahentFK"); }
                catch { }
                // Each constraint drop has its own empty catch, so a constraint that is already
                // gone stops neither the other drop nor the step. Nothing here recreates the
                // constraints after the rebuild.
                try { db.RunSQLNonQuery("ALTER TABLE kh_CechaKh DROP CONSTRAINT ck_IdCechaFK"); }
                catch { }

                db.RunSQLNonQuery("DROP TABLE kh__Kontrahent");
                // Compared with kh_Temp, the only change is NOT NULL DEFAULT -1 on kh_IdRabat,
                // kh_Cena, rodzajKontaktu, grupa, adr_IdWojewodztwo and adr_IdPanstwo. The column
                // order is the same, which the SELECT * copy below needs.
                db.RunSQLNonQuery("CREATE TABLE kh__Kontrahent(kh_Id int PRIMARY KEY,kh_Symbol nvarchar(20) NOT NULL,kh_REGON nvarchar(20) NULL,kh_IdRabat int NOT NULL DEFAULT -1,kh_Cena int NOT NULL DEFAULT -1,kh_WWW nvarchar(255) NULL,kh_EMail nvarchar(255) NULL,kh_PlatOdroczone bit NOT NULL,kh_MaxDokKred int NOT NULL,kh_MaxWartDokKred money NOT NULL,kh_MaxWartKred money NOT NULL,kh_MaxDniSp int NOT NULL,kh_Uwagi nvarchar(255) NULL,sumaNaleznosci money NOT NULL,liczKredDok int NOT NULL,timestamp bigint NOT NULL,accessTimestamp bigint NULL DEFAULT NULL,keep bit NULL DEFAULT NULL, rodzajKontaktu int NOT NULL DEFAULT -1,pk_Imie nvarchar(20) NULL,pk_Nazwisko nvarchar(30) NULL,grupa int NOT NULL DEFAULT -1,adr_Nazwa nvarchar(51) NULL,adr_NazwaPelna nvarchar(255) NULL,adr_Ulica nvarchar(60) NULL,adr_NrDomu nvarchar(10) NULL,adr_NrLokalu nvarchar(10) NULL,adr_Miejscowosc nvarchar(40) NULL,adr_Kod nvarchar(8) NULL,adr_IdWojewodztwo int NOT NULL DEFAULT -1,adr_IdPanstwo int NOT NULL DEFAULT -1,adr_NIP nvarchar(20) NULL,updateFlag int default 0)");

				Message("Konwersja z 1.00 do 1.01\n\n7/15");
                // SELECT * relies on kh_Temp having the same column order as the column list in
                // this insert.
                db.RunSQLNonQuery("INSERT INTO kh__Kontrahent(kh_Id,kh_Symbol,kh_REGON,kh_IdRabat,kh_Cena,kh_WWW,kh_EMail,kh_PlatOdroczone,kh_MaxDokKred,kh_MaxWartDokKred,kh_MaxWartKred,kh_MaxDniSp,kh_Uwagi,sumaNaleznosci,liczKredDok,timestamp,accessTimestamp,keep, rodzajKontaktu,pk_Imie,pk_Nazwisko,grupa,adr_Nazwa,adr_NazwaPelna,adr_Ulica,adr_NrDomu,adr_NrLokalu,adr_Miejscowosc,adr_Kod,adr_IdWojewodztwo,adr_IdPanstwo,adr_NIP,updateFlag ) SELECT * FROM kh_Temp");

                // Dropped only after the copy back has succeeded.
                db.RunSQLNonQuery("DROP TABLE kh_Temp");
            }

            // sequences
            if (db.tableExists("sequences"))
            {
				// sequences is dropped without its rows being copied anywhere.
				db.RunSQLNonQuery("DROP TABLE sequences");
            }

            // tw__Towar
			if (db.tableExists("tw__Towar"))
            {
                // tw_temp has the old tw__Towar columns plus kodKreskowy, which the copy below
                // fills with NULL for every product.
                db.RunSQLNonQuery("CREATE TABLE tw_temp(tw_Id int PRIMARY KEY,tw_Symbol nvarchar(20) NOT NULL,tw_Nazwa nvarchar(50) NOT NULL,rodzaj int NOT NULL,tw_Opis nvarchar(300) NULL,tw_JednMiary nvarchar(50) NULL,tw_przelicznik money NULL,tw_IdGrupa int NULL,tw_IdRabat int NULL,tw_IdVatSp int NULL,uwagi nvarchar(255) NULL,iloscDostepna money NOT NULL,iloscZarezerwowana money NOT NULL,timestamp bigint NOT NULL,timestampStan bigint NOT NULL,accessTimestamp bigint NULL DEFAULT NULL,keep bit NULL DEFAULT NULL, mobilny bit NULL DEFAULT 1,kodKreskowy nvarchar(20))");

                Message("Konwersja z 1.00 do 1.01\n\n8/15");
                db.RunSQLNonQuery("INSERT INTO tw_temp(tw_Id,tw_Symbol,tw_Nazwa,rodzaj,tw_Opis,tw_JednMiary,tw_przelicznik,tw_IdGrupa,tw_IdRabat,tw_IdVatSp,uwagi,iloscDostepna,iloscZarezerwowana,timestamp,timestampStan,accessTimestamp,keep,mobilny,kodKreskowy) SELECT tw_Id,tw_Symbol,tw_Nazwa,rodzaj,tw_Opis,tw_JednMiary,tw_przelicznik,tw_IdGrupa,tw_IdRabat,tw_IdVatSp,uwagi,iloscDostepna,iloscZarezerwowana,timestamp,timestampStan,accessTimestamp,keep,mobilny,null FROM tw__Towar");

                // zmieniam wartosci null na -1
                db.RunSQLNonQuery("UPDATE tw_temp SET rodzaj=-1 WHERE rodzaj is null");
                // tw_IdGrupa and tw_IdRabat become NOT NULL DEFAULT -1 in the rebuilt tw__Towar,
                // so their NULLs must be replaced first. tw_IdVatSp gets -1 too, although it stays
                // nullable there.
                db.RunSQLNonQuery("UPDATE tw_temp SET tw_IdGrupa=-1 WHERE tw_IdGrupa is null");
                db.RunSQLNonQuery("UPDATE tw_temp SET tw_IdRabat=-1 WHERE tw_IdRabat is null");
                db.RunSQLNonQuery("UPDATE tw_temp SET tw_IdVatSp=-1 WHERE tw_IdVatSp is null");

                // tw_Ceny i tw_Cechy i tw_Komplet
                if (db.tableExists("tw_Ceny"))
                {
                    // The three product child tables are rebuilt only inside the tw__Towar branch.
                    // Each goes through its own temp table in the same order as tel__Ewid: copy
                    // out, drop, recreate, copy back.
                    db.RunSQLNonQuery("CREATE TABLE ceny_temp(tw_IdObiektu int NOT NULL, poziomCeny int NOT NULL,netto money NOT NULL,brutto money NOT NULL)");
                    Message("Konwersja z 1.00 do 1.01\n\n9/15");
                    // SELECT * requires the old tw_Ceny to have exactly these four columns in this
                    // order.
                    db.RunSQLNonQuery("INSERT INTO ceny_temp(tw_IdObiektu, poziomCeny, netto,brutto) SELECT * FROM tw_Ceny");
                    db.RunSQLNonQuery("DROP TABLE tw_Ceny");
                    db.RunSQLNonQuery("CREATE TABLE tw_Ceny(tw_IdObiektu int NOT NULL, poziomCeny int NOT NULL,netto money NOT NULL,brutto money NOT NULL)");
                    Message("Konwersja z 1.00 do 1.01\n\n10/15");
                    db.RunSQLNonQuery("INSERT INTO tw_Ceny(tw_IdObiektu, poziomCeny, netto,brutto) SELECT * FROM ceny_temp");
                    db.RunSQLNonQuery("DROP TABLE ceny_temp");
                }

                // tw_Cechy follows the same pattern with two columns. ctw_Nazwa is declared int in
                // both the temp table and the rebuilt table.
                if (db.tableExists("tw_Cechy"))
                {
                    db.RunSQLNonQuery("CREATE TABLE cechy_temp(tw_IdObiektu int NOT NULL, ctw_Nazwa int NOT NULL)");
                    Message("Konwersja z 1.00 do 1.01\n\n11/15");
                    db.RunSQLNonQuery("INSERT INTO cechy_temp(tw_IdObiektu, ctw_Nazwa) SELECT * FROM tw_Cechy");
                    db.RunSQLNonQuery("DROP TABLE tw_Cechy");
                    db.RunSQLNonQuery("CREATE TABLE tw_Cechy(tw_IdObiektu int NOT NULL, ctw_Nazwa int NOT NULL)");
                    Message("Konwersja z 1.00 do 1.01\n\n12/15");
                    db.RunSQLNonQuery("INSERT INTO tw_Cechy(tw_IdObiektu, ctw_Nazwa) SELECT * FROM cechy_temp");
                    db.RunSQLNonQuery("DROP TABLE cechy_temp");
                }

                // tw_Komplet has five columns, and both copies rely on the old table listing them
                // with skl_Id last.
                if (db.tableExists("tw_Komplet"))
                {
                    db.RunSQLNonQuery("CREATE TABLE komplet_temp(tw_IdObiektu int NOT NULL,skl_Symbol nvarchar(50) NOT NULL,skl_Nazwa nvarchar(50) NOT NULL,skl_Ilosc money NOT NULL,skl_Id int NOT NULL)");
                    Message("Konwersja z 1.00 do 1.01\n\n13/15");
                    db.RunSQLNonQuery("INSERT INTO komplet_temp(tw_IdObiektu,skl_Symbol,skl_Nazwa,skl_Ilosc,skl_Id) SELECT * FROM tw_Komplet");
                    db.RunSQLNonQuery("DROP TABLE tw_Komplet");
                    db.RunSQLNonQuery("CREATE TABLE tw_Komplet(tw_IdObiektu int NOT NULL,skl_Symbol nvarchar(50) NOT NULL,skl_Nazwa nvarchar(50) NOT NULL,skl_Ilosc money NOT NULL,skl_Id int NOT NULL)");
                    Message("Konwersja z 1.00 do 1.01\n\n14/15");
                    db.RunSQLNonQuery("INSERT INTO tw_Komplet(tw_IdObiektu,skl_Symbol,skl_Nazwa,skl_Ilosc,skl_Id) SELECT * FROM komplet_temp");
                    db.RunSQLNonQuery("DROP TABLE komplet_temp");
                }

                // tw__Towar is dropped only after its child tables are rebuilt and its rows are
                // held in tw_temp.
                db.RunSQLNonQuery("DROP TABLE tw__Towar");
                // Apart from tw_IdGrupa and tw_IdRabat turning NOT NULL DEFAULT -1, the definition
                // repeats tw_temp column for column. The SELECT * copy below relies on that.
                db.RunSQLNonQuery("CREATE TABLE tw__Towar(tw_Id int PRIMARY KEY,tw_Symbol nvarchar(20) NOT NULL,tw_Nazwa nvarchar(50) NOT NULL,rodzaj int NOT NULL,tw_Opis nvarchar(300) NULL,tw_JednMiary nvarchar(50) NULL,tw_przelicznik money NULL,tw_IdGrupa int NOT NULL DEFAULT -1,tw_IdRabat int NOT NULL DEFAULT -1,tw_IdVatSp int NULL,uwagi nvarchar(255) NULL,iloscDostepna money NOT NULL,iloscZarezerwowana money NOT NULL,timestamp bigint NOT NULL,timestampStan bigint NOT NULL,accessTimestamp bigint NULL DEFAULT NULL,keep bit NULL DEFAULT NULL, mobilny bit NULL DEFAULT 1,kodKreskowy nvarchar(20))");
                Message("Konwersja z 1.00 do 1.01\n\n15/15");
                db.RunSQLNonQuery("INSERT INTO tw__Towar(tw_Id,tw_Symbol,tw_Nazwa,rodzaj,tw_Opis,tw_JednMiary,tw_przelicznik,tw_IdGrupa,tw_IdRabat,tw_IdVatSp,uwagi,iloscDostepna,iloscZarezerwowana,timestamp,timestampStan,accessTimestamp,keep,mobilny,kodKreskowy) SELECT * FROM tw_temp");
                db.RunSQLNonQuery("DROP TABLE tw_temp");
            }
        }
        #endregion

        #region 101-102 KONWERSJA

        /// <summary>
        /// Adds the 1.02 columns and rebuilds dok_Parametry with Podtyp set to 0 for every existing
        /// row.
        /// </summary>
        private static void Konwert_101_102()
        {
            // These four ALTERs are not guarded. If one of the columns already exists, the
            // statement throws and Konwertuj restores the backup.
            Message("Konwersja z 1.01 do 1.2\n\n1/3");
            db.RunSQLNonQuery("ALTER TABLE kh__Kontrahent ADD zablokowany bit NULL default 0");
            db.RunSQLNonQuery("ALTER TABLE kh__Kontrahent ADD sumaZobowiazan money NULL default 0");
            db.RunSQLNonQuery("ALTER TABLE kh__Kontrahent ADD splatyNaleznosci money NULL default 0");
            db.RunSQLNonQuery("ALTER TABLE kh__Kontrahent ADD splatyZobowiazan money NULL default 0");

            Message("Konwersja z 1.01 do 1.2\n\n2/3");
            // tw__Towar.zablokowany is also added outside any try, so the same holds for it.
            db.RunSQLNonQuery("ALTER TABLE tw__Towar ADD zablokowany bit NULL default 0");
            
            // These columns may already exist in some databases, so a failure here is ignored. If
            // the first ALTER fails, the second one is skipped.
            try
            {
                db.RunSQLNonQuery("ALTER TABLE dok__Dokument ADD timestamp bigint NULL default 0");
                db.RunSQLNonQuery("ALTER TABLE dok__Dokument ADD podtypDokumentu int NULL default 0");
            }
            catch { }

            // Without dok_Parametry the rebuild is skipped, and only the progress text is shown.
            if (db.tableExists("dok_Parametry"))
            {
                // dok_Parametry_Tmp takes the new layout, in which Podtyp sits second and is NOT
                // NULL DEFAULT 0.
                db.createTable("dok_Parametry_Tmp",
                    "Typ INT NOT NULL", 
                    "Podtyp INT NOT NULL DEFAULT 0", 
                    "Kategoria INT NULL",
		            "Tytul nvarchar(254) NULL", 
                    "Podtytul nvarchar(254) NULL", 
                    "MscWyst nvarchar(254) NULL",
		            "CenyPoziom INT NULL", 
                    "CenyTyp INT NULL");
                // The source has no Podtyp column, so the literal 0 fills it for every copied row.
                db.RunSQLNonQuery("INSERT INTO dok_Parametry_Tmp(Typ, Podtyp, Kategoria, Tytul, Podtytul, MscWyst, CenyPoziom, CenyTyp) SELECT Typ, 0, Kategoria, Tytul, Podtytul, MscWyst, CenyPoziom, CenyTyp FROM dok_Parametry");
                
                Message("Konwersja z 1.01 do 1.2\n\n3/3");
                db.RunSQLNonQuery("DROP TABLE dok_Parametry");
                // The table is recreated with the same definition as dok_Parametry_Tmp.
                db.createTable("dok_Parametry",
                    "Typ INT NOT NULL", 
                    "Podtyp INT NOT NULL DEFAULT 0", 
                    "Kategoria INT NULL",
		            "Tytul nvarchar(254) NULL", 
                    "Podtytul nvarchar(254) NULL", 
                    "MscWyst nvarchar(254) NULL",
		            "CenyPoziom INT NULL", 
                    "CenyTyp INT NULL");
                // Here the columns are listed on both sides, so this copy does not depend on
                // column order as the SELECT * copies in the previous step do.
                db.RunSQLNonQuery("INSERT INTO dok_Parametry(Typ, Podtyp, Kategoria, Tytul, Podtytul, MscWyst, CenyPoziom, CenyTyp) SELECT Typ, Podtyp, Kategoria, Tytul, Podtytul, MscWyst, CenyPoziom, CenyTyp FROM dok_Parametry_Tmp");
                db.RunSQLNonQuery("DROP TABLE dok_Parametry_Tmp");
            }
            else
                Message("Konwersja z 1.01 do 1.02\n\n3/3");

            // Each column change sits in its own try block so that an absent or already-present
            // column does not stop the others.
            try
            {
                db.RunSQLNonQuery("ALTER TABLE dok_Email DROP COLUMN kh_Nazwa");
            }
            catch { }

            try
            {
                db.RunSQLNonQuery("ALTER TABLE dok_Email DROP COLUMN dok_Numer");
            }
            catch { }

            try
            {
                db.RunSQLNonQuery("ALTER TABLE dok_Email DROP COLUMN dok_Datawystawienia");
            }
            catch { }

            try
            {
                // kp is NOT NULL with default 0, so existing dok_Email rows get 0.
                db.RunSQLNonQuery("ALTER TABLE dok_Email ADD kp int not null default 0");
            }
            catch { }
        }
        #endregion

        #region 102-103 KONWERSJA
        /// <summary>
        /// Inserts a kh_Parametry row from the old settings, then adds each missing column. Each
        /// probe SELECT throws only when its column is absent.
        /// </summary>
        private static void Konwert_102_103()
        {
            // The insert below moves the former credit settings from the old_ Settings values into
            // a kh_Parametry row. khp_SymbolAuto and khp_MaxDniSp take fixed values instead of
            // settings.
            Message("Konwersja z 1.02 do 1.03");
            // This insert runs unconditionally, so every run of this step adds another
            // kh_Parametry row.
            db.RunSQLNonQuery("insert into kh_Parametry(khp_SymbolAuto, khp_AkcjaLiczba, khp_AkcjaJeden, khp_AkcjaWszystkie, khp_AkcjaSpoznienie, khp_ZezwalajOdroczone, khp_MaxDokKred, khp_MaxWartDokKred, khp_MaxWartKred, khp_MaxDniSp) values(@khp_SymbolAuto, @khp_AkcjaLiczba, @khp_AkcjaJeden, @khp_AkcjaWszystkie, @khp_AkcjaSpoznienie, @khp_ZezwalajOdroczone, @khp_MaxDokKred, @khp_MaxWartDokKred, @khp_MaxWartKred, @khp_MaxDniSp)", 
            new Parameter("@khp_SymbolAuto", 0), new Parameter("@khp_AkcjaLiczba", Settings.old_WarunkiKredytowe_przekroczenieLiczbyKredytowanychDok),
            new Parameter("@khp_AkcjaJeden", Settings.old_WarunkiKredytowe_przekroczenieMaxWartDlaJednegoDok), new Parameter("@khp_AkcjaWszystkie", Settings.old_WarunkiKredytowe_przekroczenieMaxWartCalegoKred), 
            new Parameter("@khp_AkcjaSpoznienie", Settings.old_WarunkiKredytowe_przekroczenieMaxSpoznienia), new Parameter("@khp_ZezwalajOdroczone", Settings.old_ParametryKontrahentow_pozwolenieNaKredytK), 
            new Parameter("@khp_MaxDokKred", Settings.old_ParametryKontrahentow_maxLiczbaDokKred), new Parameter("@khp_MaxWartDokKred", Settings.old_ParametryKontrahentow_maxWartoscDokKred), 
            new Parameter("@khp_MaxWartKred", Settings.old_ParametryKontrahentow_maxWartKred), new Parameter("@khp_MaxDniSp", 356));

            // The probe query fails when the column is missing, and the catch block then adds it.
            // This keeps the step repeatable on a partly converted database.
            try
            {
                // The probe's result rows are discarded; only whether it throws matters. The bare
                // catch reacts to any exception, so a probe failing for another reason also leads
                // to the ALTER.
                db.RunSqlQuery("select vatId from dok_Pozycje");
            }
            catch
            {
                // As a NOT NULL column with a default, vatId gets -1 in every existing row.
                db.RunSQLNonQuery("alter table dok_Pozycje add vatId int not null default -1");
            }

            try
            {
                db.RunSqlQuery("select pkwiu from dok_Pozycje");
            }
            catch
            {
                // pkwiu gets an empty string in existing rows.
                db.RunSQLNonQuery("alter table dok_Pozycje add pkwiu nvarchar(20) not null default ''");
            }
			
			try
            {
                db.RunSqlQuery("select towRodzaj from dok_Pozycje");
            }
            catch
            {
                // towRodzaj gets -1 in existing rows, like vatId.
                db.RunSQLNonQuery("alter table dok_Pozycje add towRodzaj int not null default -1");
            }

			try
            {
                // In tw__Towar the column is spelled PKWiU, unlike pkwiu in dok_Pozycje. Each name
                // is probed and added as written.
                db.RunSqlQuery("select PKWiU from tw__Towar");
            }
            catch
            {
                db.RunSQLNonQuery("alter table tw__Towar add PKWiU nvarchar(20) not null default ''");
            }

            try
            {
                db.RunSqlQuery("select miejscowoscKontrahenta from dok__Dokument");
            }
            catch
            {
                // nvarchar(40) matches adr_Miejscowosc in kh__Kontrahent.
                db.RunSQLNonQuery("alter table dok__Dokument add miejscowoscKontrahenta nvarchar(40) not null default ''");
            }

            try
            {
                db.RunSqlQuery("select kodMiejscowosciKontrahenta from dok__Dokument");
            }
            catch
            {
                // nvarchar(8) matches adr_Kod in kh__Kontrahent.
                db.RunSQLNonQuery("alter table dok__Dokument add kodMiejscowosciKontrahenta nvarchar(8) not null default ''");
            }

            try
            {
                db.RunSqlQuery("select moj from dok__Dokument");
            }
            catch
            {
                // moj defaults to 1, so every existing document gets 1.
                db.RunSQLNonQuery("alter table dok__Dokument add moj int not null default 1");
            }

            try
            {
                db.RunSqlQuery("select cena_Widoczna from sl_PoziomyCen");
            }
            catch
            {
                // Every existing price level gets cena_Widoczna = 1.
                db.RunSQLNonQuery("alter table sl_PoziomyCen add cena_Widoczna bit not null default 1");
            }

            // KONTROLA WARTOŚCI DOKUMENTU
            try
            {
                db.RunSqlQuery("select KontrolaWart from dok_Parametry");
            }
            catch
            {
                // The three document-value columns start at KontrolaWart 0, Prog -1 and
                // WartoscProgu 0 for existing rows.
                db.RunSQLNonQuery("alter table dok_Parametry ADD KontrolaWart INT NOT NULL DEFAULT 0");
            }

            try
            {
                db.RunSqlQuery("select Prog from dok_Parametry");
            }
            catch
            {
                db.RunSQLNonQuery("alter table dok_Parametry ADD Prog INT NOT NULL DEFAULT -1");
            }

            try
            {
                db.RunSqlQuery("select WartoscProgu from dok_Parametry");
            }
            catch
            {
                db.RunSQLNonQuery("alter table dok_Parametry ADD WartoscProgu money NOT NULL DEFAULT 0");	
            }
        }
        #endregion

        #region 103-104 KONWERSJA
        /// <summary>
        /// Adds the 1.04 columns, with the same probe-then-add pattern, and inserts the new
        /// permission records.
        /// </summary>
        private static void Konwert_103_104()
        {
            Message("Konwersja z 1.03 do 1.04");
            try
            {
                db.RunSqlQuery("select odbiorcaId from dok__Dokument");
            }
            catch
            {
                // odbiorcaId is nullable, with default -1 for rows inserted without it.
                db.RunSQLNonQuery("alter table dok__Dokument add odbiorcaId int default -1");
            }

            // TERMINY PŁATNOŚCI
            try
            {
                db.RunSqlQuery("select kh_ProcGotowka from kh__Kontrahent");
            }
            catch
            {
                // kh_ProcGotowka defaults to 100 and kh_Termin to 0. kh_Parametry gets the same
                // pair below as khp_ProcGotowka and khp_Termin.
                db.RunSQLNonQuery("alter table kh__Kontrahent add kh_ProcGotowka money default 100");
            }

            try
            {
                db.RunSqlQuery("select kh_Termin from kh__Kontrahent");
            }
            catch
            {
                db.RunSQLNonQuery("alter table kh__Kontrahent add kh_Termin int default 0");
            }

            try
            {
                db.RunSqlQuery("select khp_ProcGotowka from kh_Parametry");
            }
            catch
            {
                db.RunSQLNonQuery("alter table kh_Parametry add khp_ProcGotowka money default 100");
            }

            try
            {
                db.RunSqlQuery("select khp_Termin from kh_Parametry");
            }
            catch
            {
                db.RunSQLNonQuery("alter table kh_Parametry add khp_Termin int default 0");
            }

            try
            {
                db.RunSqlQuery("select numer from dok__Dokument");
            }
            catch
            {
                // All four statements depend on the single probe of "numer". If "numer" exists,
                // these other columns are assumed to exist as well.
                db.RunSQLNonQuery("alter table dok__Dokument add numer int not null default -1");
                db.RunSQLNonQuery("alter table dok__Dokument add rozszerzenie nvarchar(3) default ''");
                // Added as nullable and then filled from dok_DataWyst, so each existing document
                // starts with a sale date equal to its issue date. The UPDATE has to follow the
                // ALTER.
                db.RunSQLNonQuery("alter table dok__Dokument add dok_DataSprzedazy datetime NULL");
                db.RunSQLNonQuery("update dok__Dokument set dok_DataSprzedazy=dok_DataWyst");
            }

            try
            {
                db.RunSqlQuery("select vat_Symbol from sl_StawkaVAT");
            }
            catch
            {
                db.RunSQLNonQuery("alter table sl_StawkaVAT add vat_Symbol nvarchar(20) NOT NULL DEFAULT ''");
                // The timestamps in tableModtime are reset to 0 after the VAT column is added.
                db.RunSQLNonQuery("UPDATE tableModtime SET czas=0");
            }

            // The inserts share one try block. Once one fails, for example on a duplicate id, the
            // ones after it are skipped.
            try { //sl_Uprawnienia
                // Unlike the printer rows in the next step, these inserts do not check for an
                // existing id first.
                db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1106,'Faktury sprzedaży - Usuń')");
                db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1120,'Sprzedaż detaliczna - Usuń')");
                db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1144,'Zamówienia od klientów - Usuń')");
                db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1160,'Wydania magazynowe - Usuń')");
                db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1169,'Przyjęcia magazynowe - Usuń')");
                db.RunSQLNonQuery("insert into sl_Uprawnienia(upr_Id,upr_Nazwa) values (1204,'Dokumenty kasowe - Usuń KP')");
            }
            catch { }
        }
        #endregion

        #region 104-105 KONWERSJA
        /// <summary>
        /// Adds the 1.05 columns and tables, remaps the group filter settings, and adds the default
        /// printers.
        /// </summary>
        private static void Konwert_104_105()
        {
            Message("Konwersja z 1.04 do 1.05");
            try
            {
                // One probe covers two tables: poz_Id on dok_Pozycje and tymczasowyDla on
                // dok__Dokument are added together.
                db.RunSqlQuery("select poz_Id from dok_Pozycje");
            }
            catch
            {
                db.RunSQLNonQuery("alter table dok_Pozycje add poz_Id int NULL");
                db.RunSQLNonQuery("alter table dok__Dokument add tymczasowyDla  int null");
            }

            try
            {
                // The probe checks identyfikator, but the block adds five dok__KP columns,
                // starting with numerKP.
                db.RunSqlQuery("select identyfikator from dok__KP");
            }
            catch
            {
                db.RunSQLNonQuery("alter table dok__KP add numerKP nvarchar(255) NULL");
                db.RunSQLNonQuery("alter table dok__KP add identyfikator nvarchar(255) NULL");
                db.RunSQLNonQuery("alter table dok__KP add adresKontrahenta nvarchar(254) NULL");
                db.RunSQLNonQuery("alter table dok__KP add nip nvarchar(254) NULL");
                db.RunSQLNonQuery("alter table dok__KP add kodMiastoKontrahenta nvarchar(255) default ''");
            }

            try
            {
                db.RunSqlQuery("select uzytkownikIdent from pd__Dane");
            }
            catch
            {
                // uzytkownikIdent is nullable and has no default, so existing rows hold NULL.
                db.RunSQLNonQuery("alter table pd__Dane add uzytkownikIdent nvarchar(2)");
            }

            // The new table is seeded once with the ids of nonzero documents whose statusOffline
            // is 0.
            if (!db.tableExists("dok_IdyZBufora"))
            {
                db.createTable("dok_IdyZBufora", "buf_Id int");
                // The ids are taken once, when the table is created. Later runs skip this block
                // because the table then exists.
                DataTable dt = db.RunSqlQuery("select dok_Id from dok__Dokument where dok_Id<>0 and statusOffline=0");
                // One insert per document, with the id written into the SQL text as an integer.
                // 500 matching documents mean 500 statements.
                foreach (DataRow row in dt.Rows)
                    db.RunSQLNonQuery("insert into dok_IdyZBufora(buf_Id) values (" + (int)row[0] + ")");
            }

            try
            {
                // A failing lookup leaves Grid_PoziomCenyId as it was.
                Settings.Grid_PoziomCenyId = LocalDatabase.Slowniki.PoziomyCen_GetMinId();
            }
            catch { }

            // The settings values -1 and -2 trade places, so that each stored filter keeps its
            // meaning under the new numbering.
            if (Settings.KontrahentFind_grupa == -1)
                Settings.KontrahentFind_grupa = -2;
            else if (Settings.KontrahentFind_grupa == -2)
                Settings.KontrahentFind_grupa = -1;

            // Same swap for products: -1 becomes -2, -2 becomes -1, and any other value, such as
            // 5, stays 5.
            if (Settings.TowarFind_grupa == -1)
                Settings.TowarFind_grupa = -2;
            else if (Settings.TowarFind_grupa == -2)
                Settings.TowarFind_grupa = -1;

            // The last-sync times are reset to DateTime.MinValue.
            Settings.Synchronizacja_khLastSync = DateTime.MinValue;
            Settings.Synchronizacja_docLastSync = DateTime.MinValue;
            Settings.Synchronizacja_twLastSync = DateTime.MinValue;
            Settings.Synchronizacja_vipLastSync = DateTime.MinValue;
            
            try
            {
                db.RunSqlQuery("select tw_ZdjecieId from tw__Towar");
            }
            catch
            {
                db.RunSQLNonQuery("alter table tw__Towar add tw_ZdjecieId int not null default -1");
                db.RunSQLNonQuery("alter table tw__Towar add twr_Zdjecie image NULL");
                // The "\t" in this string is a tab, which SQL reads as ordinary whitespace.
                db.RunSQLNonQuery("alter table tw__Towar add twr_ZdjecieMiniatura image\tNULL");

                // tw_IdOpakowanie is added in the same block, so it too depends on the probe of
                // tw_ZdjecieId.
                db.RunSQLNonQuery("alter table tw__Towar add tw_IdOpakowanie int NULL");
            }

            // parametry do realizacji limitu ponad który nie można przekraczać
            try
            {
                db.RunSqlQuery("select khp_AkcjaWartoscSpoznienie from kh_Parametry");
            }
            catch
            {
                // kh_Parametry gets khp_AkcjaWartoscSpoznienie and khp_MaxWartoscSpoznienie, and
                // kh__Kontrahent gets kh_MaxWartSp. All three default to 0.
                db.RunSQLNonQuery("alter table kh_Parametry add khp_AkcjaWartoscSpoznienie int not null default 0");
            }

            try
            {
                db.RunSqlQuery("select khp_MaxWartoscSpoznienie from kh_Parametry");
            }
            catch
            {
                db.RunSQLNonQuery("alter table kh_Parametry add khp_MaxWartoscSpoznienie money not null default 0");
            }

            try
            {
                db.RunSqlQuery("select kh_MaxWartSp from kh__Kontrahent");
            }
            catch
            {
                db.RunSQLNonQuery("alter table kh__Kontrahent add kh_MaxWartSp money not null default 0");
            }

            // SPRAWDZAM CZY W BAZIE DANYCH JEST DRUKARKA 12 (M1POS), 13 (SP-T8) i 14 (Canon IP100) i 15 (Zebra) i 16(MP300) i 17(ONeil 4 inch) i 18 (ONeil 3 inch)
            if ((int)db.RunSqlQueryScalar("select count(*) from sl_Drukarki where druk_Id=12") == 0)
                db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (12,'Partner M1POS')");

            // Each printer id from 12 to 18 is checked on its own, so a missing one is added
            // without duplicating those already present. The cast to int relies on count(*) coming
            // back as an int.
            if ((int)db.RunSqlQueryScalar("select count(*) from sl_Drukarki where druk_Id=13") == 0)
                db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (13,'SP-T8')");

            if ((int)db.RunSqlQueryScalar("select count(*) from sl_Drukarki where druk_Id=14") == 0)
                db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (14,'Canon IP100')");

            if ((int)db.RunSqlQueryScalar("select count(*) from sl_Drukarki where druk_Id=15") == 0)
                db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (15,'Zebra')");

            if ((int)db.RunSqlQueryScalar("select count(*) from sl_Drukarki where druk_Id=16") == 0)
                db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (16,'MP-300')");

            // A doubled single quote inside a SQL literal is stored as one quote character.
            if ((int)db.RunSqlQueryScalar("select count(*) from sl_Drukarki where druk_Id=17") == 0)
                db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (17,'O''Neil 4 inch')");

            if ((int)db.RunSqlQueryScalar("select count(*) from sl_Drukarki where druk_Id=18") == 0)
                db.RunSQLNonQuery("insert into sl_Drukarki(druk_Id,druk_Nazwa) values (18,'O''Neil 3 inch')");


            // The index may already exist, so a failure here is ignored.
            try { db.RunSQLNonQuery("CREATE INDEX indeks ON tw_Ceny (tw_IdObiektu)"); }
            catch { }

        }
        #endregion

        #region 105-106 KONWERSJA
        /// <summary>
        /// Adds the 1.06 columns and control-code records, then recalculates document totals.
        /// </summary>
        private static void Konwert_105_106()
        {
            Message("Konwersja z 1.05 do 1.06");

            // All the ALTERs in this block depend on the single probe of
            // dok_Numeracja.DefiniowalnyId.
            try
            {
                db.RunSqlQuery("select DefiniowalnyId from dok_Numeracja");
            }
            catch
            {
                // dokumenty handlowe
                db.RunSQLNonQuery("alter table dok_Numeracja add DefiniowalnyId INT NOT NULL DEFAULT (0)");
                // Every existing document gets definiowalnyId 0, the same default used for
                // DefiniowalnyId on dok_Numeracja and dok_Parametry.
                db.RunSQLNonQuery("alter table dok__Dokument add definiowalnyId int not null default (0)");
                db.RunSQLNonQuery("alter table dok__Dokument add skrot nvarchar(5) null");
                db.RunSQLNonQuery("alter table dok_Parametry add DefiniowalnyId INT NOT NULL DEFAULT (0)");

                // flagi
                db.RunSQLNonQuery("alter table tw__Towar add tw_FlagaId int NULL");
                db.RunSQLNonQuery("alter table tw__Towar add tw_FlagaKomentarz nvarchar(1000)");

                // Documents get the same pair of flag columns as products above: a nullable
                // FlagaId and an nvarchar(1000) comment.
                db.RunSQLNonQuery("alter table dok__Dokument add FlagaId int NULL");
                db.RunSQLNonQuery("alter table dok__Dokument add FlagaKomentarz nvarchar(1000)");

                // dokument realizowany
                db.RunSQLNonQuery("alter table dok__Dokument add realizuje int default -1");

            }
            // Mefa 2010K, VLine-112 i DPU-S445
            try
            {
                // First of three new wy_KodySterujace rows, with wk_Id 36. Values pair with the
                // column list by position, so a column and its value must move together. The code
                // values are stored as text exactly as written here.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], " +
                                  "[wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], " +
                                  "[wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], " +
                                  "[wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], " +
                                  "[wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], " +
                                  "[wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], " +
                                  "[wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], " +
                                  "[wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], " +
                                  "[wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) " +
                                  "VALUES (36, 1, N'MEFA-2010K', N'27,64,', NULL, " +
                                  "NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', " +
                                  "NULL, NULL, NULL, NULL, N'12,', " +
                                  "N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, " +
                                  "N'27,67,36,', NULL, NULL, NULL, " +
                                  "N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', " +
                                  "N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', " +
                                  "N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', " +
                                  "N'27,80,27,15,', N'27,80,', N'27,77,27,15,', N'27,80,', N'')");

                // Row 37 has its own values. It holds NULL in several columns that row 36 fills,
                // and the other way round.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], " +
                                  "[wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], " +
                                  "[wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], " +
                                  "[wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], " +
                                  "[wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], " +
                                  "[wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], " +
                                  "[wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], " +
                                  "[wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], " +
                                  "[wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) " +
                                  "VALUES (37, 1, N'VLINE-112', N'24,', NULL, " +
                                  "NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, " +
                                  "N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', " +
                                  "NULL, NULL, N'27,78,36,', NULL, NULL, NULL, " +
                                  "N'27,67,36,', NULL, NULL, NULL, " +
                                  "N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', " +
                                  "N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', " +
                                  "N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");

                // Row 38 repeats row 36's values and differs only in wk_Id and wk_Nazwa.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], " +
                                  "[wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], " +
                                  "[wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], " +
                                  "[wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], " +
                                  "[wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], " +
                                  "[wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], " +
                                  "[wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], " +
                                  "[wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], " +
                                  "[wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) " +
                                  "VALUES (38, 1, N'DPU-S445', N'27,64,', NULL, " +
                                  "NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', " +
                                  "NULL, NULL, NULL, NULL, N'12,', " +
                                  "N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, " +
                                  "N'27,67,36,', NULL, NULL, NULL, " +
                                  "N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', " +
                                  "N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', " +
                                  "N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', " +
                                  "N'27,80,27,15,', N'27,80,', N'27,77,27,15,', N'27,80,', N'')");
            }
            catch { }


            // If any column already exists, the ALTERs after it are skipped, including the
            // wartoscNetto and wartoscBrutto columns that the recalculation below fills in.
            try
            {
                // PESEL ORAZ FIKSOWANIE WARTOSCI NA NABYCIE I SPRZEDAZ
                db.RunSQLNonQuery("alter table dok__Dokument add pesel nvarchar(11) NULL");
                // The PESEL column goes into four tables. On kh__Kontrahent it is spelled
                // kh_pesel, on kh__Kontrahent_PrzedMod kh_PESEL.
                db.RunSQLNonQuery("alter table dok__KP add pesel nvarchar(11) NULL");
                db.RunSQLNonQuery("alter table kh__Kontrahent add kh_pesel nvarchar(11) NULL");
                db.RunSQLNonQuery("alter table kh__Kontrahent_PrzedMod add kh_PESEL nvarchar(11) NULL");
                
                // Existing documents get 0 in both totals through the default, and the loop below
                // then overwrites them.
                db.RunSQLNonQuery("alter table dok__Dokument add wartoscNetto money not null default (0)");
                db.RunSQLNonQuery("alter table dok__Dokument add wartoscBrutto money not null default (0)");
            }
            catch { }

            try
            {
                // Every nonzero document except status 3 is loaded, recalculated and saved again
                // with its status unchanged. A failure on one document is ignored and the loop
                // moves on.
                DataTable dt = db.RunSqlQuery("SELECT dok_Id, statusOffline from dok__Dokument where dok_Id<>0 AND statusOffline<>3");

                int id, status;

                Obiekty.Dokument dok;

                // Each row is handled in its own inner try, so one bad document does not stop the
                // rest. Nothing records which documents failed.
                foreach (DataRow row in dt.Rows)
                {
                    // Values are read by position: 0 is dok_Id and 1 is statusOffline. A NULL in
                    // either makes the unboxing throw outside the inner try, so the outer catch
                    // ends the whole loop at that row.
                    id = (int)row[0];
                    status = (int)row[1];
                    try
                    {
                        // The document is loaded through LocalDatabase.Dokumenty rather than the
                        // db field, recalculated by Calculator.CalculateOgolem, then written back
                        // under the same id.
                        dok = LocalDatabase.Dokumenty.ViewDokumentDetails(id);
                        Calculator.CalculateOgolem(dok);
                        // The stored int is cast to StatusDokumentuOffline, so the document is
                        // written back with the status value it was read with.
                        LocalDatabase.Dokumenty.AddOrUpdate(id, dok, (StatusDokumentuOffline)status);
                    }
                    catch { }
                }
            }
            catch { }
        }
        #endregion

        #region Utils

        /// <summary>
        /// Shows progress text in a non-modal box over the parent form.
        /// </summary>
        private static void Message(string message)
        {
            // Reads the parent field, so it depends on Konwertuj having set parent. Each call
            // passes false, like the call that opened the progress box.
            TransparentMessageBox.ShowMessageBox(parent, message, false);
        }

        /// <summary>
        /// Compares the three version parts pairwise for exact equality.
        /// </summary>
        private static bool rowne(int a1, int a2, int a3, int b1, int b2, int b3)
        {
            // Example: "1.5" and "1.5.0" both parse to 1, 5, 0 and compare equal here.
            return a1 == b1 && a2 == b2 && a3 == b3;
        }

        /// <summary>
        /// True when version a sorts strictly before version b. Parts are compared from most to
        /// least significant, so 1.10.0 sorts after 1.9.0.
        /// </summary>
        private static bool mniejsze(int a1, int a2, int a3, int b1, int b2, int b3)
        {
            // Example: a = 1.4.2, b = 1.4.3. Majors and minors tie, so the checks fall through to
            // 2 < 3 and return true. When a equals b, every check fails and the result is false.
            if (a1 < b1) return true;
            if (a1 > b1) return false;
            if (a2 < b2) return true;
            if (a2 > b2) return false;
            if (a3 < b3) return true;
            return false;
        }

        /// <summary>
        /// Reads the z_ and do_ fields, so it gives a meaningful answer only after Konwertuj has
        /// parsed both versions. The case of an application older than the database is already
        /// rejected by then, so the application version is never below the database version here.
        /// </summary>
        private static bool DoWersji(int w1, int w2, int w3)
        {
            // A step runs only when the database version is below its target and the application
            // version is at or above it. Example: database 1.2.0 and app 1.4.0 run the steps
            // targeting 1.3.0 and 1.4.0 only.
            return mniejsze(z_1, z_2, z_3, w1, w2, w3) && !mniejsze(do_1, do_2, do_3, w1, w2, w3);
        }
        #endregion
    }
}
