/*
 * Tests the local database against a fresh file shared by all the tests in the class. The NowaBaza
 * fixture deletes any existing file, opens a new one through the parameterless constructor and
 * lets LocalDatabase.init build the tables. The tests then store customers, promotions, documents
 * and numbering rows, and check searches, discounts, sums, numbering, overdue payments and
 * transaction rollback. Because the fixture is shared, each test uses its own customer ids,
 * document ids and symbols so that its rows do not disturb the others.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using EVNENIX.AppCode;
using Obiekty;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// A new database file beside the program, opened by DataBase and built by LocalDatabase.init
    /// as at the program's login.
    /// </summary>
    public class NowaBaza : IDisposable
    {
        public readonly DataBase Db;

        public NowaBaza()
        {
            // Deleting the file first makes the parameterless constructor take its create-new-file
            // branch.
            DataBase.DeleteDatabase();
            Db = new DataBase();
            LocalDatabase.init(Db);
        }

        public void Dispose()
        {
            Db.CloseDatabase();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one NowaBaza for the whole class and dispose of it after the
    /// last test.
    /// </summary>
    public class LokalnaBazaTesty : IClassFixture<NowaBaza>
    {
        private readonly NowaBaza baza;

        public LokalnaBazaTesty(NowaBaza baza)
        {
            this.baza = baza;
        }

        /// <summary>
        /// Buffers an invoice for the given customer with a fresh GUID, so repeated calls never
        /// collide.
        /// </summary>
        private static Dokument DoBufora(int khId, decimal kredyt)
        {
            Dokument dok = DokumentTesty.Faktura();
            dok.KontrahentId = khId;
            dok.GUID = Guid.NewGuid().ToString();
            dok.PlatnoscKredytKwota = kredyt;
            dok.PlatnoscGotowkaKwota = 33.62m;
            dok.WartoscNetto = 120.83m;
            dok.WartoscBrutto = 133.62m;
            LocalDatabase.Dokumenty.ZapiszDoBufora(dok);
            return dok;
        }

        [Fact]
        public void Nowy_plik_bazy_a_init_zaklada_tabele()
        {
            Assert.True(File.Exists(baza.Db.Path));
            foreach (string tabela in new[] { "sl_StawkaVAT", "tw__Towar", "kh__Kontrahent", "dok__Dokument", "dok_Email", "dok_Promocja" })
                Assert.True(baza.Db.tableExists(tabela), tabela);
            Assert.False(baza.Db.tableExists("brak_takiej_tabeli"));
        }

        [Fact]
        public void Kontrahent_zapisany_znajduje_sie_po_polskich_literach_innej_wielkosci()
        {
            Kontrahent kh = new Kontrahent { Symbol = "ŁĄKA", Nazwa = "Zakład Łódzki", PelnaNazwa = "Zakład Łódzki sp. z o.o.", Miejscowosc = "Łódź" };
            int id = LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(kh);
            LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(new Kontrahent { Symbol = "ŚWIT", Nazwa = "Świt" });

            bool ucieto;
            // Each word must match, regardless of letter case or Polish capitals, so "łąka zakŁAD"
            // with city "ŁÓDŹ" finds only the first customer.
            DataTable t = LocalDatabase.Kontrahenci.ZnajdzKontrahentow("łąka zakŁAD", null, "ŁÓDŹ", null, -2, -1, true, out ucieto);

            Assert.Single(t.Rows);
            Assert.Equal(id, (int)t.Rows[0]["Id"]);
            Assert.Equal("ŁĄKA", t.Rows[0]["Symbol"]);
            // "łodz" without diacritics finds nothing, so letters are not folded to plain ASCII.
            Assert.Equal(0, LocalDatabase.Kontrahenci.ZnajdzKontrahentow("łodz", null, null, null, -2, -1, true, out ucieto).Rows.Count);
            // Spaces left around the words add no word that matches every customer.
            Assert.Single(LocalDatabase.Kontrahenci.ZnajdzKontrahentow("łąka  zakład ", null, null, null, -2, -1, true, out ucieto).Rows);
        }

        [Fact]
        public void Promocja_daje_najwiekszy_rabat_z_pasujacych_na_pierwszym_poziomie()
        {
            // Two promotions for the product's and the customer's groups, two for all groups.
            int pc = 0;
            // Each array is a discount, a product group and a customer group. The rows with -2 are
            // the all-groups promotions.
            foreach (object[] p in new[] { new object[] { 4m, 1, 2 }, new object[] { 7m, 1, 2 }, new object[] { 3m, -2, -2 }, new object[] { 9m, -2, -2 } })
                baza.Db.RunSQLNonQuery("insert into dok_Promocja (pc_Id, pc_Rabat, pc_TwGrId, pc_KhGrId, pc_CenyPoziom, pc_NieAktywna, pc_Od, pc_Do, pc_WyborTw, pc_WyborKh) " +
                    "values (@id, @rabat, @tw, @kh, 1, 0, @od, @do, 0, 0)", new Parameter("@id", ++pc), new Parameter("@rabat", p[0]),
                    new Parameter("@tw", p[1]), new Parameter("@kh", p[2]), new Parameter("@od", DateTime.Today.AddDays(-1)), new Parameter("@do", DateTime.Today.AddDays(1)));
            PromocjaLocal promocje = new PromocjaLocal(baza.Db);

            // The first call expects 7, not the 9 of an all-groups row, so matching group-specific
            // promotions win. The second call expects 9, because only the all-groups rows match
            // and the larger discount, 9, is returned.
            Assert.Equal(7m, promocje.GetRabat(1, 1, 1, 2, 1, DateTime.Today));
            Assert.Equal(9m, promocje.GetRabat(1, 1, 3, 3, 1, DateTime.Today));
        }

        [Fact]
        public void Liczba_jest_int_a_suma_kwot_decimal()
        {
            DoBufora(502, 100m);
            foreach (decimal kwota in new[] { 100m, 50m })
                LocalDatabase.Dokumenty.ZapiszDoBufora(new KP { KontrahentId = 502, WartoscPoczatkowaWaluta = kwota, Data = DateTime.Today, GUID = Guid.NewGuid().ToString() });

            Assert.True(LocalDatabase.Dokumenty.IsOnDokument(502));
            Assert.False(LocalDatabase.Dokumenty.IsOnDokument(503));
            // Only the two KP payments count, 100 + 50 = 150; the 100 of credit on the buffered
            // invoice is not included.
            Assert.Equal(150m, LocalDatabase.Dokumenty.KwotaNaKP(502));
        }

        [Fact]
        public void Numer_dokumentu_po_najwyzszym_w_bazie_lub_z_numeracji()
        {
            baza.Db.RunSQLNonQuery("insert into dok_Numeracja (Typ, Rozszerzenie, Numer, Magazyn, Miesiac, Rok, DefiniowalnyId) values (@typ, 'B', 40, '', 0, 1, 0)",
                new Parameter("@typ", Dokument.GetTyp(DokumentEnum.WZ)));
            // With no document stored yet, the number comes straight from the numbering row.
            Assert.Equal(40, LocalDatabase.Slowniki.ParametryNumeracji(DokumentEnum.WZ, 0).Numer);

            Dokument dok = DokumentTesty.Faktura();
            dok.SetDokTyp(DokumentEnum.WZ);
            dok.GUID = Guid.NewGuid().ToString();
            dok.Numer = 57;
            dok.Rozszerzenie = "B";
            dok.magazynId = UserInfo.MagID;
            LocalDatabase.Dokumenty.ZapiszDoBufora(dok);

            Numeracja n = LocalDatabase.Slowniki.ParametryNumeracji(DokumentEnum.WZ, 0);
            // The buffered WZ with number 57 is higher than the numbering row's 40, so the next
            // number is 57 + 1 = 58.
            Assert.Equal(58, n.Numer);
            Assert.Equal("B", n.Rozszerzenie);
            // The stored Rok 1 and Miesiac 0 come back as LamPrzezRok true and LamPrzezMiesiac
            // false.
            Assert.True(n.LamPrzezRok);
            Assert.False(n.LamPrzezMiesiac);
        }

        [Fact]
        public void Przeterminowane_gdy_termin_z_dniami_spoznienia_minal()
        {
            int kh = LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(new Kontrahent { Symbol = "SPÓŹN", KredytMaksLiczbaDniSpoznienia = 5 });
            foreach (int dni in new[] { 10, 3 })
            {
                Dokument dok = DokumentTesty.Faktura();
                dok.Dok_Id = 700 + dni;
                dok.KontrahentId = kh;
                dok.GUID = Guid.NewGuid().ToString();
                dok.PlatnoscKredytKwota = dni * 8m;
                dok.PlatnoscKredytTerminRealizacji = DateTime.Today.AddDays(-dni);
                LocalDatabase.Dokumenty.AddOrUpdate(dok.Dok_Id, dok, StatusDokumentuOffline.NIE_ZAMKNIĘTY);
            }

            PrzeterminowanePlatnosci p = (PrzeterminowanePlatnosci)LocalDatabase.Dokumenty.PrzeterminowaneNaleznosci(kh);

            // The customer allows 5 days of delay. The payment 10 days past due is overdue and the
            // one 3 days past due is not, so the count is 1 and the sum is 10 * 8 = 80.
            Assert.Equal(1, p.LiczbaDokumentow);
            Assert.Equal(80m, p.SumaNaleznosci);
            Assert.Equal(DateTime.Today.AddDays(-10), p.NajstarszyDokument);
        }

        [Fact]
        public void Blad_poza_transakcja_to_SqlCeException_a_w_transakcji_cofa_ja()
        {
            DataBase db = baza.Db;
            // Outside a transaction, the engine's SqlCeException reaches the caller unchanged.
            Assert.Throws<SqlCeException>(() => db.RunSQLNonQuery("insert into brak_tabeli values (1)"));

            db.BeginTransaction();
            db.RunSQLNonQuery("insert into dok_IdyZBufora(buf_Id) values (-999)");
            // This failure rolls back the open transaction, which takes the -999 insert with it,
            // so the following CommitTransaction finds no transaction to commit.
            Assert.Throws<SqlCeException>(() => db.RunSQLNonQuery("insert into brak_tabeli values (1)"));
            db.CommitTransaction();

            // A count of 0 shows that the -999 row was never committed.
            Assert.Equal(0, (int)db.RunSqlQueryScalar("select count(*) from dok_IdyZBufora where buf_Id=-999"));
        }
    }
}
