/*
 * Tests of synchronisation against a fresh server fed from a temporary copy of dane.txt; each test
 * compares the local tables with the Magazyn loaded from that copy, or checks the status and
 * progress the sync reports. The constructor loads the Magazyn and hands that same object to the
 * server, so a test can change the server's data either by changing the Magazyn directly or by
 * rewriting the file through Edytuj. The constructor also resets the sync statuses and the
 * differential mode in Settings. Dispose lets go of the server and deletes the copy, so no test
 * sees another's edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVNENIX.AppCode;
using Obiekty;
using Serwer;
using SubiektGTMobile.localDB;
using Tools;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Synchronisation as the synchronisation screen runs it (DataProvider.SyncAPI), after an
    /// online login of a new user against the stand-in server, which reads a copy of its data file
    /// that a test may edit.
    /// </summary>
    public class SynchronizacjaTesty : IDisposable
    {
        /// <summary>
        /// A new Guid in the name gives each test instance its own file, so edits made by one test
        /// never reach another.
        /// </summary>
        readonly string plik = Path.Combine(Path.GetTempPath(), "dane-" + Guid.NewGuid() + ".txt");
        readonly Magazyn magazyn;
        readonly SerwerOrb serwer;

        public SynchronizacjaTesty()
        {
            // File.Copy without overwrite would throw on an existing target, which the Guid name
            // avoids; tests edit this copy and never the dane.txt in the build folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane.txt"), plik);
            // The same Magazyn object is later read by the asserts (Kontrahenci, Towary, Zdjecia)
            // and written by the tests (Dokumenty, WystawilDok), so it must be the one given to
            // the server.
            magazyn = Magazyn.Wczytaj(plik, Path.GetTempPath());
            serwer = Online.Uruchom(magazyn);
            Online.NowyUzytkownik(serwer.Port);
            // Settings members are reached through the type, so their values outlive a test;
            // without this reset an ok or przerwane left by an earlier test could satisfy the
            // status asserts.
            Settings.Synchronizacja_twStatus = Settings.Synchronizacja_khStatus = Settings.Synchronizacja_docStatus = StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
            // With every sync differential, a second SynchronizujTowary or
            // SynchronizujKontrahentow call brings only what Edytuj changed since the first call.
            Settings.Synchronizacja_PobierzRoznicowoKh = Settings.Synchronizacja_PobierzRoznicowoTw = Settings.RodzajSynchronizacjiRoznicowejEnum.zawszRoznicowo;
        }

        public void Dispose()
        {
            Online.Zapomnij(serwer);
            File.Delete(plik);
        }

        static DataTable Lokalnie(string sql)
        {
            return LocalDatabase.DataBase.RunSqlQuery(sql);
        }

        /// <summary>
        /// The file as the office would edit it; its write time moves on, so the server takes it in.
        /// </summary>
        void Edytuj(Func<string, string> zmiana)
        {
            // The whole file is read, passed through the change, and written back in one piece.
            File.WriteAllText(plik, zmiana(File.ReadAllText(plik)));
            // The write time is moved five seconds ahead, so it is later than the time the file
            // had when the server read it, even when the edit comes within the same second.
            File.SetLastWriteTime(plik, DateTime.Now.AddSeconds(5));
        }

        [Fact]
        public void Pelna_synchronizacja_wypelnia_lokalne_tabele_z_serwera()
        {
            // Both switches make SynchronizujWszystko also bring the product photos and the
            // document headers that the asserts on twr_Zdjecie and dok_Id=41 look for.
            Settings.Synchronizacja_PobierzZdjeciaTw = true;
            Settings.Synchronizacja_PobieranieNaglowkowDokumentow_Wlacz = true;
            Dokument dok = DokumentTesty.Faktura();
            dok.Dok_Id = 41;
            dok.KontrahentId = 1;
            dok.DataWystawienia = DateTime.Today;
            // The dictionary key, the Dok_Id and the dok_Id=41 in the local query below must all
            // agree.
            magazyn.Dokumenty[41] = dok;
            magazyn.WystawilDok[41] = "";

            DataProvider.SyncAPI.SynchronizujWszystko();

            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.ok, Settings.Synchronizacja_khStatus);
            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.ok, Settings.Synchronizacja_twStatus);
            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.ok, Settings.Synchronizacja_docStatus);
            // Assert.Equal compares the two sequences in order, so this holds only when
            // Kontrahenci.Values come in ascending id, as the order by gives the local rows.
            Assert.Equal(magazyn.Kontrahenci.Values.Select(k => k.id + " " + k.Nazwa),
                Lokalnie("select kh_Id, adr_Nazwa from kh__Kontrahent order by kh_Id").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
            Assert.Equal(magazyn.Towary.Values.Select(t => t.id + " " + t.IloscDostepna + " " + t.IloscZarezerwowana),
                Lokalnie("select tw_Id, iloscDostepna, iloscZarezerwowana from tw__Towar order by tw_Id").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]));
            // Only products with a photo get a non-null twr_Zdjecie, so the ids found must be
            // exactly the keys of Zdjecia, in the same order.
            Assert.Equal(magazyn.Zdjecia.Keys, Lokalnie("select tw_Id from tw__Towar where twr_Zdjecie is not null").Rows.Cast<DataRow>().Select(r => (int)r[0]));
            Assert.Equal(magazyn.Slowniki[TableEnum.Uprawnienia].Rows.Count, Lokalnie("select * from pd__Uprawnienia").Rows.Count);
            Assert.Equal(dok.Symbol, Lokalnie("select * from dok__Dokument where dok_Id=41").Rows[0]["symbol"]);

            // The company data shows the first price level only; the price levels change after it.
            Edytuj(t => t.Replace(";0;5000;true;JP", ";0;1;true;JP"));
            DataProvider.SyncAPI.SendAllChangesToServerAndUpdateSlowniki();
            // The second edit only renames level 2; the assert checks that the visibility left by
            // the first pass holds after a further update of the price levels.
            Edytuj(t => t.Replace("2;Hurtowa", "2;Hurtowa B"));
            DataProvider.SyncAPI.SendAllChangesToServerAndUpdateSlowniki();
            Assert.Equal(new[] { "1 True", "2 False" },
                Lokalnie("select cena_Id, cena_Widoczna from sl_PoziomyCen order by cena_Id").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
        }

        [Fact]
        public void Roznicowa_synchronizacja_usuwa_towar_z_jego_dodatkowymi_kodami()
        {
            // The first pass fills the local products; the assert shows code 5900000000035 then
            // belongs to product 2.
            DataProvider.SyncAPI.SynchronizujTowary();
            Assert.Equal(2, LocalDatabase.Towary.GetTwId("5900000000035"));
            Edytuj(s =>
            {
                // Product 2's block runs from its header to the header of product 3, so cutting
                // between them drops product 2 with all its lines, its extra codes included; the
                // search strings rely on "\n" line ends in the file.
                int i = s.IndexOf("[towar]\nid=2"), j = s.IndexOf("[towar]\nid=3");
                return s.Substring(0, i) + s.Substring(j);
            });

            DataProvider.SyncAPI.SynchronizujTowary();

            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.ok, Settings.Synchronizacja_twStatus);
            // GetTwId gives -1 when no product has the code, so the extra code went away with its
            // product.
            Assert.Equal(-1, LocalDatabase.Towary.GetTwId("5900000000035"));
        }

        [Fact]
        public void Roznicowa_synchronizacja_przynosi_zmienionego_usunietego_i_nowego_kontrahenta()
        {
            DataProvider.SyncAPI.SynchronizujKontrahentow();
            Edytuj(s =>
            {
                s = s.Replace("nazwa=Świt s.c.", "nazwa=Świt i Zmierzch s.c.");
                // Everything from customer 7's header up to the first product block is replaced by
                // a block for a new customer 8, which drops customer 7.
                int i = s.IndexOf("[kontrahent]\nid=7"), j = s.IndexOf("[towar]");
                return s.Substring(0, i) + "[kontrahent]\nid=8\nsymbol=NOWY\nnazwa=Nowy Sklep\nwojewodztwo=1\npanstwo=1\ngrupa=2\n\n" + s.Substring(j);
            });
            List<string> postep = new List<string>();
            DataProvider.SyncAPI.Postep += (o, e) => postep.Add(e.Info);

            DataProvider.SyncAPI.SynchronizujKontrahentow();

            // Three changed customers are reported: 2 renamed, 7 removed, 8 added.
            Assert.Contains("Trwa uaktualnianie kontrahentów\n\n 0 / 3", postep);
            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.ok, Settings.Synchronizacja_khStatus);
            Assert.Equal("Świt i Zmierzch s.c.", LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(2).Nazwa);
            // The customer removed on the server still exists locally but is marked Zablokowany.
            Assert.True(LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(7).Zablokowany);
            Assert.Equal("NOWY", LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(8).Symbol);
            // After the sync the server holds nothing of kind 'K' still waiting for this device.
            Assert.Empty(magazyn.Oczekujace(PDA.ID, 'K'));
        }

        [Fact]
        public void Przerwana_synchronizacja_ma_status_przerwane()
        {
            List<StatusZakonczeniaSynchronizacjiEnum> statusy = new List<StatusZakonczeniaSynchronizacjiEnum>();
            DataProvider.SyncAPI.Postep += (o, e) =>
            {
                // The handler records every status first, so the count below includes the event
                // being handled.
                statusy.Add(e.Status);
                // The screen's "Przerwij" while the customers come in.
                if (e.Status == StatusZakonczeniaSynchronizacjiEnum.trwa && statusy.Count(s => s == e.Status) == 1)
                    DataProvider.SyncAPI.Stop();
            };

            DataProvider.SyncAPI.SynchronizujKontrahentow();

            // Both the saved status and the last event raised end as przerwane.
            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.przerwane, Settings.Synchronizacja_khStatus);
            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.przerwane, statusy.Last());
            // Fewer local customers than the server holds shows that the stop cut the download
            // short.
            Assert.True(Lokalnie("select * from kh__Kontrahent").Rows.Count < magazyn.Kontrahenci.Count);
        }

        [Fact]
        public void Eksport_niezsynchronizowanego_kontrahenta_nadaje_mu_id_serwera_wszedzie()
        {
            Kontrahent kh = new Kontrahent { Symbol = "ZIELEŃ", Nazwa = "Zieleń", Wojewodztwo = 1, Panstwo = 1, Grupa = 2,
                Telefony = new ArrayList { new Telefon(true, 1, "12 000 11 22", "Sklep", true) }, Cechy = new ArrayList { 2 } };
            // The local id returned here is a temporary one that the export must replace.
            int stareId = LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(kh);
            Dokument dok = DokumentTesty.Faktura();
            dok.KontrahentId = stareId;
            dok.GUID = Guid.NewGuid().ToString();
            // A buffered document that points at the temporary id, to check that the export
            // rewrites it.
            LocalDatabase.Dokumenty.ZapiszDoBufora(dok);
            // As the screen runs it from "Zapisz wszystkich" in the unsynchronised customers.
            DataProvider.SyncAPI.Kierunek = KierunekSynchronizacji.eksport;

            DataProvider.SyncAPI.SynchronizujKontrahentow();

            // The server gave the customer its own id; it is found by the symbol, which is unique
            // in this data.
            int noweId = magazyn.Kontrahenci.Values.Single(k => k.Symbol == "ZIELEŃ").id;
            Assert.Equal(StatusZakonczeniaSynchronizacjiEnum.ok, Settings.Synchronizacja_khStatus);
            Assert.Empty(LocalDatabase.Kontrahenci.ZwrocKontrahentowDoSynchronizacji());
            Kontrahent lokalny = LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(noweId);
            Assert.Equal("12 000 11 22", lokalny.Telefony.Cast<Telefon>().Single().Numer);
            Assert.Equal(new ArrayList { 2 }, lokalny.Cechy);
            // No phone row is left under the old id, so the phones moved to the new id rather than
            // being copied.
            Assert.Empty(Lokalnie("select * from tel__Ewid where tel_IdObiektu=" + stareId).Rows);
            // The buffered document now points at the server's id.
            Assert.Equal(noweId, Lokalnie("select kontrahentId from dok__Dokument").Rows[0][0]);
        }
    }
}
