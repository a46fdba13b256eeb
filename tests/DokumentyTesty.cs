using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using Obiekty;
using Serwer;
using SubiektGTMobile;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Documents and cash receipts after an online login to the stand-in server on a new local
    /// database, as TitleForm logs in.
    /// </summary>
    [Collection("BazaLokalna")]
    public class DokumentyTesty : IDisposable
    {
        SerwerOrb serwer;

        public DokumentyTesty()
        {
            serwer = Online.Uruchom();
            DataBase.DeleteDatabase();
            // No server database remembered: the login takes the server's.
            UserInfo.Load();
            UserInfo.DataBaseGUID = "";
            UserInfo.Save();
            Online.ZalogujOnline(serwer.Port);
        }

        public void Dispose()
        {
            Online.Zatrzymaj(serwer);
        }

        /// <summary>
        /// A cash invoice for the customer, saved to the server as the sales screen saves it;
        /// returns the server's id.
        /// </summary>
        static int Sprzedaz(int khId, int dniTemu, decimal ilosc)
        {
            Kontrahent kh = DataProvider.KhAPI.ZwrocDaneKontrahenta(khId);
            Dokument dok = new Dokument { GUID = Guid.NewGuid().ToString(), KontrahentId = kh.id, NazwaPelnaKontrahenta = kh.PelnaNazwa,
                DataWystawienia = DateTime.Today.AddDays(-dniTemu), DataSprzedazy = DateTime.Today.AddDays(-dniTemu),
                PlatnoscKredytTerminRealizacji = DateTime.Today, magazynId = UserInfo.MagID, StatusDokumentu = 1, Pozycje = new ArrayList() };
            dok.SetDokTyp(DokumentEnum.FS);
            DataProvider.DokAPI.UstawPolaWlasne(dok);
            dok.Pozycje.Add(new Pozycja { TowarId = 1, TwNazwa = "Cukier biały 1 kg", Jm = "szt.", Ilosc = ilosc, CenaBruttoPrzedRabatem = 4m, CenaNettoPrzedRabatem = 3.70m, VatProcent = 8m });
            dok.PlatnoscGotowkaKwota = 4m * ilosc;
            return DataProvider.DokAPI.Zapisz(dok, kh, null, true);
        }

        static int[] Idy(DataTable t)
        {
            return t.Rows.Cast<DataRow>().Select(r => (int)r["Id"]).ToArray();
        }

        [Fact]
        public void Szukanie_dokumentow_online_i_offline_wg_okresu_i_kontrahenta()
        {
            int wOkresie = Sprzedaz(1, 1, 1);
            Sprzedaz(1, 10, 1);
            Sprzedaz(2, 1, 1);
            DateTime od = DateTime.Today.AddDays(-3), doDnia = DateTime.Today;

            // As DokumentyList.Find: the count, then the first portion.
            ArrayList wynik = DataProvider.DokAPI.FindDokument(od, doDnia, 1, -1, 0, false, false, true, 0, 30);
            Assert.Equal(1, (int)wynik[0]);
            Assert.Equal(new[] { wOkresie }, Idy(DataProvider.DokAPI.GetMoreDokuments(0)));

            // Off-line the search gives nothing and the list reads the copies kept on the device.
            DataProvider.ConnProvider.WorkOnLine = false;
            Assert.Null(DataProvider.DokAPI.FindDokument(od, doDnia, 1, -1, 0, false, false, true, 0, 30));
            Assert.Equal(new[] { wOkresie }, Idy(DataProvider.DokAPI.FindDokumentLocal(od, doDnia, 1, -1, 0, false, false, true, 0)));
        }

        /// <summary>
        /// Opens the buffer list, switches to the KP when asked, taps "Zapisz wszystkie", answers
        /// "Nie" to printing, and returns the ids left in the buffer.
        /// </summary>
        static int[] ZapiszWszystkieZBufora(bool rozliczenia)
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            Forms.syncForm = new SyncForm();
            DokumentyList lista = new DokumentyList();
            // Answers "Nie" to the question of printing.
            System.Windows.Forms.Timer odpowiedz = new System.Windows.Forms.Timer { Interval = 300 };
            odpowiedz.Tick += delegate
            {
                if ((bool)Ekran.Pole(Forms.TransparentMessageBox, "dialogResultNotSet"))
                    Forms.TransparentMessageBox.DialogResult = DialogResult.Cancel;
            };
            int[] zostalo = null;
            Ekran.Pokaz(lista, () => lista.ShowDialog(-1, null, true), () =>
            {
                if (rozliczenia)
                    typeof(DokumentyList).GetMethod("grid_FunctionEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(lista, new object[] { Ekran.Kontrolka<Grid>(lista, "grid"), 0 });
                odpowiedz.Start();
                typeof(DokumentyList).GetMethod("btLewy_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(lista, new object[] { null, EventArgs.Empty });
                odpowiedz.Stop();
                zostalo = Idy((DataTable)Ekran.Pole(lista, "dataTableFind"));
                lista.DialogResult = DialogResult.Cancel;
            });
            odpowiedz.Dispose();
            return zostalo;
        }

        [Fact]
        public void KP_offline_trafia_do_bufora_i_jest_wyslane_z_reszta()
        {
            DataProvider.ConnProvider.WorkOnLine = false;
            KP kp = new KP { GUID = Guid.NewGuid().ToString(), KontrahentId = 1, NazwaPelnaKontrahenta = "Hurtownia Łąka Sp. z o.o.", Data = DateTime.Today,
                WartoscPoczatkowaWaluta = 5m, IdNaleznosci = -1, NumerNaleznosci = "Rozliczenie zbiorcze", KategoriaId = 2 };
            // As DokumentKP.Zapisz: off-line the server save is refused and the KP goes to the buffer.
            Assert.Throws<NotAvaibleOfflineException>(() => DataProvider.DokAPI.ZapiszKP(kp));
            DataProvider.DokAPI.ZapiszDoBufora(kp);
            Assert.Single(DataProvider.DokAPI.PokazBufor(true).Rows);

            Assert.True(DataProvider.ConnProvider.Polacz());
            Assert.Empty(ZapiszWszystkieZBufora(true));

            // The buffered row gave way to the server's KP, with its number.
            DataTable kpy = LocalDatabase.DataBase.RunSqlQuery("select dok_Nr, numerKP, statusOffline from dok__KP");
            Assert.Equal(1, kpy.Rows.Count);
            Assert.Equal("KP 1/MAG/" + DateTime.Today.Year, kpy.Rows[0]["numerKP"]);
            Assert.Equal(2, kpy.Rows[0]["statusOffline"]);
        }

        [Fact]
        public void Zapisz_wszystkie_wysyla_dokumenty_z_bufora_i_je_potwierdza()
        {
            Kontrahent[] kontrahenci = { DataProvider.KhAPI.ZwrocDaneKontrahenta(1), DataProvider.KhAPI.ZwrocDaneKontrahenta(2) };
            DataProvider.ConnProvider.WorkOnLine = false;
            foreach (Kontrahent kh in kontrahenci)
            {
                Dokument dok = new Dokument { GUID = Guid.NewGuid().ToString(), KontrahentId = kh.id, NazwaPelnaKontrahenta = kh.PelnaNazwa, DataWystawienia = DateTime.Today,
                    DataSprzedazy = DateTime.Today, PlatnoscKredytTerminRealizacji = DateTime.Today, magazynId = UserInfo.MagID, StatusDokumentu = 1, Pozycje = new ArrayList() };
                dok.SetDokTyp(DokumentEnum.FS);
                DataProvider.DokAPI.UstawPolaWlasne(dok);
                dok.Pozycje.Add(new Pozycja { TowarId = 2, TwNazwa = "Mąka pszenna 1 kg", Jm = "szt.", Ilosc = 2, CenaBruttoPrzedRabatem = 3m, CenaNettoPrzedRabatem = 2.78m, VatProcent = 8m });
                dok.PlatnoscGotowkaKwota = 6m;
                DataProvider.DokAPI.ZapiszDoBufora(dok, kh, true, null);
            }

            Assert.True(DataProvider.ConnProvider.Polacz());
            Assert.Empty(ZapiszWszystkieZBufora(false));

            DataTable wyslane = LocalDatabase.DataBase.RunSqlQuery("select symbol, statusOffline from dok__Dokument where dok_Id<>0 order by dok_Id");
            Assert.Equal(new[] { "FS 1/MAG/" + DateTime.Today.Year, "FS 2/MAG/" + DateTime.Today.Year }, wyslane.Rows.Cast<DataRow>().Select(r => (string)r["symbol"]).ToArray());
            Assert.All(wyslane.Rows.Cast<DataRow>(), r => Assert.Equal(2, r["statusOffline"]));
            Assert.Equal(2, (int)DataProvider.DokAPI.FindDokument(DateTime.Today, DateTime.Today, -1, -1, 0, false, false, true, 0, 30)[0]);
        }

        [Fact]
        public void Rozliczenie_dokumentu_zaczyna_od_wskazanego_dokumentu()
        {
            DokumentKP kp = new DokumentKP();
            Kontrahent kh = DataProvider.KhAPI.ZwrocDaneKontrahenta(1);
            // Opened as DokumentyList opens it: for a paid invoice only the customer's debts are
            // offered, and the user picks the overdue ones; then for an invoice with 20,00 owed.
            Ekran.Pokaz(kp, () => kp.ShowDialog(kh, kh.PelnaNazwa, "FS 1/MAG/2026", 1, 0m, 20m, 20m),
                () => Ekran.Kontrolka<BitmapIGORadioButton>(kp, "rbCo").CurrentItem = "Należności przeterminowane");
            string co = null, tytulem = null;
            Ekran.Pokaz(kp, () => kp.ShowDialog(kh, kh.PelnaNazwa, "FS 2/MAG/2026", 2, 20m, 20m, 20m), () =>
            {
                co = Ekran.Kontrolka<BitmapIGORadioButton>(kp, "rbCo").CurrentItem;
                tytulem = Ekran.Kontrolka<BitmapTextBox>(kp, "btbTytulem").FieldValue;
            });
            Assert.Equal("Wskazany dokument", co);
            // The title of the KP's document parameters, which the receipt is saved with.
            Assert.Equal("Zapłata", tytulem);
        }
    }

    /// <summary>
    /// A buffered document opened for editing, as DokumentyList.Edytuj copies it into the draft.
    /// </summary>
    public class EdycjaZBuforaTesty : IClassFixture<NowaBaza>
    {
        [Fact]
        public void Zmiany_pozycji_szkicu_nie_zmieniaja_dokumentu_w_buforze()
        {
            Dokument dok = DokumentTesty.Faktura();
            dok.GUID = Guid.NewGuid().ToString();
            dok.PolaWlasne = new ArrayList();
            LocalDatabase.Dokumenty.ZapiszDoBufora(dok);

            Dokument edytowany = LocalDatabase.Dokumenty.ViewDokumentDetails(dok.Dok_Id);
            LocalDatabase.Dokumenty.ZapiszDokumentTymczasowy(edytowany, true);
            LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowe(dok.Dok_Id);
            // In the sales screen: a quantity changed, a line removed.
            ((Pozycja)edytowany.Pozycje[0]).Ilosc = 9;
            LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowa((Pozycja)edytowany.Pozycje[0], false);
            LocalDatabase.Dokumenty.UsunPozycjeTymczasowa((Pozycja)edytowany.Pozycje[1]);

            Dokument wBuforze = LocalDatabase.Dokumenty.ViewDokumentDetails(dok.Dok_Id);
            Assert.Equal(new[] { 3m, 2m }, wBuforze.Pozycje.Cast<Pozycja>().Select(p => p.Ilosc).ToArray());
            Assert.Equal(new[] { 9m }, LocalDatabase.Dokumenty.ViewDokumentTymczasowy().Pozycje.Cast<Pozycja>().Select(p => p.Ilosc).ToArray());
        }
    }
}
