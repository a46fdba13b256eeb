/*
 * Stores sales documents, their lines, custom-field values and KP records in a local database, and
 * tracks which ones still have to be sent or confirmed. New documents (Dok_Id 0 or -1) and new KP
 * (Id -1) get negative ids. Buffered documents are listed in dok_IdyZBufora. Id 0 holds one draft
 * whose lines use dok_Nr 0, and ZapiszDok clears it on every save. Updates delete and then insert:
 * UpdateDokument removes the old rows, undoing their stock effect for positive ids, and ZapiszDok
 * writes them again. Header rows from ZapiszNaglowki carry statusOffline 3 and are hidden from
 * detail reads, while PotwierdzDok and PotwierdzKP move rows to statusOffline 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Obiekty;

namespace SubiektGTMobile.localDB
{
    /// <summary>
    /// Wraps one DataBase. The constructor creates any missing tables before any other member can
    /// query them.
    /// </summary>
    public class DokumentyLocal
    {
        /// <summary>
        /// Values stored in the TypObiektu column of dok_PolaWlasneDefinicje. ZwrocPolaWlasne maps
        /// a DokumentEnum onto them, and any type without a mapping, KP and KH included, uses BRAK
        /// (0).
        /// </summary>
        public enum TypObiektuEnum
        {
            BRAK = 0,
            FS = -2,
            RS = -28,
            PA = -9,
            PAi = -16,
            ZK = -8,
            PZ = -3,
            WZ = -4,
            KP = -48,
            KH = -12,
        }

        /// <summary>
        /// Goods store used by updateStanyMagazynowe. It is read from LocalDatabase.Towary once,
        /// when this object is built.
        /// </summary>
        private TowaryLocal tapi;
        /// <summary>
        /// Connection used by every query here. UsunDokument and ZapiszDok start, commit and roll
        /// back transactions on it.
        /// </summary>
        private DataBase db;

        /// <summary>
        /// Tables are checked in a fixed order: custom-field values, buffer ids, documents with
        /// lines, then KP. Each one is created only if it is missing.
        /// </summary>
        public DokumentyLocal(DataBase db)
        {
            this.db = db;
            this.tapi = LocalDatabase.Towary;
            createDokumentTable();
            createKPTable();
        }

        /// <summary>
        /// Chooses between replacing and saving for the first time. dokId -1 skips the lookup and
        /// always inserts. An existing row goes to UpdateDokument, which deletes it and saves it
        /// again. A new document changes stock unless the status is NIE_ZAMKNIĘTY. If the existing
        /// row is a header with statusOffline 3 and a positive id, ViewDokumentDetails throws
        /// inside UsunDokument and the exception reaches the caller.
        /// </summary>
        public void AddOrUpdate(int dokId, Dokument dok, StatusDokumentuOffline status)
        {
            bool jestWbazie = false;
            if (dokId != -1)
                jestWbazie = (int)db.RunSqlQueryScalar("select count(*) from dok__Dokument where dok_Id=" + dokId) != 0;
            if (jestWbazie)
            {                
                UpdateDokument(dokId,dok,status);
            }
            else
            {
                ZapiszDok(dok, status, (status != StatusDokumentuOffline.NIE_ZAMKNIĘTY));
            }
        }

        /// <summary>
        /// An existing KP is found by GUID, as UpdateKP replaces it: a buffered KP sent to the
        /// server comes back with the server's Id.
        /// </summary>
        public void AddOrUpdateKP(KP kp, StatusDokumentuOffline status, Hashtable rozliczenia)
        {
            if ((int)db.RunSqlQueryScalar("select count(*) from dok__KP where guid=@guid", new Parameter("@guid", kp.GUID)) != 0)
            {
                UpdateKP(kp, status, rozliczenia);
            }
            else
            {
                ZapiszKP(kp, status, rozliczenia);
            }           
        }

        /// <summary>
        /// Buffers with status NIE_ZAMKNIĘTY, so a first save leaves stock alone. When the document
        /// replaces a stored one with a positive id, UsunDokument still reverses the old lines.
        /// </summary>
        public void ZapiszDoBufora(Obiekty.Dokument dok)
        {
            AddOrUpdate(dok.Dok_Id, dok, StatusDokumentuOffline.NIE_ZAMKNIĘTY);
        }

        /// <summary>
        /// A new, empty Hashtable is returned on every call. rozliczenia is passed as null, so no
        /// remaining amounts on documents change.
        /// </summary>
        public Hashtable ZapiszDoBufora(KP kp)
        {
            AddOrUpdateKP(kp, StatusDokumentuOffline.NIE_ZAMKNIĘTY, null);
            return new Hashtable();     //zwracamy nieistotny pusty Hash
        }

        /// <summary>
        /// Deletes the document, its lines, its buffer entry and its custom-field values in one
        /// transaction. Only positive ids have their stock reversed first: the document is re-read
        /// and each line goes through updateStanyMagazynowe with dokumentDodany false. Negative ids
        /// skip that step. If the re-read fails on a missing row or one with statusOffline 3, the
        /// transaction is rolled back and the exception is rethrown.
        /// </summary>
        public void UsunDokument(int id)
        {
            try
            {
                db.BeginTransaction();
                if (id > 0)
                {
                    Dokument dok = ViewDokumentDetails(id);
                    foreach (Pozycja p in dok.Pozycje)
                    {
                        updateStanyMagazynowe(dok, p, false);
                    }
                }
                // All four deletes share the transaction, so a failure in any of them restores
                // every table through the rollback below.
                db.RunSQLNonQuery("delete from dok_Pozycje where dok_Nr=@id", new Parameter("@id", id));
                db.RunSQLNonQuery("delete from dok__Dokument where dok_Id=@id", new Parameter("@id", id));
                db.RunSQLNonQuery("delete from dok_IdyZBufora WHERE buf_Id=@id", new Parameter("@id", id));
                db.RunSQLNonQuery("delete from dok_PolaWlasneWartosci where IdDokumentu=@id", new Parameter("@id", id));
                db.CommitTransaction();
            }
            catch
            {
                db.RollBack();
                throw;
            }
        }

        /// <summary>
        /// Removes the KP with this GUID, without a transaction and without touching the remaining
        /// amounts on documents.
        /// </summary>
        public void UsunKP(string GUID)
        {
            db.RunSQLNonQuery("delete from dok__KP where guid=@guid", new Parameter("@guid", GUID));
        }

        /// <summary>
        /// Removes by dok_Nr, the same column that ViewKPDetails looks up.
        /// </summary>
        public void UsunKP(int id)
        {
            db.RunSQLNonQuery("delete from dok__KP where dok_Nr=@id", new Parameter("@id", id));
        }

        /// <summary>
        /// Moves every reference from oldId to newId: contractor and receiver on documents, and
        /// contractor on KP. The three updates run one after another without a transaction.
        /// </summary>
        public void ChangeKhId(int oldId, int newId)
        {
            db.RunSQLNonQuery("update dok__Dokument set kontrahentId=@newId where kontrahentId=@oldId", new Parameter("@newId", newId), new Parameter("@oldId", oldId));
            db.RunSQLNonQuery("update dok__Dokument set odbiorcaId=@newId where odbiorcaId=@oldId", new Parameter("@newId", newId), new Parameter("@oldId", oldId));
            db.RunSQLNonQuery("update dok__KP set kontrahentId=@newId where kontrahentId=@oldId", new Parameter("@newId", newId), new Parameter("@oldId", oldId)); 
        }
        /// <summary>
        /// Sets statusOffline 2 on the document with this guid. The row then drops out of
        /// PobierzGUIDDokumentowDoPotwierdzenia and AllSynchronized, but stays in FindDokuments and
        /// GetKwotyPozostale.
        /// </summary>
        public void PotwierdzDok(string guid)
        {
            db.RunSQLNonQuery("update dok__Dokument set statusOffline=@status where guid=@guid", new Parameter("@status", 2), new Parameter("@guid", guid));
        }
        /// <summary>
        /// Sets statusOffline 2 on the KP with this guid, which removes it from
        /// PobierzGuidKPDoPotwierdzenia and BuforEmpty. AllSynchronized still counts it, because
        /// that query counts every KP row.
        /// </summary>
        public void PotwierdzKP(string guid)
        {
            db.RunSQLNonQuery("update dok__KP set statusOffline=@status where guid=@guid", new Parameter("@status", 2),new Parameter("@guid",guid));
        }

        /// <summary>
        /// Maps null and DBNull to null. Any other value is cast to String, so a non-string column
        /// value throws InvalidCastException.
        /// </summary>
        String Str(object o)
        {
            if (o == null || o == DBNull.Value)
                return null;
            else return (String)o;
        }

        /// <summary>
        /// True only when the row exists and its statusOffline is not 3, the value ZapiszNaglowki
        /// gives header rows.
        /// </summary>
        public bool JestWBazie(int dokId)
        {
            int ile = (int)db.RunSqlQueryScalar("select count(*) from dok__Dokument where dok_Id=@dokId and statusOffline<>@status", new Parameter("@status", 3), new Parameter("@dokId", dokId));
            return ile > 0;
        }

        /// <summary>
        /// Counts the row whatever its statusOffline, so header rows count too.
        /// </summary>
        public bool JestLokalnie(int dokId)
        {
            int ile = (int)db.RunSqlQueryScalar("select count(*) from dok__Dokument where dok_Id=@dokId", new Parameter("@dokId", dokId));
            return ile > 0;
        }

        /// <summary>
        /// The draft exists when exactly one row has dok_Id 0. dok_Id is the primary key, so there
        /// can be at most one such row.
        /// </summary>
        public bool JestTymczasowy()
        {
            return (int)db.RunSqlQueryScalar("select count(*) from dok__Dokument where dok_Id=0") == 1;            
        }

        /// <summary>
        /// Loads the draft (id 0). When the draft was made for an existing document, its
        /// tymczasowyDla value replaces Dok_Id, so a later AddOrUpdate with that Dok_Id replaces
        /// that document. Throws as ViewDokumentDetails does when no draft exists.
        /// </summary>
        public Dokument ViewDokumentTymczasowy()
        {
            Dokument dok = ViewDokumentDetails(0);
            if (dok.JestTymczasowyDla() != null)
                dok.Dok_Id = dok.JestTymczasowyDla().Value;
            return dok;
        }

        /// <summary>
        /// Builds a Dokument in stages: the header row joined to its flag, then its lines joined to
        /// VAT rates, then its custom fields, and finally UstawStatusRealizacji. It throws when the
        /// row is missing or has statusOffline 3, since such header rows from ZapiszNaglowki have
        /// no lines. Columns read with a direct cast must be non-null. Nullable text goes through
        /// Str.
        /// </summary>
        public Dokument ViewDokumentDetails(int dokId)
        {
            DataTable dt = db.RunSqlQuery("select * from dok__Dokument left join fl_FlagiWlasne ON FlagaId=flg_Id where dok_Id=@dokId", new Parameter("@dokId", dokId));
            if (dt.Rows.Count == 0 || dt.Rows[0]["statusOffline"].Equals(3))
                throw new Exception("Brak danych dokumentu w trybie off-line");
            Dokument dok = new Dokument();
            DataRow row = dt.Rows[0];
            dok.Dok_Id = (int)row["dok_Id"];
            dok.DataWystawienia = (DateTime)row["dok_DataWyst"];
            // A missing sale date falls back to the issue date.
            if (row["dok_DataSprzedazy"] == DBNull.Value)
                dok.DataSprzedazy = dok.DataWystawienia;
            else dok.DataSprzedazy = (DateTime)row["dok_DataSprzedazy"];
            dok.FSRSZKWZOdebralPZWystawil = Str(row["fSRSZKWZOdebralPZWystawil"]);
            dok.KategoriaId = (int)row["kategoriaId"];
            dok.KontrahentId = (int)row["kontrahentId"];
            dok.LiczonyOdCenNetto = (bool)row["liczonyOdCenNetto"];
            dok.MiejsceWystawienia = Str(row["dok_MscWyst"]);
            dok.NumerOryginalu = Str(row["numerOryginalu"]);
            dok.PlatnoscGotowkaKwota = (decimal)row["platnoscGotowkaKwota"];
            dok.PlatnoscKredytKwota = (decimal)row["platnoscKredytKwota"];
            dok.PlatnoscKredytTerminRealizacji = (DateTime)row["platnoscKredytTerminRealizacji"];
            dok.Podtytul = Str(row["podtytul"]);
            dok.PoziomCenyId = (int)row["poziomCenyId"];
            dok.StatusDokumentu = (int)row["statusDokumentu"];
            dok.Symbol = Str(row["symbol"]);
            dok.TypDokumentu = (int)row["typDokumentu"];
            dok.PodtypDokumentu = (int)row["podtypDokumentu"];
            dok.Tytul = Str(row["tytul"]);
            dok.Uwagi = Str(row["uwagi"]);
            dok.NazwaPelnaKontrahenta = Str(row["nazwaPelnaKontrahenta"]);
            dok.AdresKontrahenta = Str(row["adresKontrahenta"]);
            dok.MiastoKontrahenta = Str(row["miejscowoscKontrahenta"]);
            dok.KodMiejscowosciKontrahenta = Str(row["kodMiejscowosciKontrahenta"]);
            dok.NIP = Str(row["nip"]);
            dok.PESEL = Str(row["pesel"]);
            dok.Email = Str(row["email"]);
            dok.GUID = Str(row["guid"]);
            dok.magazynId = (int)row["idMag"];
            // A null remaining amount is read as 0.
            if (row["pozostaloDoZaplatyKwota"] != DBNull.Value)
                dok.PozostaloDoZaplaty = (decimal)row["pozostaloDoZaplatyKwota"];
            else dok.PozostaloDoZaplaty = 0;
            dok.OdbiorcaId = (int)row["odbiorcaId"];
            dok.Numer = (int)row["numer"];
            dok.Rozszerzenie = row["rozszerzenie"].ToString();
            // In this class only ZapiszDokumentTymczasowy fills tymczasowyDla. Every other save
            // leaves it null.
            if (row["tymczasowyDla"] != DBNull.Value)
                dok.UstawJakoTymczasowydla((int)row["tymczasowyDla"]);
            dok.DefiniowalnyId = (int)row["definiowalnyId"];
            dok.Skrot = Str(row["skrot"]);
            // A cast failure here is swallowed. If wartoscBrutto fails, wartoscNetto is not read
            // either, and both keep the values a new Dokument starts with.
            try
            {
                dok.WartoscBrutto = (decimal)row["wartoscBrutto"];
                dok.WartoscNetto = (decimal)row["wartoscNetto"];
            }
            catch { }
            // No flag is built when the join found nothing or flg_Id is -1.
            if (row["flg_Id"] != DBNull.Value && (int)row["flg_Id"] != -1)
            {
                dok.FlagaWlasna = new FlagaWlasna();
                dok.FlagaWlasna.Id = (int)row["flg_Id"];
                dok.FlagaWlasna.Ikona = (int)row["flg_Numer"];
                dok.FlagaWlasna.Komentarz = Str(row["FlagaKomentarz"]);
                dok.FlagaWlasna.Tekst = Str(row["flg_Text"]);
            }
            dok.Realizowany = (int)row["realizuje"];
            dok.Pozycje = new ArrayList();
            // Lines are matched by dok_Nr. The VAT join only adds vat_Nazwa, which stays null when
            // vatId has no matching rate row.
            dt = db.RunSqlQuery("select * from dok_Pozycje left join sl_StawkaVAT on vatId=vat_Id where dok_Nr=@id", new Parameter("@id", dok.Dok_Id));
            foreach (DataRow r in dt.Rows)
            {
                Pozycja p = new Pozycja();
                p.Ilosc = (decimal)r["ilosc"];
                p.Rabat = (decimal)r["rabat"];
                p.Jm = Str(r["jm"]);
                p.CenaNettoPrzedRabatem = (decimal)r["cenaNettoPrzedRabatem"];
                p.CenaBruttoPrzedRabatem = (decimal)r["cenaBruttoPrzedRabatem"];
                p.TowarId = (int)r["tw_Id"];
                p.TwNazwa = Str(r["twNazwa"]);
                p.TwOpis = Str(r["twOpis"]);
                p.VatProcent = (decimal)r["vatProcent"];
                p.TwSymbol = Str(r["twSymbol"]);
                p.VatId = (int)r["vatId"];
                p.TwPkwiu = Str(r["pkwiu"]);
                p.TwRodzaj = (int)r["towRodzaj"];
                p.VATNazwa = Str(r["vat_Nazwa"]);
                // A stored poz_Id becomes the line's temporary id, and ZapiszDok reuses it instead
                // of taking max+1.
                if (r["poz_Id"] != DBNull.Value)
                    p.UstawTymczasoweId((int?)r["poz_Id"]);

                dok.Pozycje.Add(p);
            }
            // Custom fields are read with the real id, so stored values are returned and the Def*
            // defaults are never applied here.
            dok.PolaWlasne = ZwrocPolaWlasne(dok.Dok_Id, dok.GetDokEnum());
            UstawStatusRealizacji(dok);
            return dok;
        }

        /// <summary>
        /// Sets a ZK to status 8 in memory when any local document points at it through realizuje.
        /// The stored row is not updated. Other types, and a ZK already at 8, are left unchanged.
        /// Example: for ZK 5, one document with realizuje 5 makes the returned StatusDokumentu 8.
        /// </summary>
        public void UstawStatusRealizacji(Dokument dok)
        {
            if (Dokument.GetDokEnum(dok.TypDokumentu, dok.PodtypDokumentu) == DokumentEnum.ZK && dok.StatusDokumentu != 8)
            {
                int wysylajacych = (int)db.RunSqlQueryScalar("SELECT COUNT(*) FROM dok__Dokument WHERE realizuje=" + dok.Dok_Id);
                if (wysylajacych > 0) dok.StatusDokumentu = 8;
            }
        }

        /// <summary>
        /// Returns one PoleWlasne for every definition of the mapped object type, left-joined to
        /// the values stored for id, so unset fields are returned as well. A null id is sent as
        /// int.MinValue. The Def* defaults are applied only when id is null. With a real id, a
        /// field with no stored value comes back with Ustawione false.
        /// </summary>
        public ArrayList ZwrocPolaWlasne(int? id, DokumentEnum dokEnum)
        {
            // Types outside the switch keep BRAK, so they read the definitions stored with
            // TypObiektu 0.
            TypObiektuEnum typEnum = TypObiektuEnum.BRAK;
            switch (dokEnum)
            {
                case DokumentEnum.FS: typEnum = TypObiektuEnum.FS; break;
                case DokumentEnum.RS: typEnum = TypObiektuEnum.RS; break;
                case DokumentEnum.PA: typEnum = TypObiektuEnum.PA; break;
                case DokumentEnum.PAi: typEnum = TypObiektuEnum.PAi; break;
                case DokumentEnum.ZK: typEnum = TypObiektuEnum.ZK; break;
                case DokumentEnum.PZ: typEnum = TypObiektuEnum.PZ; break;
                case DokumentEnum.WZ: typEnum = TypObiektuEnum.WZ; break;
            }

            ArrayList ret = new ArrayList();
            DataTable dt = db.RunSqlQuery("select * from (SELECT * FROM dok_PolaWlasneDefinicje WHERE TypObiektu=@typ) D left join (SELECT * FROM dok_PolaWlasneWartosci where IdDokumentu=@id) W on D.Id=W.IdPola", new Parameter("@id", (id.HasValue ? id.Value : int.MinValue)), new Parameter("@typ", typEnum));
            foreach (DataRow r in dt.Rows)
            {
                PoleWlasne pw = new PoleWlasne();
                pw.Id = (int)r["Id"];
                pw.Nazwa = r["Nazwa"].ToString();
                // Pole is always reset to empty. The typed Wartosc* members carry the value.
                pw.Pole = String.Empty;
                pw.TypInt = (int)r["Typ"];
                pw.Wymagane = (bool)r["Wymagane"];
                switch (pw.TypEnum())
                {
                    case PoleWlasne.TypPolaWlasnego.Data:
                        if (r["Data"] != DBNull.Value)
                        {
                            pw.WartoscCzas = (DateTime)r["Data"];
                            pw.Ustawione = true;
                        }
                        else if (!id.HasValue && r["DefData"] != DBNull.Value)
                        {
                            // DefData picks a date relative to today. 0 gives today, 1 to 28 gives
                            // that day of the current month, and any other value gives the last
                            // day of the current month. Example: 15 gives the 15th of this month;
                            // 31 or -1 in a 30-day month gives the 30th.
                            int i = (int)r["DefData"];
                            if (i == 0)
                                pw.WartoscCzas = DateTime.Today;
                            else if (i > 0 && i <= 28)
                                pw.WartoscCzas = new DateTime(DateTime.Today.Year, DateTime.Today.Month, i);
                            else
                            {
                                // The last day is found by moving to the first of next month and
                                // stepping back one day, which works for months of 28 to 31 days.
                                DateTime data = DateTime.Today.AddMonths(1);
                                data = new DateTime(data.Year, data.Month, 1);
                                pw.WartoscCzas = data.AddDays(-1);
                            }
                            pw.Ustawione = true;
                        }
                        break;
                    // Kwota, Liczba and Teskt follow the same order as Data: the stored value
                    // first, then the Def* column, but only for a null id.
                    case PoleWlasne.TypPolaWlasnego.Kwota:
                        if (r["Kwota"] != DBNull.Value)
                        {
                            pw.WartoscKwota = (decimal)r["Kwota"];
                            pw.Ustawione = true;
                        }
                        else if (!id.HasValue && r["DefKwota"] != DBNull.Value)
                        {
                            pw.WartoscKwota = (decimal)r["DefKwota"];
                            pw.Ustawione = true;
                        }
                        break;
                    case PoleWlasne.TypPolaWlasnego.Liczba:
                        if (r["Liczba"] != DBNull.Value)
                        {
                            pw.WartoscLiczba = (int)r["Liczba"];
                            pw.Ustawione = true;
                        }
                        else if (!id.HasValue && r["DefLiczba"] != DBNull.Value)
                        {
                            pw.WartoscLiczba = (int)r["DefLiczba"];
                            pw.Ustawione = true;
                        }
                        break;
                    case PoleWlasne.TypPolaWlasnego.Teskt:
                        if (r["Tekst"] != DBNull.Value)
                        {
                            pw.WartoscTekst = r["Tekst"].ToString();
                            pw.Ustawione = true;
                        }
                        else if (!id.HasValue && r["DefTekst"] != DBNull.Value)
                        {
                            pw.WartoscTekst = r["DefTekst"].ToString();
                            pw.Ustawione = true;
                        }
                        break;
                }
                ret.Add(pw);
            }
            return ret;
        }

        /// <summary>
        /// Reads a KP by dok_Nr and returns null when none exists, unlike ViewDokumentDetails,
        /// which throws. dok_Nr is the primary key, so there is at most one row.
        /// </summary>
        public KP ViewKPDetails(int id)
        {
            DataTable dt = db.RunSqlQuery("select * from dok__KP where dok_Nr=@id", new Parameter("@id", id));
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                return new KP
                {
                    Id = (int)r["dok_Nr"],
                    Data = (DateTime)r["data"],
                    KategoriaId = (int)r["kategoriaId"],
                    KontrahentId = (int)r["kontrahentId"],
                    NazwaPelnaKontrahenta = Str(r["nazwaPelnaKontrahenta"]),
                    Opis = Str(r["opis"]),
                    Tytulem = Str(r["tytulem"]),
                    WartoscPoczatkowaWaluta = (decimal)r["wartoscPoczatkowaWaluta"],
                    Wplacil = Str(r["wplacil"]),
                    Wystawil = Str(r["wystawil"]),
                    IdNaleznosci = (int)r["idNaleznosci"],
                    NumerKP = Str(r["NumerKP"]),
                    NrSystemowy = Str(r["identyfikator"]),
                    NumerNaleznosci = Str(r["numerNaleznosci"]),
                    GUID = Str(r["guid"]),
                    MiastoKodKh = Str(r["kodMiastoKontrahenta"]),
                    NipKh = Str(r["nip"]),
                    PeselKh = Str(r["pesel"]),
                    AdresKh = Str(r["adresKontrahenta"])
                };
            }
            else return null;
        }

        /// <summary>
        /// Lists buffered documents starting from dok_IdyZBufora. An id registered there without a
        /// header row still yields a row of nulls. Flaga shows '-1' when no flag row matched.
        /// Ordering by id ascending puts lower negative ids first. getOfflineDokID gives each new
        /// document a lower id than the last, so among those the newest comes first.
        /// </summary>
        public DataTable ShowBuforDokumenty()
        {
            return db.RunSqlQuery("select dok_Id AS Id, symbol AS NrPelny, dok_DataWyst AS DataWyst, " +
                                    "nazwaPelnaKontrahenta AS Nazwa, platnoscRazem AS Wartosc, platnoscKredytKwota AS PozostaloDoZaplaty," +
                                    "platnoscKredytTerminRealizacji AS TerminPl, kontrahentId AS KhId, 1, typDokumentu, podtypDokumentu, (CASE ISNULL(flg_Numer) WHEN 1 THEN '-1' ELSE flg_Numer END) AS Flaga from dok_IdyZBufora left join dok__Dokument on dok_Id=buf_Id left join fl_FlagiWlasne ON FlagaId=flg_Id ORDER BY dok_Id ASC");
        }

        /// <summary>
        /// Lists KP that have not been sent: negative dok_Nr, as given by getOfflineKpId, with
        /// status NIE_ZAMKNIĘTY. Where the columns overlap, the aliases match ShowBuforDokumenty.
        /// </summary>
        public DataTable ShowBuforKP()
        {
            return db.RunSqlQuery("select dok_Nr AS Id, numerNaleznosci AS NrPelny, data AS DataWyst, " +
                                    "nazwaPelnaKontrahenta AS Nazwa, wartoscPoczatkowaWaluta AS Wartosc, kontrahentId AS KhId  from dok__KP where dok_Nr<0 AND statusOffline=" +
                                    (int)StatusDokumentuOffline.NIE_ZAMKNIĘTY + " ORDER BY dok_Nr ASC");
        }

        /// <summary>
        /// Sums buffered KP amounts for one contractor: negative dok_Nr with status NIE_ZAMKNIĘTY.
        /// SUM over no rows gives DBNull, which is returned as 0.
        /// </summary>
        public Decimal KwotaNaKP(int kh)
        {
            object suma = db.RunSqlQueryScalar(String.Format("select sum(wartoscPoczatkowaWaluta) from dok__KP where kontrahentId={0} AND dok_Nr<0 AND statusOffline={1}", kh, (int)StatusDokumentuOffline.NIE_ZAMKNIĘTY));
            if (suma is DBNull)
                return 0;
            else return (Decimal)suma;
        }

        /// <summary>
        /// True when at least one KP with status NIE_ZAMKNIĘTY references this document through
        /// IdNaleznosci. The sign of the KP's own dok_Nr is not checked.
        /// </summary>
        public bool IsKPinBuforForDocument(int dokId)
        {
            int ile = (int)db.RunSqlQueryScalar("select count(*) from dok__KP where IdNaleznosci=@id and statusOffline=@status", new Parameter("@status", (int)StatusDokumentuOffline.NIE_ZAMKNIĘTY), new Parameter("@id", dokId));
            return ile != 0;
        }

        /// <summary>
        /// True when no non-draft document has status NIE_ZAMKNIĘTY or WYSŁANY and dok__KP has no
        /// rows at all. KP rows count whatever their status. A null table from either query is
        /// treated as synchronized.
        /// </summary>
        public bool AllSynchronized()
        {
            DataTable docs = db.RunSqlQuery("select count(dok_Id) from dok__Dokument where dok_Id<>0 and (statusOffline=@B or statusOffline=@C)", new Parameter("@B", (int)StatusDokumentuOffline.NIE_ZAMKNIĘTY), new Parameter("@C", (int)StatusDokumentuOffline.WYSŁANY));
            DataTable kps = db.RunSqlQuery("select count(dok_Nr) from dok__KP");
            if (docs == null || kps == null)
                return true;
            else
            {
                int count = ((int)docs.Rows[0][0] + (int)kps.Rows[0][0]);
                return count == 0;
            }
        }

        /// <summary>
        /// Counts every buffer id plus each KP with status NIE_ZAMKNIĘTY. Both results are indexed
        /// directly, so each query must return a table.
        /// </summary>
        public bool BuforEmpty()
        {
            DataTable docs = db.RunSqlQuery("select count(*) from dok_IdyZBufora");
            DataTable kps = db.RunSqlQuery("select count(dok_Nr) from dok__KP where statusOffline=@A", new Parameter("@A", (int)StatusDokumentuOffline.NIE_ZAMKNIĘTY));
            int count = ((int)docs.Rows[0][0] + (int)kps.Rows[0][0]); 
            return count == 0;
        }

        /// <summary>
        /// Returns the age in whole days of the oldest buffered item, comparing dates only.
        /// Documents are taken through the buffer table, and KP through negative dok_Nr with status
        /// NIE_ZAMKNIĘTY; the larger age wins. Example: the oldest document issued 3 days ago and
        /// the oldest KP 5 days ago give 5. Nothing buffered gives 0.
        /// </summary>
        public int NajstarszyDokumentZBufora()
        {
            int odDni = 0;
            object doc = db.RunSqlQueryScalar("select MIN(dok_DataWyst) from dok_IdyZBufora left join dok__Dokument on dok_Id=buf_Id");
            if (doc != DBNull.Value && doc != null)
            {
                System.DateTime d = DateTime.Today;
                System.DateTime d2 = (DateTime)doc;
                // .Date drops the time of day, so a document issued late yesterday still counts as
                // 1 day old.
                System.TimeSpan s = d.Subtract(d2.Date);
                odDni = s.Days;

            }
            doc = db.RunSqlQueryScalar("select MIN(data) from dok__KP where dok_Nr<0 AND statusOffline=" +
                                    (int)StatusDokumentuOffline.NIE_ZAMKNIĘTY);
            if (doc != DBNull.Value && doc != null)
                odDni = Math.Max(odDni, DateTime.Today.Subtract(((DateTime)doc).Date).Days);
            return odDni;
        }

        /// <summary>
        /// Builds a listing query for positive ids with statusOffline WYSŁANY, 2 or 3, so header
        /// rows are included. Filters are appended as text. The status group is opened in the
        /// constructor and closed by one of the branches below. przeterminowane matters only when
        /// naleznosci is true.
        /// </summary>
        public DataTable FindDokuments(System.DateTime odData, System.DateTime doData, int khId, int dokTyp, int dokPodtyp, bool naleznosci, bool przeterminowane,bool tylkoMoje,int sortujWg)
        {
            StringBuilder sb = new StringBuilder("select dok_Id AS Id, symbol AS NrPelny, dok_DataWyst AS DataWyst, " +
                                    "nazwaPelnaKontrahenta AS NazwaPelna, platnoscRazem AS Wartosc, pozostaloDoZaplatyKwota AS PozostaloDoZaplaty, platnoscKredytTerminRealizacji AS TerminPl, kontrahentId AS KhId, moj, typDokumentu AS Typ, podtypDokumentu AS Podtyp, (CASE ISNULL(flg_Numer) WHEN 1 THEN '-1' ELSE flg_Numer END) AS Flaga from dok__Dokument left join fl_FlagiWlasne ON FlagaId=flg_Id where dok_Id>0 and (statusOffline=" + (int)StatusDokumentuOffline.WYSŁANY + " OR statusOffline=2 OR statusOffline=3");
            // Both branches close the status group opened above. A filter appended before this
            // point would fall inside the OR group.
            if (naleznosci)
            {
                sb.Append(") AND pozostaloDoZaplatyKwota<>0");
                if (przeterminowane)
                {
                    // Overdue means a due date strictly before today, so a document due today is
                    // left out.
                    sb.Append(" AND platnoscKredytTerminRealizacji<'");
                    sb.Append(DateTime.Today.ToString("yyyy-MM-dd"));
                    sb.Append("'");
                }
            }
            else sb.Append(")");
            
            // Both bounds are formatted as yyyy-MM-dd text, and BETWEEN includes both ends.
            sb.Append(" AND dok_DataWyst BETWEEN '");
            sb.Append(odData.ToString("yyyy-MM-dd"));
            sb.Append("' AND '");
            sb.Append(doData.ToString("yyyy-MM-dd"));
            sb.Append("'");
            // khId -1 means every contractor.
            sb.Append(khId != -1 ? " AND kontrahentId=" + khId : "");
            
            // A negative dokTyp turns off the type filter. The subtype is checked only for type
            // 21.
            if (dokTyp >= 0)
            {
                sb.Append(" AND typDokumentu=" + dokTyp);
                if (dokTyp == 21)
                {
                    sb.Append(" AND podtypDokumentu=" + dokPodtyp);
                }
            }
            // ZapiszDok always stores moj as 1. Header rows take moj from column 10 of their
            // source table.
            sb.Append(tylkoMoje?" AND moj=1":"");
            // sortujWg 0 and any unknown value put the newest issue date first, while 2 and 3 sort
            // by due date. The id breaks ties in the same direction.
            switch (sortujWg)
            {
                case 0: sb.Append(" ORDER BY DataWyst DESC, Id DESC"); break;
                case 1: sb.Append(" ORDER BY DataWyst ASC, Id ASC"); break;
                case 2: sb.Append(" ORDER BY TerminPl DESC, Id DESC"); break;
                case 3: sb.Append(" ORDER BY TerminPl ASC, Id ASC"); break;
                default: sb.Append(" ORDER BY DataWyst DESC, Id DESC"); break;
            }
            return db.RunSqlQuery(sb.ToString());
        }

        /// <summary>
        /// Lists sent or confirmed KP (statusOffline WYSŁANY or 2) with positive dok_Nr in an
        /// inclusive date range, for one contractor or, with khId -1, for all. Results are ordered
        /// by dok_Nr ascending.
        /// </summary>
        public DataTable FindKP(DateTime odData, DateTime doData, int khId, int sortujWg)
        {

            StringBuilder sb = new StringBuilder("select dok_Nr AS Id, numerNaleznosci AS NrPelny, data AS DataWyst, " +
                                    "nazwaPelnaKontrahenta AS Nazwa, wartoscPoczatkowaWaluta AS Wartosc, kontrahentId AS KhId  from dok__KP where dok_Nr>0 AND (statusOffline=" + (int)StatusDokumentuOffline.WYSŁANY + " OR statusOffline=2" +
                                    ") AND data BETWEEN '");
            sb.Append(odData.ToString("yyyy-MM-dd"));
            sb.Append("' AND '");
            sb.Append(doData.ToString("yyyy-MM-dd"));
            sb.Append("'");
            sb.Append(khId != -1 ? " AND kontrahentId=" + khId : "");
            sb.Append(" ORDER BY dok_Nr ASC");
            return db.RunSqlQuery(sb.ToString());
        }

        /// <summary>
        /// GUIDs of non-draft documents with status WYSŁANY, which PotwierdzDok later moves to 2.
        /// The list can be empty but is never null.
        /// </summary>
        public System.Collections.Generic.List<string> PobierzGUIDDokumentowDoPotwierdzenia()
        {
            System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();
            DataTable dt = db.RunSqlQuery("select guid from dok__Dokument where dok_Id<>0 and statusOffline=@status", new Parameter("@status", (int)StatusDokumentuOffline.WYSŁANY));
            foreach (DataRow r in dt.Rows)
                ret.Add((string)r[0]);
            return ret;
        }

        /// <summary>
        /// Same as the document list, for KP records. There is no draft KP to exclude.
        /// </summary>
        public System.Collections.Generic.List<string> PobierzGuidKPDoPotwierdzenia()
        {
            System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();
            DataTable dt = db.RunSqlQuery("select guid from dok__KP where statusOffline=@status", new Parameter("@status", (int)StatusDokumentuOffline.WYSŁANY));
            foreach (DataRow r in dt.Rows)
                ret.Add((string)r[0]);
            return ret;
        }

        /// <summary>
        /// Picks the next negative id for a new local document: three below the lowest id in the
        /// table, or -3 when the table is empty or its lowest id is -1 or higher. Example: ids {-6,
        /// 0, 12} give -9, and ids {0, 12} give -3.
        /// </summary>
        int getOfflineDokID()
        {
            DataTable t = db.RunSqlQuery("select min(dok_Id) from dok__Dokument");
            if (t.Rows.Count > 0)
            {
                String d = t.Rows[0][0].ToString();
                // MIN over an empty table yields DBNull, whose ToString is an empty string.
                if (d.Length == 0)
                    return -3;
                else
                {
                    int minId = int.Parse(d);
                    if (minId < -1)
                        return minId - 3;
                    else return -3;
                }
            }
            else return -3;
        }

        /// <summary>
        /// Uses the same rule on dok__KP.dok_Nr: ids {-3} give -6, and an empty table gives -3.
        /// </summary>
        int getOfflineKpId()
        {
            DataTable t = db.RunSqlQuery("select min(dok_Nr) from dok__KP");
            if (t.Rows.Count > 0)
            {
                string d = t.Rows[0][0].ToString();
                if (d.Length == 0)
                    return -3;
                else
                {
                    int minId = int.Parse(d);
                    if (minId < -1)
                        return minId - 3;
                    else return -3;
                }
            }
            else return -3;
        }

        /// <summary>
        /// Saves a document inside one transaction: clears the draft slot (id 0), registers the id
        /// in the buffer when the status is NIE_ZAMKNIĘTY, inserts the header, lines and set custom
        /// fields, and adjusts stock when updateMag is true. Any error rolls the whole transaction
        /// back and is rethrown, so the caller learns that nothing was saved.
        /// </summary>
        void ZapiszDok(Dokument dok, StatusDokumentuOffline status, bool updateMag)
        {
            // Both 0, the draft id, and -1 mean a new document, which gets a fresh negative id.
            // The id is written back into dok, so the caller sees it.
            if (dok.Dok_Id == 0 || dok.Dok_Id == -1)
            {
                dok.Dok_Id = getOfflineDokID();
            }
            int nDokId = dok.Dok_Id;

            db.BeginTransaction();
            try
            {
                // Any save drops the draft header and its lines. This runs inside the transaction,
                // so a failed save keeps the draft.
                db.RunSQLNonQuery("delete from dok__Dokument where dok_Id=0");
                db.RunSQLNonQuery("delete from dok_Pozycje where dok_Nr=0");
                // Only buffered saves are listed in dok_IdyZBufora. A document saved as WYSŁANY is
                // not.
                if (nDokId != 0 && status == StatusDokumentuOffline.NIE_ZAMKNIĘTY)
                {
                    db.RunSQLNonQuery("insert into dok_IdyZBufora(buf_Id) values (@id)", new Parameter("@id", nDokId));
                }
                // A sent document that realizes another one sets that document's statusDokumentu
                // to 8 in the same transaction.
                if (dok.Realizowany != -1 && status == StatusDokumentuOffline.WYSŁANY)
                {
                    db.RunSQLNonQuery("UPDATE dok__Dokument set statusDokumentu=8 where dok_Id=" + dok.Realizowany);
                }
                // platnoscRazem is cash plus credit, and pozostaloDoZaplatyKwota starts at the
                // credit amount. Example: 100 cash and 50 credit store 150 and 50. moj is always
                // 1. A null FlagaWlasna is stored as FlagaId -1 with a null comment.
                db.RunSQLNonQuery("insert into dok__Dokument (dok_Id,dok_DataWyst,fSRSZKWZOdebralPZWystawil,kategoriaId,kontrahentId,liczonyOdCenNetto,dok_MscWyst,numerOryginalu,platnoscRazem,platnoscGotowkaKwota,platnoscKredytKwota,pozostaloDoZaplatyKwota,platnoscKredytTerminRealizacji,podtytul,poziomCenyId,statusDokumentu,symbol,typDokumentu, podtypDokumentu,tytul,uwagi,nazwaPelnaKontrahenta,adresKontrahenta,nip,statusOffline,email,guid,idMag, timestamp, miejscowoscKontrahenta, kodMiejscowosciKontrahenta,moj,odbiorcaId,numer,rozszerzenie, dok_DataSprzedazy, definiowalnyId, skrot, FlagaId,FlagaKomentarz,pesel,realizuje,wartoscNetto,wartoscBrutto) values (@dok_Id,@dok_DataWyst,@fSRSZKWZOdebralPZWystawil,@kategoriaId,@kontrahentId,@liczonyOdCenNetto,@dok_MscWyst,@numerOryginalu,@platnoscRazem,@platnoscGotowkaKwota,@platnoscKredytKwota,@pozostaloDoZaplatyKwota,@platnoscKredytTerminRealizacji,@podtytul,@poziomCenyId,@statusDokumentu,@symbol,@typDokumentu,@podtypDokumentu,@tytul,@uwagi,@nazwaPelnaKontrahenta,@adresKontrahenta,@nip,@status,@email,@guid,@idMag,@timestamp,@miejscowoscKontrahenta, @kodMiejscowosciKontrahenta,1,@odbiorcaId,@numer,@rozszerzenie,@dok_DataSprzedazy,@definiowalnyId,@skrot,@FlagaId,@FlagaKomentarz,@pesel,@realizuje,@wartoscNetto,@wartoscBrutto)", new Parameter("@dok_Id", nDokId),
                                                                                                                                                                        new Parameter("@dok_DataWyst", dok.DataWystawienia), new Parameter("@fSRSZKWZOdebralPZWystawil", dok.FSRSZKWZOdebralPZWystawil), new Parameter("@kategoriaId", dok.KategoriaId), new Parameter("@kontrahentId", dok.KontrahentId),
                                                                                                                                                                        new Parameter("@liczonyOdCenNetto", dok.LiczonyOdCenNetto), new Parameter("@dok_MscWyst", dok.MiejsceWystawienia), new Parameter("@numerOryginalu", dok.NumerOryginalu), new Parameter("@platnoscRazem", dok.PlatnoscKredytKwota + dok.PlatnoscGotowkaKwota),
                                                                                                                                                                        new Parameter("@platnoscGotowkaKwota", dok.PlatnoscGotowkaKwota), new Parameter("@platnoscKredytKwota", dok.PlatnoscKredytKwota), new Parameter("@pozostaloDoZaplatyKwota", dok.PlatnoscKredytKwota),
                                                                                                                                                                        new Parameter("@platnoscKredytTerminRealizacji", dok.PlatnoscKredytTerminRealizacji), new Parameter("@podtytul", dok.Podtytul), new Parameter("@poziomCenyId", dok.PoziomCenyId), new Parameter("@statusDokumentu", dok.StatusDokumentu), new Parameter("@symbol", dok.Symbol),
                                                                                                                                                                        new Parameter("@typDokumentu", dok.TypDokumentu), new Parameter("@podtypDokumentu", dok.PodtypDokumentu), new Parameter("@tytul", dok.Tytul), new Parameter("@uwagi", dok.Uwagi), new Parameter("@nazwaPelnaKontrahenta", dok.NazwaPelnaKontrahenta),
                                                                                                                                                                        new Parameter("@adresKontrahenta", dok.AdresKontrahenta), new Parameter("@nip", dok.NIP), new Parameter("@pesel", dok.PESEL), new Parameter("@status", (int)status), new Parameter("@email", dok.Email), new Parameter("@guid", dok.GUID),
                                                                                                                                                                        new Parameter("@idMag", dok.magazynId), new Parameter("@timestamp", dok.Timestamp), new Parameter("@miejscowoscKontrahenta", dok.MiastoKontrahenta), new Parameter("@kodMiejscowosciKontrahenta", dok.KodMiejscowosciKontrahenta), new Parameter("@odbiorcaId", dok.OdbiorcaId),
                                                                                                                                                                        new Parameter("@numer", dok.Numer), new Parameter("@rozszerzenie", dok.Rozszerzenie), new Parameter("@dok_DataSprzedazy", dok.DataSprzedazy), new Parameter("@definiowalnyId", dok.DefiniowalnyId), new Parameter("@skrot", dok.Skrot), new Parameter("@FlagaId", dok.FlagaWlasna == null ? -1 : dok.FlagaWlasna.Id), new Parameter("@FlagaKomentarz", dok.FlagaWlasna == null ? null : dok.FlagaWlasna.Komentarz),
                                                                                                                                                                        new Parameter("@realizuje", dok.Realizowany),
                                                                                                                                                                        new Parameter("@wartoscNetto", dok.WartoscNetto), new Parameter("@wartoscBrutto", dok.WartoscBrutto));

                foreach (Pozycja p in dok.Pozycje)
                {                   
                    // A line keeps its existing temporary id. A new one is max(poz_Id)+1 over the
                    // whole table. On an empty table MAX gives DBNull, the cast throws, and the id
                    // becomes 1.
                    int? tmpId = p.ZwrocTymczasoweId();
                    if (tmpId == null)
                    {
                        try
                        {
                            p.UstawTymczasoweId((int)db.RunSqlQueryScalar("select max(poz_Id) from dok_Pozycje") + 1);
                        }
                        catch
                        {
                            p.UstawTymczasoweId(1);
                        }
                    }
                    db.RunSQLNonQuery("insert into dok_Pozycje (poz_Id,dok_Nr,ilosc,rabat,jm,cenaNettoPrzedRabatem,cenaBruttoPrzedRabatem,tw_Id,twNazwa,twOpis,vatProcent,twSymbol, vatId, pkwiu, towRodzaj) values (@poz_Id,@dok_Nr,@ilosc,@rabat,@jm,@cenaNettoPrzedRabatem,@cenaBruttoPrzedRabatem,@tw_Id,@twNazwa,@twOpis,@vatProcent,@twSymbol,@vatId,@pkwiu,@towRodzaj)",
                                                                          new Parameter("@dok_Nr", nDokId), new Parameter("@ilosc", p.Ilosc), new Parameter("@rabat", p.Rabat), new Parameter("@jm", p.Jm),
                                                                          new Parameter("@cenaNettoPrzedRabatem", p.CenaNettoPrzedRabatem), new Parameter("@cenaBruttoPrzedRabatem", p.CenaBruttoPrzedRabatem), new Parameter("@tw_Id", p.TowarId),
                                                                          new Parameter("@twNazwa", p.TwNazwa), new Parameter("@twOpis", p.TwOpis), new Parameter("@vatProcent", p.VatProcent), new Parameter("@twSymbol", p.TwSymbol), new Parameter("@vatId", p.VatId),
                        new Parameter("@pkwiu", p.TwPkwiu), new Parameter("@towRodzaj", p.TwRodzaj), new Parameter("@poz_Id", p.ZwrocTymczasoweId()));

                    // Stock changes line by line, after each insert. Depending on type and status,
                    // updateStanyMagazynowe may change nothing.
                    if (updateMag)
                        updateStanyMagazynowe(dok, p, true);
                }
                // Only fields marked Ustawione are stored. The date is passed with an explicit
                // DateTime type.
                foreach (PoleWlasne pw in dok.PolaWlasne)
                {
                    if (pw.Ustawione)
                        db.RunSQLNonQuery("insert into dok_PolaWlasneWartosci (IdPola,IdDokumentu,Tekst,Liczba,Kwota,Data) values (@IdPola,@IdDokumentu,@Tekst,@Liczba,@Kwota,@Data)",
                            new Parameter("@IdPola", pw.Id), new Parameter("@IdDokumentu", dok.Dok_Id), new Parameter("@Tekst", pw.WartoscTekst), new Parameter("@Liczba", pw.WartoscLiczba)
                            , new Parameter("@Kwota", pw.WartoscKwota), new Parameter("@Data", pw.WartoscCzas, SqlDbType.DateTime));
                }
                db.CommitTransaction();
            }
            catch (Exception)
            {
                db.RollBack();
                throw;
            }
            // Reached only after a commit, since a failure rethrows. It runs for every status
            // except WYSŁANY.
            if (status != StatusDokumentuOffline.WYSŁANY)
                EVNENIX.AppCode.PDA.UninstallPossible(false);
        }
        
        /// <summary>
        /// Writes the header of the draft row (dok_Id 0). The first write stores dok.Dok_Id in
        /// tymczasowyDla and sets statusOffline 0. Later writes update the same fields except
        /// tymczasowyDla, statusOffline and timestamp, so the draft keeps the id it was first made
        /// for. The draft's lines are stored separately through ZapiszPozycjeTymczasowa.
        /// </summary>
        public void ZapiszDokumentTymczasowy(Dokument dok, bool sync)
        {
            // sync true picks RunSQLNonQuery and false picks OdpalIZapomnij. The existence check
            // below always runs through RunSqlQueryScalar.
            Delegat delegat = sync ? (Delegat)db.RunSQLNonQuery : (Delegat)db.OdpalIZapomnij;
            bool jestWbazie = (int)db.RunSqlQueryScalar("select count(*) from dok__Dokument where dok_Id=0") != 0;
            if (!jestWbazie)
            {
                delegat("insert into dok__Dokument (tymczasowyDla, dok_Id,dok_DataWyst,fSRSZKWZOdebralPZWystawil,kategoriaId,kontrahentId,liczonyOdCenNetto,dok_MscWyst,numerOryginalu,platnoscRazem,platnoscGotowkaKwota,platnoscKredytKwota,pozostaloDoZaplatyKwota,platnoscKredytTerminRealizacji,podtytul,poziomCenyId,statusDokumentu,symbol,typDokumentu, podtypDokumentu,tytul,uwagi,nazwaPelnaKontrahenta,adresKontrahenta,nip,statusOffline,email,guid,idMag, timestamp, miejscowoscKontrahenta, kodMiejscowosciKontrahenta,moj,odbiorcaId,numer,rozszerzenie, dok_DataSprzedazy, definiowalnyId, skrot, FlagaId,FlagaKomentarz,pesel,realizuje) values (@tymczasowyDla,0,@dok_DataWyst,@fSRSZKWZOdebralPZWystawil,@kategoriaId,@kontrahentId,@liczonyOdCenNetto,@dok_MscWyst,@numerOryginalu,@platnoscRazem,@platnoscGotowkaKwota,@platnoscKredytKwota,@pozostaloDoZaplatyKwota,@platnoscKredytTerminRealizacji,@podtytul,@poziomCenyId,@statusDokumentu,@symbol,@typDokumentu,@podtypDokumentu,@tytul,@uwagi,@nazwaPelnaKontrahenta,@adresKontrahenta,@nip,@status,@email,@guid,@idMag,@timestamp,@miejscowoscKontrahenta, @kodMiejscowosciKontrahenta,1,@odbiorcaId,@numer,@rozszerzenie,@dok_DataSprzedazy,@definiowalnyId,@skrot,@FlagaId,@FlagaKomentarz,@pesel,@realizuje)",
                                       new Parameter("@tymczasowyDla", dok.Dok_Id),
                                       new Parameter("@dok_DataWyst", dok.DataWystawienia), new Parameter("@fSRSZKWZOdebralPZWystawil", dok.FSRSZKWZOdebralPZWystawil),
                                       new Parameter("@kategoriaId", dok.KategoriaId), new Parameter("@kontrahentId", dok.KontrahentId),
                                       new Parameter("@liczonyOdCenNetto", dok.LiczonyOdCenNetto), new Parameter("@dok_MscWyst", dok.MiejsceWystawienia),
                                       new Parameter("@numerOryginalu", dok.NumerOryginalu), new Parameter("@platnoscRazem", dok.PlatnoscKredytKwota + dok.PlatnoscGotowkaKwota),
                                       new Parameter("@platnoscGotowkaKwota", dok.PlatnoscGotowkaKwota), new Parameter("@platnoscKredytKwota", dok.PlatnoscKredytKwota),
                                       new Parameter("@pozostaloDoZaplatyKwota", dok.PlatnoscKredytKwota),
                                       new Parameter("@platnoscKredytTerminRealizacji", dok.PlatnoscKredytTerminRealizacji), new Parameter("@podtytul", dok.Podtytul),
                                       new Parameter("@poziomCenyId", dok.PoziomCenyId),
                                       new Parameter("@statusDokumentu", dok.StatusDokumentu), new Parameter("@symbol", dok.Symbol),
                                       new Parameter("@typDokumentu", dok.TypDokumentu), new Parameter("@podtypDokumentu", dok.PodtypDokumentu), new Parameter("@status", 0),
                                       new Parameter("@tytul", dok.Tytul),
                                       new Parameter("@uwagi", dok.Uwagi), new Parameter("@nazwaPelnaKontrahenta", dok.NazwaPelnaKontrahenta),
                                       new Parameter("@adresKontrahenta", dok.AdresKontrahenta), new Parameter("@nip", dok.NIP),
                                       new Parameter("@pesel", dok.PESEL), new Parameter("@email", dok.Email), new Parameter("@guid", dok.GUID),
                                       new Parameter("@idMag", dok.magazynId),
                                       new Parameter("@timestamp", dok.Timestamp), new Parameter("@miejscowoscKontrahenta", dok.MiastoKontrahenta),
                                       new Parameter("@kodMiejscowosciKontrahenta", dok.KodMiejscowosciKontrahenta), new Parameter("@odbiorcaId", dok.OdbiorcaId),
                                       new Parameter("@numer", dok.Numer), new Parameter("@rozszerzenie", dok.Rozszerzenie), new Parameter("@dok_DataSprzedazy", dok.DataSprzedazy),
                                       new Parameter("@definiowalnyId", dok.DefiniowalnyId), new Parameter("@skrot", dok.Skrot),
                                       new Parameter("@FlagaId", dok.FlagaWlasna == null ? -1 : dok.FlagaWlasna.Id), new Parameter("@FlagaKomentarz", dok.FlagaWlasna == null ? null : dok.FlagaWlasna.Komentarz),
                                       new Parameter("@realizuje", dok.Realizowany)
                        );
            }
            else
            {
                delegat("update dok__Dokument set statusDokumentu=@statusDokumentu, dok_DataWyst=@dok_DataWyst,fSRSZKWZOdebralPZWystawil=@fSRSZKWZOdebralPZWystawil,kategoriaId=@kategoriaId,kontrahentId=@kontrahentId,liczonyOdCenNetto=@liczonyOdCenNetto,dok_MscWyst=@dok_MscWyst,numerOryginalu=@numerOryginalu,platnoscRazem=@platnoscRazem,platnoscGotowkaKwota=@platnoscGotowkaKwota,platnoscKredytKwota=@platnoscKredytKwota,pozostaloDoZaplatyKwota=@pozostaloDoZaplatyKwota,platnoscKredytTerminRealizacji=@platnoscKredytTerminRealizacji,podtytul=@podtytul,poziomCenyId=@poziomCenyId,symbol=@symbol,typDokumentu=@typDokumentu, podtypDokumentu=@podtypDokumentu,tytul=@tytul,uwagi=@uwagi,nazwaPelnaKontrahenta=@nazwaPelnaKontrahenta,adresKontrahenta=@adresKontrahenta,nip=@nip,email=@email,guid=@guid,idMag=@idMag, miejscowoscKontrahenta=@miejscowoscKontrahenta, kodMiejscowosciKontrahenta=@kodMiejscowosciKontrahenta,odbiorcaId=@odbiorcaId,numer=@numer,rozszerzenie=@rozszerzenie, dok_DataSprzedazy=@dok_DataSprzedazy,definiowalnyId=@definiowalnyId,skrot=@skrot,FlagaId=@FlagaId,FlagaKomentarz=@FlagaKomentarz,pesel=@pesel, realizuje=@realizuje where dok_Id=0",
                                       new Parameter("@dok_DataWyst", dok.DataWystawienia), new Parameter("@fSRSZKWZOdebralPZWystawil", dok.FSRSZKWZOdebralPZWystawil),
                                       new Parameter("@kategoriaId", dok.KategoriaId), new Parameter("@kontrahentId", dok.KontrahentId),
                                       new Parameter("@liczonyOdCenNetto", dok.LiczonyOdCenNetto), new Parameter("@dok_MscWyst", dok.MiejsceWystawienia),
                                       new Parameter("@numerOryginalu", dok.NumerOryginalu), new Parameter("@platnoscRazem", dok.PlatnoscKredytKwota + dok.PlatnoscGotowkaKwota),
                                       new Parameter("@platnoscGotowkaKwota", dok.PlatnoscGotowkaKwota), new Parameter("@platnoscKredytKwota", dok.PlatnoscKredytKwota),
                                       new Parameter("@pozostaloDoZaplatyKwota", dok.PlatnoscKredytKwota),
                                       new Parameter("@platnoscKredytTerminRealizacji", dok.PlatnoscKredytTerminRealizacji), new Parameter("@podtytul", dok.Podtytul),
                                       new Parameter("@poziomCenyId", dok.PoziomCenyId),
                                       new Parameter("@statusDokumentu", dok.StatusDokumentu), new Parameter("@symbol", dok.Symbol),
                                       new Parameter("@typDokumentu", dok.TypDokumentu), new Parameter("@podtypDokumentu", dok.PodtypDokumentu),
                                       new Parameter("@tytul", dok.Tytul),
                                       new Parameter("@uwagi", dok.Uwagi), new Parameter("@nazwaPelnaKontrahenta", dok.NazwaPelnaKontrahenta),
                                       new Parameter("@adresKontrahenta", dok.AdresKontrahenta), new Parameter("@nip", dok.NIP), new Parameter("@pesel", dok.PESEL),
                                       new Parameter("@email", dok.Email),new Parameter("@guid", dok.GUID),
                                       new Parameter("@idMag", dok.magazynId),
                                       new Parameter("@miejscowoscKontrahenta", dok.MiastoKontrahenta),
                                       new Parameter("@kodMiejscowosciKontrahenta", dok.KodMiejscowosciKontrahenta), new Parameter("@odbiorcaId", dok.OdbiorcaId),
                                       new Parameter("@numer", dok.Numer), new Parameter("@rozszerzenie", dok.Rozszerzenie), new Parameter("@dok_DataSprzedazy", dok.DataSprzedazy),
                                       new Parameter("@definiowalnyId", dok.DefiniowalnyId), new Parameter("@skrot", dok.Skrot),
                                       new Parameter("@FlagaId", dok.FlagaWlasna == null ? -1 : dok.FlagaWlasna.Id), new Parameter("@FlagaKomentarz", dok.FlagaWlasna == null ? null : dok.FlagaWlasna.Komentarz),
                                       new Parameter("@realizuje", dok.Realizowany));
            }
        }

        /// <summary>
        /// Deletes every header row with statusOffline 3. Lines are not touched; header rows from
        /// ZapiszNaglowki have none.
        /// </summary>
        public void UsunNaglowki()
        {
            db.RunSQLNonQuery("delete from dok__Dokument where statusOffline=3");
        }

        /// <summary>
        /// Inserts or updates header rows read by column position: 0 id, 1 symbol, 2 issue date, 3
        /// name, 4 total, 5 remaining, 6 due date, 7 contractor, 8 type, 9 subtype, 10 moj, 11
        /// numer, 12 rozszerzenie, 13 flag. New rows get statusOffline 3, an empty guid, zero cash
        /// and credit amounts, and 0 for idMag and liczonyOdCenNetto. On existing rows, full local
        /// documents included, only the listed fields are overwritten; status, type, moj and flag
        /// stay as they were.
        /// </summary>
        public void ZapiszNaglowki(DataTable dt)
        {
            foreach (DataRow r in dt.Rows)
            {
                bool jestWbazie = (int)db.RunSqlQueryScalar("select count(dok_Id) from dok__Dokument where dok_Id=" + (int)r[0]) != 0;
                if (!jestWbazie)
                {
                    db.RunSQLNonQuery("insert into dok__Dokument (dok_Id,symbol,dok_DataWyst,nazwaPelnaKontrahenta,platnoscRazem,pozostaloDoZaplatyKwota,platnoscKredytTerminRealizacji, kontrahentId,moj, typDokumentu, podtypDokumentu,liczonyOdCenNetto, platnoscGotowkaKwota,platnoscKredytKwota,idMag,guid,statusOffline,numer,rozszerzenie,FlagaId) values (@dok_Id,@symbol,@dok_DataWyst,@nazwaPelnaKontrahenta,@platnoscRazem,@pozostaloDoZaplatyKwota,@platnoscKredytTerminRealizacji, @kontrahentId,@moj, @typDokumentu, @podtypDokumentu,0,0,0,0,'',@status,@numer,@rozszerzenie,@FlagaId)", new Parameter("@dok_Id", r[0]), new Parameter("@symbol", r[1]), new Parameter("@dok_DataWyst", r[2]), new Parameter("@nazwaPelnaKontrahenta", r[3]), new Parameter("@platnoscRazem", r[4]), new Parameter("@pozostaloDoZaplatyKwota", r[5]), new Parameter("@platnoscKredytTerminRealizacji", r[6]), new Parameter("@kontrahentId", r[7]), new Parameter("@typDokumentu", r[8]), new Parameter("@podtypDokumentu", r[9]), new Parameter("@moj", r[10]), new Parameter("@status", 3), new Parameter("@numer", r[11]), new Parameter("@rozszerzenie", r[12]), new Parameter("@FlagaId", r[13]));
                }
                else
                {
                    db.RunSQLNonQuery("update dok__Dokument set symbol=@symbol,dok_DataWyst=@dok_DataWyst,nazwaPelnaKontrahenta=@nazwaPelnaKontrahenta,platnoscRazem=@platnoscRazem,pozostaloDoZaplatyKwota=@pozostaloDoZaplatyKwota,platnoscKredytTerminRealizacji=@platnoscKredytTerminRealizacji, kontrahentId=@kontrahentId, numer=@numer,rozszerzenie=@rozszerzenie where dok_Id=@dok_Id", new Parameter("@dok_Id", r[0]), new Parameter("@symbol", r[1]), new Parameter("@dok_DataWyst", r[2]), new Parameter("@nazwaPelnaKontrahenta", r[3]), new Parameter("@platnoscRazem", r[4]), new Parameter("@pozostaloDoZaplatyKwota", r[5]), new Parameter("@platnoscKredytTerminRealizacji", r[6]), new Parameter("@kontrahentId", r[7]), new Parameter("@numer", r[11]), new Parameter("@rozszerzenie", r[12]));
                }
            }
        }

        /// <summary>
        /// Inserts one KP without a transaction. Id -1 gets a fresh negative id, which is written
        /// back into kp. Each rozliczenia entry maps an int document id to that document's new
        /// remaining amount, applied through ZmienKwotePozostala; a null table leaves documents
        /// unchanged. Example: {12: 30} sets document 12's remaining amount to 30.
        /// </summary>
        void ZapiszKP(KP kp, StatusDokumentuOffline status, Hashtable rozliczenia)
        {
            if (kp.Id == -1)
            {
                kp.Id = getOfflineKpId();
            }
            int nKpId = kp.Id;

            db.RunSQLNonQuery("insert into dok__KP (adresKontrahenta,nip,kodMiastoKontrahenta, identyfikator,numerKP,dok_Nr,data,kategoriaId,kontrahentId,nazwaPelnaKontrahenta,opis,tytulem,wartoscPoczatkowaWaluta,wplacil,wystawil,idNaleznosci,numerNaleznosci,guid,statusOffline,pesel) values (@adresKontrahenta,@nip,@kodMiastoKontrahenta,@identyfikator,@numerKP,@dok_Nr,@data,@kategoriaId,@kontrahentId,@nazwaPelnaKontrahenta,@opis,@tytulem,@wartoscPoczatkowaWaluta,@wplacil,@wystawil,@idNaleznosci,@numerNaleznosci,@guid,@status,@pesel)", new Parameter("@adresKontrahenta", kp.AdresKh), new Parameter("@nip", kp.NipKh), new Parameter("@kodMiastoKontrahenta", kp.MiastoKodKh), new Parameter("@identyfikator", kp.NrSystemowy), new Parameter("@numerKP", kp.NumerKP), new Parameter("@dok_Nr", nKpId), new Parameter("@data", kp.Data), new Parameter("@kategoriaId", kp.KategoriaId), new Parameter("@nazwaPelnaKontrahenta", kp.NazwaPelnaKontrahenta), new Parameter("@kontrahentId", kp.KontrahentId), new Parameter("@opis", kp.Opis), new Parameter("@tytulem", kp.Tytulem), new Parameter("@wartoscPoczatkowaWaluta", kp.WartoscPoczatkowaWaluta), new Parameter("@wplacil", kp.Wplacil), new Parameter("@wystawil", kp.Wystawil), new Parameter("@idNaleznosci", kp.IdNaleznosci), new Parameter("@numerNaleznosci", kp.NumerNaleznosci), new Parameter("@guid", kp.GUID),new Parameter("@pesel",kp.PeselKh),new Parameter("@status",(int)status));
            if (rozliczenia != null)
            {
                foreach (int dokId in rozliczenia.Keys)
                {
                    object kwota = rozliczenia[dokId];
                    ZmienKwotePozostala(dokId, Convert.ToDecimal(kwota));
                }
            }
            EVNENIX.AppCode.PDA.UninstallPossible(false);
        }

        /// <summary>
        /// Deletes the stored document, reversing its stock for positive ids, then saves dok again.
        /// The new save changes stock unless the status is NIE_ZAMKNIĘTY. The delete and the save
        /// run in separate transactions.
        /// </summary>
        void UpdateDokument(int stareId, Dokument dok, StatusDokumentuOffline newStatus)
        {
            UsunDokument(stareId);
            if (newStatus == StatusDokumentuOffline.NIE_ZAMKNIĘTY) ZapiszDok(dok, newStatus, false);
            else ZapiszDok(dok, newStatus, true);
        }

        /// <summary>
        /// Deletes by GUID, then inserts. Any kp.Id other than -1 is kept as dok_Nr.
        /// </summary>
        void UpdateKP(KP kp, StatusDokumentuOffline newStatus, Hashtable rozliczenia)
        {
            UsunKP(kp.GUID);
            ZapiszKP(kp, newStatus, rozliczenia);
        }
        
        /// <summary>
        /// Applies or reverses one line's effect on goods quantities in tapi: true applies, false
        /// reverses with the opposite sign. FS, RS, WZ, PA and PAi with statusDokumentu 1 lower the
        /// available quantity. ZK with status 7 moves quantity from available to reserved. PZ with
        /// status 1 raises the available quantity. Any other type or status changes nothing.
        /// Example: adding an FS line of 5 at status 1 passes -5, and deleting it passes +5.
        /// </summary>
        private void updateStanyMagazynowe(Dokument dok, Pozycja p, bool dokumentDodany)
         {
            DokumentEnum dokEnum = dok.GetDokEnum();
            switch (dokEnum)
            {
                case DokumentEnum.FS: case DokumentEnum.RS: case DokumentEnum.WZ: case DokumentEnum.PA: case DokumentEnum.PAi:
                    switch (dok.StatusDokumentu)
                    {
                        case 1:
                            if (dokumentDodany)
                            {
                                tapi.UpdateIloscDostepna(p.TowarId, -p.Ilosc);
                            }
                            else
                            {
                                tapi.UpdateIloscDostepna(p.TowarId,  p.Ilosc);
                            }

                            break;
                    }
                    break;
                case DokumentEnum.ZK:
                    switch (dok.StatusDokumentu)
                    {
                        case 7:
                            if (dokumentDodany)
                            {
                                tapi.UpdateIloscZarezerwowana(p.TowarId, p.Ilosc);
                                tapi.UpdateIloscDostepna(p.TowarId, -p.Ilosc);
                            }
                            else
                            {
                                tapi.UpdateIloscZarezerwowana(p.TowarId, -p.Ilosc);
                                tapi.UpdateIloscDostepna(p.TowarId,p.Ilosc);
                            }
                            break;
                    }
                    break;
                case DokumentEnum.PZ:     //dostawa
                    switch (dok.StatusDokumentu)
                    {
                        case 1:    
                            if (dokumentDodany)
                            {
                                tapi.UpdateIloscDostepna(p.TowarId, p.Ilosc);
                            }
                            else
                            {
                                tapi.UpdateIloscDostepna(p.TowarId, -p.Ilosc);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sums remaining amounts of every non-draft document for the contractor, buffered and
        /// header rows included. No rows gives 0.
        /// </summary>
        public decimal SumaNaleznosci(int khId)
        {
            object o = db.RunSqlQueryScalar("select sum(pozostaloDoZaplatyKwota) from dok__Dokument where dok_Id<>0 and kontrahentId=@id", new Parameter("@id",khId));
            if (o == null || o == DBNull.Value)
                return 0;
            else return Convert.ToDecimal(o);
        }

        /// <summary>
        /// Overwrites the remaining amount rather than subtracting from it. An unknown id updates
        /// nothing.
        /// </summary>
        public void ZmienKwotePozostala(int dokId, decimal kwotaPozostala)
        {
            db.RunSQLNonQuery("update dok__Dokument set pozostaloDoZaplatyKwota=@kwota where dok_Id=@id", new Parameter("@kwota", kwotaPozostala), new Parameter("@id",dokId));
        }

        /// <summary>
        /// Maps dok_Id to the remaining amount for documents with moj=1 and status 2 or WYSŁANY;
        /// header rows with status 3 are left out. dok_Id is the primary key, so Add never meets a
        /// duplicate key.
        /// </summary>
        public Hashtable GetKwotyPozostale()
        {
            DataTable dt = db.RunSqlQuery("select dok_Id,pozostaloDoZaplatyKwota from dok__Dokument where dok_Id<>0 and moj=1 and (statusOffline=2 or statusOffline=" + (int)StatusDokumentuOffline.WYSŁANY + ")");
            Hashtable ret = new Hashtable();
            foreach (DataRow r in dt.Rows)
            {
                ret.Add(r[0], r[1]);
            }
            return ret;
        }

        /// <summary>
        /// Same row set as GetKwotyPozostale and GetTimestamps, returned as a one-column table.
        /// </summary>
        public DataTable GetMojeDokIds()
        {
            return db.RunSqlQuery("select dok_Id from dok__Dokument where dok_Id<>0 and moj=1 and (statusOffline=2 or statusOffline=" + (int)StatusDokumentuOffline.WYSŁANY + ")");
        }

        /// <summary>
        /// Timestamps as ZapiszDok stored them from dok.Timestamp. The column defaults to -1.
        /// </summary>
        public Hashtable GetTimestamps()
        {
            DataTable dt = db.RunSqlQuery("select dok_Id, timestamp from dok__Dokument where dok_Id<>0 and moj=1 and (statusOffline=2 or statusOffline=" + (int)StatusDokumentuOffline.WYSŁANY + ")");
            Hashtable ret = new Hashtable();
            foreach (DataRow r in dt.Rows)
            {
                ret.Add(r[0], r[1]);
            }
            return ret;
        }

        /// <summary>
        /// Counts non-draft documents with moj=1 for the contractor, whatever their statusOffline.
        /// </summary>
        public bool IsOnDokument(int kh_Id)
        {
            object o = db.RunSqlQueryScalar("SELECT COUNT(*) FROM dok__DOkument WHERE dok_Id<>0 and moj=1 and kontrahentId=@id", new Parameter("@id", kh_Id));
            return (int)o > 0;
        }

        /// <summary>
        /// Attaches Towar objects to lines that have none. Lines are grouped by TowarId, so lines
        /// with the same goods share one Towar instance. Goods, prices and features are read for
        /// the goods on draft lines (dok_Nr 0) and applied only to ids in the group. Prices and
        /// features are added to the first line's Towar, which every line with that id shares. Any
        /// failure is rethrown as a new Exception carrying only the inner message.
        /// </summary>
        public void UzupelniDanePozycji(int dokId, ArrayList pozycje)
        {
            try
            {
                Dictionary<int, List<Pozycja>> d = new Dictionary<int, List<Pozycja>>();
                foreach (Pozycja p in pozycje)
                {
                    if (p.Towar == null)
                    {
                        if (!d.ContainsKey(p.TowarId))
                        {
                            d[p.TowarId] = new List<Pozycja>();
                        }
                        d[p.TowarId].Add(p);
                    }
                }
                if (d.Count > 0)
                {
                    #region ustawianie towarów
                    DataTable dt = db.RunSqlQuery("select * from tw__Towar where tw_Id in (select tw_Id from dok_Pozycje where dok_Nr=0)", new Parameter("@id", dokId));
                    foreach (DataRow r in dt.Rows)
                    {
                        // Goods of lines that already have their Towar are read too, and skipped.
                        if (!d.ContainsKey((int)r["tw_Id"])) continue;
                        Towar t = new Towar();
                        t.id = (int)r["tw_Id"];
                        t.Symbol = Str(r["tw_Symbol"]);
                        t.Nazwa = Str(r["tw_Nazwa"]);
                        t.Rodzaj = (int)r["rodzaj"];
                        t.Opis = Str(r["tw_Opis"]);
                        t.Jednostka = Str(r["tw_JednMiary"]);
                        t.JednostkaPrzelicznik = (decimal)r["tw_przelicznik"];
                        t.Grupa = (int)r["tw_IdGrupa"];
                        t.RabatDomyslny = (int)r["tw_IdRabat"];
                        t.IloscDostepna = (decimal)r["iloscDostepna"];
                        t.IloscZarezerwowana = (decimal)r["iloscZarezerwowana"];
                        t.SprzedazVatId = (int)r["tw_IdVatSp"];
                        t.Uwagi = Str(r["uwagi"]);
                        t.UpdateTimeStamp = (long)r["timestamp"];
                        t.UpdateTimeStampStan = (long)r["timestampStan"];
                        t.KodKreskowy = Str(r["kodKreskowy"]);
                        t.Zablokowany = (bool)r["zablokowany"];
                        t.PKWiU = Str(r["PKWiU"]);
                        // Empty collections are set up here so the price and feature passes below
                        // can add to them.
                        t.Cechy = new ArrayList();
                        t.Ceny = new Hashtable();
                        foreach (Pozycja p in d[t.id])
                            p.Towar = t;
                    }
                    #endregion
                    #region ustawianie cen
                    dt = db.RunSqlQuery("select * from tw_Ceny where tw_IdObiektu in (select tw_Id from dok_Pozycje where dok_Nr=0)");
                    foreach (DataRow r in dt.Rows)
                    {
                        int towId = (int)r["tw_IdObiektu"];
                        if (!d.ContainsKey(towId)) continue;
                        Cena c = new Cena();
                        c.brutto = (decimal)r["brutto"];
                        c.netto = (decimal)r["netto"];
                        if (d[towId][0].Towar.Ceny == null)
                            d[towId][0].Towar.Ceny = new Hashtable();
                        // Hashtable.Add throws on a repeated price level for the same goods, which
                        // ends the method through the catch below.
                        d[towId][0].Towar.Ceny.Add((int)r["poziomCeny"], c);
                    }
                    #endregion
                    #region ustawianie cech
                    dt = db.RunSqlQuery("select * from tw_Cechy where tw_IdObiektu in (select tw_Id from dok_Pozycje where dok_Nr=0)");
                    foreach (DataRow r in dt.Rows)
                    {
                        int towId = (int)r["tw_IdObiektu"];
                        if (!d.ContainsKey(towId)) continue;
                        if(d[towId][0].Towar.Cechy==null)
                            d[towId][0].Towar.Cechy = new ArrayList();
                        // Features are stored as the integer ctw_Nazwa values.
                        d[towId][0].Towar.Cechy.Add((int)r["ctw_Nazwa"]);
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd przy pobieraniu danych pozycji: " + e.Message);
            }
        }

        /// <summary>
        /// Clears the draft header and lines through OdpalIZapomnij, the same path
        /// ZapiszDokumentTymczasowy takes when sync is false.
        /// </summary>
        public void UsunDokumentTymczasowy()
        {
            db.OdpalIZapomnij("delete from dok__Dokument where dok_Id=0");
            db.OdpalIZapomnij("delete from dok_Pozycje where dok_Nr=0");
        }
        /// <summary>
        /// Matches both RunSQLNonQuery and OdpalIZapomnij, so a method can choose the execution
        /// path once and reuse the same statement code.
        /// </summary>
        private delegate int Delegat(string sql, params Parameter[] parametry);
        /// <summary>
        /// Stores one draft line under dok_Nr 0. A line with a temporary id is updated in the draft. A
        /// line without one gets max(poz_Id)+1, or 1 on an empty table, and is inserted. async true
        /// sends it through OdpalIZapomnij.
        /// </summary>
        public void ZapiszPozycjeTymczasowa(Pozycja p, bool async)
        {
            // The flag works the other way from ZapiszDokumentTymczasowy: here true selects
            // OdpalIZapomnij.
            Delegat delegat = async ? (Delegat)db.OdpalIZapomnij : (Delegat)db.RunSQLNonQuery;
            int? tmpId = p.ZwrocTymczasoweId();
            if (tmpId != null)
            {
                delegat("update dok_Pozycje set ilosc=@ilosc,rabat=@rabat,jm=@jm,cenaNettoPrzedRabatem=@cenaNettoPrzedRabatem,cenaBruttoPrzedRabatem=@cenaBruttoPrzedRabatem,tw_Id=@tw_Id,twNazwa=@twNazwa,twOpis=@twOpis,vatProcent=@vatProcent,twSymbol=@twSymbol, vatId=@vatId, pkwiu=@pkwiu, towRodzaj=@towRodzaj where poz_Id=@poz_Id and dok_Nr=0", new Parameter("@ilosc", p.Ilosc), new Parameter("@rabat", p.Rabat), new Parameter("@jm", p.Jm), new Parameter("@cenaNettoPrzedRabatem", p.CenaNettoPrzedRabatem), new Parameter("@cenaBruttoPrzedRabatem", p.CenaBruttoPrzedRabatem), new Parameter("@tw_Id", p.TowarId), new Parameter("@twNazwa", p.TwNazwa), new Parameter("@twOpis", p.TwOpis), new Parameter("@vatProcent", p.VatProcent), new Parameter("@twSymbol", p.TwSymbol), new Parameter("@vatId", p.VatId), new Parameter("@pkwiu", p.TwPkwiu), new Parameter("@towRodzaj", p.TwRodzaj), new Parameter("@poz_Id", p.ZwrocTymczasoweId().Value));
            }
            else
            {
                try
                {
                    // The max+1 read always runs synchronously, even when the insert below goes
                    // through OdpalIZapomnij.
                    p.UstawTymczasoweId((int)db.RunSqlQueryScalar("select max(poz_Id) from dok_Pozycje") + 1);
                }
                catch
                {
                    p.UstawTymczasoweId(1);
                }
                delegat("insert into dok_Pozycje (poz_Id,dok_Nr,ilosc,rabat,jm,cenaNettoPrzedRabatem,cenaBruttoPrzedRabatem,tw_Id,twNazwa,twOpis,vatProcent,twSymbol, vatId, pkwiu, towRodzaj) values (@poz_Id,@dok_Nr,@ilosc,@rabat,@jm,@cenaNettoPrzedRabatem,@cenaBruttoPrzedRabatem,@tw_Id,@twNazwa,@twOpis,@vatProcent,@twSymbol,@vatId,@pkwiu,@towRodzaj)", new Parameter("@dok_Nr", 0), new Parameter("@ilosc", p.Ilosc), new Parameter("@rabat", p.Rabat), new Parameter("@jm", p.Jm), new Parameter("@cenaNettoPrzedRabatem", p.CenaNettoPrzedRabatem), new Parameter("@cenaBruttoPrzedRabatem", p.CenaBruttoPrzedRabatem), new Parameter("@tw_Id", p.TowarId), new Parameter("@twNazwa", p.TwNazwa), new Parameter("@twOpis", p.TwOpis), new Parameter("@vatProcent", p.VatProcent), new Parameter("@twSymbol", p.TwSymbol), new Parameter("@vatId", p.VatId), new Parameter("@pkwiu", p.TwPkwiu), new Parameter("@towRodzaj", p.TwRodzaj), new Parameter("@poz_Id", p.ZwrocTymczasoweId().Value));
            }
        }

        public object PrzeterminowaneNaleznosci(int p)
        {
            object dni = db.RunSqlQueryScalar(String.Format("select kh_MaxDniSp from kh__Kontrahent WHERE kh_Id=@kh"), new Parameter("@kh", p));
            int odDni = dni is int ? (int)dni : 0;
            DataTable dt = db.RunSqlQuery(String.Format("SELECT pozostaloDoZaplatyKwota AS Wartosc, platnoscKredytTerminRealizacji As Termin FROM dok__Dokument WHERE pozostaloDoZaplatyKwota>0 AND dok_Id>0 AND kontrahentId=@kh AND platnoscKredytTerminRealizacji+@dni<@data"), new Parameter("@kh", p), new Parameter("@dni", odDni),new Parameter("@data",DateTime.Today));
            DateTime najstarsza = DateTime.MaxValue;
            Decimal suma = 0;
            foreach (DataRow r in dt.Rows)
            {
                // platnoscKredytTerminRealizacji is NOT NULL in the schema, so d always has a
                // value here.
                DateTime? d = (DateTime?)r["Termin"];
                Decimal wart = (decimal)r["Wartosc"];
                if (najstarsza > d) najstarsza = d.Value;
                suma += wart;
            }
            return new PrzeterminowanePlatnosci(dt.Rows.Count, suma, najstarsza);
        }

        /// <summary>
        /// Creates only missing tables. Existing tables are not altered, so columns added to these
        /// lists do not reach a database that already has the table. dok_Pozycje is created only in
        /// the same branch as dok__Dokument.
        /// </summary>
        void createDokumentTable()
        {
            #region Tworzenie dokumentów
            if (!db.tableExists("dok_PolaWlasneWartosci"))
            {
                // IdDokumentu holds a dok_Id. ZwrocPolaWlasne joins on IdDokumentu and IdPola, and
                // UsunDokument deletes by IdDokumentu.
                db.createTable("dok_PolaWlasneWartosci", "IdPola int", "IdDokumentu int", "Tekst nvarchar(255) null", "Liczba int null", "Kwota money null", "Data datetime null");
            }
            if (!db.tableExists("dok_IdyZBufora"))
            {
                // One column of buffered ids, joined to dok__Dokument on dok_Id by
                // ShowBuforDokumenty, KwotaKredytuBufor and NajstarszyDokumentZBufora.
                db.createTable("dok_IdyZBufora", "buf_Id int");
            }

            if (!db.tableExists("dok__Dokument"))
            {
                // dok_Id is the primary key, which allows only one draft at id 0 and keeps keys
                // unique in GetKwotyPozostale and GetTimestamps.
                db.createTable("dok__Dokument", new string[]{"dok_Id int PRIMARY KEY",
						    "dok_DataWyst datetime NULL", 
						    "fSRSZKWZOdebralPZWystawil nvarchar(255) NULL",
						    "kategoriaId int NOT NULL DEFAULT -1" ,
						    "kontrahentId int NOT NULL" ,
						    "liczonyOdCenNetto bit NOT NULL" ,
						    "dok_MscWyst nvarchar(40) NULL" ,
						    "numerOryginalu nvarchar(254) NULL" ,
						    "platnoscRazem money NOT NULL" ,
						    "platnoscGotowkaKwota money NOT NULL" ,
						    "platnoscKredytKwota money NOT NULL" ,
						    "pozostaloDoZaplatyKwota money NOT NULL" ,
						    "platnoscKredytTerminRealizacji datetime NOT NULL" ,
						    "podtytul nvarchar(254) NULL" ,
						    "poziomCenyId int NOT NULL DEFAULT -1" ,
						    "statusDokumentu int NULL" ,
						    "symbol nvarchar(254) NULL" ,
						    "typDokumentu int NOT NULL" ,
						    "podtypDokumentu int NOT NULL DEFAULT 0",
						    "tytul nvarchar(254) NULL" ,
						    "uwagi nvarchar(254) NULL" ,
						    "nazwaPelnaKontrahenta nvarchar(254) NULL" ,
						    "adresKontrahenta nvarchar(254) NULL" ,
						    "nip nvarchar(254) NULL" ,
						    "statusOffline int NOT NULL" ,
						    "email nvarchar(254) NULL" ,
						    "guid nvarchar(40) NOT NULL" ,
						    "idMag int NOT NULL" ,
						    "timestamp bigint NOT NULL DEFAULT -1" ,
						    "miejscowoscKontrahenta nvarchar(40) default ''" ,
						    "kodMiejscowosciKontrahenta nvarchar(8) default ''" ,
						    "moj int default 1",
						    "odbiorcaId int default -1",
						    "numer int not null default -1",
						    "rozszerzenie nvarchar(3) null", 
						    "dok_DataSprzedazy datetime NULL",
						    "tymczasowyDla  int null",
						    "definiowalnyId int not null default (0)",
						    "skrot nvarchar(5) null" ,
						    "FlagaId int NULL",
						    "FlagaKomentarz nvarchar(1000)",
						    "pesel nvarchar(11) NULL",
						    "realizuje int default -1",
						    "wartoscNetto money not null default (0)", 
						    "wartoscBrutto money not null default (0)"});

                // dok_Nr holds the owning dok_Id, which is 0 for draft lines. poz_Id is nullable
                // and carries no key.
                db.createTable("dok_Pozycje", "dok_Nr int NOT NULL" ,
						"ilosc money NOT NULL" ,
						"rabat money NOT NULL" ,
						"jm nvarchar(254) NULL" ,
						"cenaNettoPrzedRabatem money NULL" ,
						"cenaBruttoPrzedRabatem money NULL" ,
						"tw_Id int NOT NULL" ,
						"twNazwa nvarchar(254) NULL" ,
						"twOpis nvarchar(300) NULL" ,
						"vatProcent money NULL" ,
						"twSymbol nvarchar(254) NULL" ,
						"vatId int",
						"pkwiu nvarchar(20) default ''",
						"towRodzaj int default -1"
						,"poz_Id int NULL");

            }
            #endregion 
        }

        void createKPTable()
        {
            #region Tworzenie tabel KP
            if (!db.tableExists("dok__KP"))
            {
                // dok_Nr is the key: negative for KP created here, positive for those listed by
                // FindKP.
                db.createTable("dok__KP", "dok_Nr int PRIMARY KEY",
						"data datetime NOT NULL" ,
						"kategoriaId int NULL" ,
						"kontrahentId int NOT NULL" ,
						"nazwaPelnaKontrahenta nvarchar(254) NULL" ,
						"opis nvarchar(255) NULL" ,
						"tytulem nvarchar(255) NULL" ,
						"wartoscPoczatkowaWaluta money NOT NULL" ,
						"wplacil nvarchar(255) NULL" ,
						"wystawil nvarchar(255) NULL" ,
						"idNaleznosci int NULL" ,
						"numerNaleznosci nvarchar(255) NULL" ,
						"guid nvarchar(40) NOT NULL" ,
						"statusOffline int NOT NULL" ,
						"numerKP nvarchar(255) NULL" ,
						"identyfikator nvarchar(255) NULL" ,
						"adresKontrahenta nvarchar(254) NULL" ,
						"nip nvarchar(254) NULL",
						"kodMiastoKontrahenta nvarchar(255) default ''",
						"pesel nvarchar(11) NULL");

            }
            #endregion
        }

        /// <summary>
        /// Removes the draft line with the line's temporary id.
        /// </summary>
        public void UsunPozycjeTymczasowa(Pozycja p)
        {
            db.RunSQLNonQuery("delete from dok_Pozycje where dok_Nr=0 and poz_Id=" + p.ZwrocTymczasoweId());
        }

        /// <summary>
        /// Replaces the draft lines with copies of the lines of document id. Each copy keeps its
        /// poz_Id, which ViewDokumentDetails reads back as the line's temporary id.
        /// </summary>
        public void ZapiszPozycjeTymczasowe(int id)
        {
            db.RunSQLNonQuery("delete from dok_Pozycje where dok_Nr=0");
            db.RunSQLNonQuery("insert into dok_Pozycje (poz_Id,dok_Nr,ilosc,rabat,jm,cenaNettoPrzedRabatem,cenaBruttoPrzedRabatem,tw_Id,twNazwa,twOpis,vatProcent,twSymbol, vatId, pkwiu, towRodzaj) (select poz_Id,0,ilosc,rabat,jm,cenaNettoPrzedRabatem,cenaBruttoPrzedRabatem,tw_Id,twNazwa,twOpis,vatProcent,twSymbol, vatId, pkwiu, towRodzaj from dok_Pozycje where dok_Nr=@id)",new Parameter("@id",id));
        }
        /// <summary>
        /// Sums credit amounts of buffered documents for contractor p, leaving out bezDokId when it
        /// is given. Example: buffered credits of 100 and 40, with the 40 one excluded, give 100.
        /// No rows gives 0.
        /// </summary>
        internal decimal KwotaKredytuBufor(int p, int? bezDokId)
        {
            object o = db.RunSqlQueryScalar(String.Format("select sum(platnoscKredytKwota) from dok_IdyZBufora left join dok__Dokument on dok_Id=buf_Id WHERE kontrahentId={0}{1}", p, bezDokId.HasValue ? String.Format(" AND dok_Id<>{0}",bezDokId.Value) : String.Empty));
            if (o is DBNull)
                return 0;
            else return (decimal)o;
        }
        
        /// <summary>
        /// Reports figures for an inclusive date range: one row for all KP, with Typ 17 and the
        /// amounts as both cash and Netto, united with one row per document type and subtype,
        /// excluding the draft and statusOffline 3 headers. The KP part always yields one row, with
        /// Ilosc 0 and null sums when no KP is in range. UNION takes column names from the first
        /// SELECT, so document credit sums appear under Karta, and it drops duplicate rows.
        /// </summary>
        internal DataTable RaportKasa(DateTime dataOd, DateTime dataDo)
        {
            string sql = String.Format("SELECT 17 AS Typ, 0 AS Podtyp, COUNT(dok_Nr) AS Ilosc, SUM(wartoscPoczatkowaWaluta) AS Gotowka, 0 AS Karta, SUM(wartoscPoczatkowaWaluta) AS Netto, 0 AS Brutto FROM dok__KP WHERE (data >= '{0}') AND (data <= '{1}') UNION SELECT typDokumentu AS Typ, podtypDokumentu AS Podtyp, COUNT(dok_Id) AS Ilosc, SUM(platnoscGotowkaKwota) AS Gotowka, SUM(platnoscKredytKwota) AS Kredyt, SUM(wartoscNetto) AS Netto, SUM(wartoscBrutto) AS Brutto FROM dok__Dokument WHERE (dok_Id <> 0) AND (dok_DataWyst >= '{0}') AND (dok_DataWyst <= '{1}') AND (statusOffline<>3) GROUP BY typDokumentu, podtypDokumentu", dataOd.ToString("yyyy-MM-dd"), dataDo.ToString("yyyy-MM-dd"));
            return db.RunSqlQuery(sql);
        }
    }
}
