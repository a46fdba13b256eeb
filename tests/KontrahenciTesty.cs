using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using Obiekty;
using Serwer;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Customer jobs after an online login of a new user against the stand-in server, started
    /// here with its shipped data. Offline is the program's own "work offline" switch.
    /// </summary>
    public class KontrahenciTesty : IDisposable
    {
        /// <summary>
        /// The server's customers; a test writes to them to stand for changes made in the office.
        /// </summary>
        readonly Magazyn magazyn;
        readonly SerwerOrb serwer;

        public KontrahenciTesty()
        {
            // Data goes under the temp path. The server runs on it, and a new user logs in on its
            // port before each test.
            magazyn = Online.Dane(Path.GetTempPath());
            serwer = Online.Uruchom(magazyn);
            Online.NowyUzytkownik(serwer.Port);
        }

        public void Dispose()
        {
            Online.Zapomnij(serwer);
        }

        /// <summary>
        /// The list's search with the key typed in its search window.
        /// </summary>
        static string[] Szukaj(KontrahenciMain lista, string klucz)
        {
            // Find takes its key from Settings, so the key must be set before the reflected call.
            Settings.KontrahentFind_key = klucz;
            typeof(KontrahenciMain).GetMethod("Find", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lista, new object[] { false, 0, false });
            // Symbols come from the list's private result table, the one the screen shows.
            return ((DataTable)Ekran.Pole(lista, "dataTableFind")).Rows.Cast<DataRow>().Select(r => (string)r["Symbol"]).ToArray();
        }

        [Fact]
        public void Szukanie_po_polskim_slowie_online_na_serwerze_offline_w_bazie_lokalnej()
        {
            // Only the symbol is searched, so "łąka" must match the symbol ŁĄKA regardless of case
            // and Polish letters.
            Settings.KontrahentFind_useInstynkt = false;
            Settings.KontrahentFind_useSymbol = true;
            Settings.KontrahentFind_useMiejscowosc = Settings.KontrahentFind_useUlica = Settings.KontrahentFind_useNIP = false;
            Settings.KontrahentFind_grupa = -2;
            Settings.KontrahentFind_cecha = -1;
            // Touching Forms first runs its static constructor, which the screen's building needs.
            Assert.NotNull(EVNENIX.Forms.TransparentMessageBox);
            KontrahenciMain lista = new KontrahenciMain();

            Assert.Equal(new[] { "ŁĄKA" }, Szukaj(lista, "łąka"));
            // Online the result came from the server.
            Assert.True((bool)Ekran.Pole(lista, "resFromOnline"));

            // The card stores the customer on the device; then the device works offline.
            DataProvider.KhAPI.ZwrocDaneKontrahenta(5);
            DataProvider.ConnProvider.WorkOnLine = false;
            // Offline the search reads the local database, so only customers stored there, such as
            // 5, can be found.
            Assert.Equal(new[] { "MAŁY" }, Szukaj(lista, "mały"));
            Assert.False((bool)Ekran.Pole(lista, "resFromOnline"));
        }

        [Fact]
        public void Nowy_kontrahent_trafia_na_serwer_i_do_bazy_a_powtorzony_symbol_jest_odrzucony()
        {
            Kontrahent nowy = new Kontrahent { Symbol = "ŻURAW", Nazwa = "Żuraw", PelnaNazwa = "Żuraw", Miejscowosc = "Łódź",
                Telefony = new ArrayList { new Telefon(false, 3, "600 100 200", "Szef", true) } };

            // DodajKontrahenta fills nowy.id, which the checks below use to find the customer on
            // both sides.
            DataProvider.KhAPI.DodajKontrahenta(nowy);

            Assert.Equal("Żuraw", magazyn.Kontrahenci[nowy.id].Nazwa);
            Assert.True(LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(nowy.id));
            Assert.Equal("600 100 200", ((Telefon)LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(nowy.id).Telefony[0]).Numer);
            // The same symbol again is refused with this message. The server keeps a single ŻURAW,
            // so a duplicate is never added.
            Exception ex = Assert.ThrowsAny<Exception>(() => DataProvider.KhAPI.DodajKontrahenta(
                new Kontrahent { Symbol = "ŻURAW", Nazwa = "Inny", Telefony = new ArrayList() }));
            Assert.Equal("Kontrahent o podanym symbolu już istnieje", ex.Message);
            Assert.Equal(1, magazyn.Kontrahenci.Values.Count(k => k.Symbol == "ŻURAW"));
        }

        [Fact]
        public void Poprawka_offline_laczy_sie_z_kopia_serwera_jak_MergeKontrahent()
        {
            // Reading the customer stores it locally, so the offline edit has a copy to change.
            Kontrahent kh = DataProvider.KhAPI.ZwrocDaneKontrahenta(1);
            DataProvider.ConnProvider.WorkOnLine = false;
            kh.Nazwa = "Łąka z PDA";
            kh.Ulica = "Pomorska";
            // Saved offline, the local copy is flagged as changed on the device, as the next
            // assert shows.
            DataProvider.KhAPI.AktualizujDaneKontrahenta(kh);
            Assert.False(LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(1));
            // Meanwhile the office changes the name and the town.
            magazyn.Kontrahenci[1].Nazwa = "Łąka z biura";
            magazyn.Kontrahenci[1].Miejscowosc = "Zgierz";
            // The server records the office change of customer 1, so the merge sees it as changed
            // on the server.
            magazyn.Zmiana('K', 1, false);

            DataProvider.ConnProvider.WorkOnLine = true;
            Online.Polaczony();
            // Sending the local copy online makes the server merge it with its own.
            DataProvider.KhAPI.AktualizujDaneKontrahenta(LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(1));

            // Changed on both sides: the server's; on one side only: that side's.
            Kontrahent naSerwerze = magazyn.Kontrahenci[1];
            // Nazwa was changed on both sides, so the server's "Łąka z biura" wins. Ulica was
            // changed only on the device, so "Pomorska" stays. Miejscowosc was changed only in the
            // office, so it becomes "Zgierz".
            Assert.Equal(new[] { "Łąka z biura", "Pomorska", "Zgierz" }, new[] { naSerwerze.Nazwa, naSerwerze.Ulica, naSerwerze.Miejscowosc });
            Kontrahent lokalnie = LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(1);
            Assert.Equal(new[] { "Łąka z biura", "Pomorska", "Zgierz" }, new[] { lokalnie.Nazwa, lokalnie.Ulica, lokalnie.Miejscowosc });
            // After the merge the local copy equals the server's and loses its changed flag.
            Assert.True(LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(1));
        }

        /// <summary>
        /// The VIP criteria as entered in the settings screen, the group by its name in the picker;
        /// returns the VIPs after its OK.
        /// </summary>
        static int[] VIPy(string nazwa, string miejscowosc, string grupa)
        {
            KontrahenciSettingsForm ustawienia = new KontrahenciSettingsForm();
            // The criteria go into the form's private fields, as its pickers fill them. The group
            // name is turned into its id first.
            DialogResult wynik = Ekran.Pokaz(ustawienia, () => ustawienia.ShowDialog(Mode.Moi), () =>
            {
                foreach (var pole in new[] { Tuple.Create("moiNazwa", (object)nazwa), Tuple.Create("moiMsc", (object)miejscowosc),
                    Tuple.Create("moiGrupa", (object)LocalDatabase.Slowniki.GrupyKh_getID(grupa)) })
                    typeof(KontrahenciSettingsForm).GetField(pole.Item1, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ustawienia, pole.Item2);
                Ekran.Stuknij(ustawienia, "btOK");
            });
            Assert.Equal(DialogResult.OK, wynik);
            // Ids are sorted so each expected array is compared regardless of the order of rows.
            return DataProvider.KhAPI.GetKeepKontrahents().Rows.Cast<DataRow>().Select(r => (int)r["Id"]).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void Kryteria_VIP_oznaczaja_pasujacych_kontrahentow()
        {
            // Loading customers 1 to 7 stores them locally, where the VIP criteria are applied.
            for (int id = 1; id <= 7; id++)
                DataProvider.KhAPI.ZwrocDaneKontrahenta(id);
            // A customer added on the device with no group chosen, as KontrahenciEditableForm reads its empty field.
            Kontrahent bezGrupy = new Kontrahent { Symbol = "BEZ GRUPY", Nazwa = "Bez grupy", Telefony = new ArrayList(),
                Grupa = LocalDatabase.Slowniki.GrupyKh_getID("") };
            DataProvider.KhAPI.DodajKontrahenta(bezGrupy);
            // A customer added on the device starts as a VIP; "Resetuj" clears the VIPs.
            DataProvider.KhAPI.WyczyscVIPow();
            Settings.MoiKontrahenci_nazwa = Settings.MoiKontrahenci_miejscowosc = "";
            Settings.MoiKontrahenci_grupa = -2;
            Settings.MoiKontrahenci_cecha = -1;

            // Customers marked earlier stay marked.
            Assert.Equal(new[] { bezGrupy.id }, VIPy("", "", "(brak)"));
            // From the first call bezGrupy is already marked. "market" adds customer 5, and "łódź"
            // then adds customer 1.
            Assert.Equal(new[] { 5, bezGrupy.id }, VIPy("market", "", "(dowolna)"));
            Assert.Equal(new[] { 1, 5, bezGrupy.id }, VIPy("", "łódź", "(dowolna)"));
        }

        [Fact]
        public void Informator_pokazuje_rozliczenia_swojego_kontrahenta()
        {
            // Each of customers 1 and 2 gets a 5.00 receipt on the server, so the settlements view
            // has rows for both.
            foreach (int khId in new[] { 1, 2 })
                DataProvider.DokAPI.ZapiszKP(new KP { GUID = Guid.NewGuid().ToString(), KontrahentId = khId, NazwaPelnaKontrahenta = "Kontrahent " + khId,
                    Data = DateTime.Today, WartoscPoczatkowaWaluta = 5m, IdNaleznosci = -1, NumerNaleznosci = "Rozliczenie zbiorcze", KategoriaId = 2 });
            // The customer chosen earlier in the document search.
            Settings.DokumentFind_khId = 1;
            Settings.DokumentFind_okresOd = Settings.DokumentFind_okresDo = false;
            // Opened for customer 2, while the saved search points at customer 1.
            SubiektGTMobile.DokumentyList informator = new SubiektGTMobile.DokumentyList();
            DataTable rozliczenia = null;
            Ekran.Pokaz(informator, () => informator.ShowDialog(2, "ŚWIT", false), () =>
            {
                // The view "Dokumenty - rozliczenia".
                typeof(SubiektGTMobile.DokumentyList).GetMethod("grid_FunctionEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(informator, new object[] { Ekran.Kontrolka<Grid>(informator, "grid"), 0 });
                rozliczenia = (DataTable)Ekran.Pole(informator, "dataTableFind");
                informator.DialogResult = DialogResult.Cancel;
            });

            // Only customer 2's rows are shown, so the list follows the customer it was opened for
            // and not the saved search.
            Assert.Equal(new[] { 2 }, rozliczenia.Rows.Cast<DataRow>().Select(r => (int)r["KhId"]));
        }

        [Fact]
        public void Historia_wyczyszczona_raz_nie_jest_czyszczona_przy_kolejnej_zmianie_liczby_dni()
        {
            KontrahenciSettingsForm ustawienia = new KontrahenciSettingsForm();
            // One instance is shown twice. The second showing must not carry over the clearing
            // chosen in the first.
            Ekran.Pokaz(ustawienia, () => ustawienia.ShowDialog(Mode.Historia), () => { Ekran.Stuknij(ustawienia, "tbHistoria"); Ekran.Stuknij(ustawienia, "colorButton2"); });
            Assert.True(ustawienia.ClearHistory);

            Ekran.Pokaz(ustawienia, () => ustawienia.ShowDialog(Mode.Historia), () =>
            {
                // Setting the days to one more than the stored value counts as a history change.
                Ekran.Kontrolka<BitmapTextBox>(ustawienia, "btbHistoria").FieldValue = (Settings.Historia_Kh + 1).ToString();
                Ekran.Stuknij(ustawienia, "colorButton2");
            });

            Assert.True(ustawienia.HistoryChange);
            // The new number of days alone does not ask for the history to be cleared again.
            Assert.False(ustawienia.ClearHistory);
        }
    }
}
