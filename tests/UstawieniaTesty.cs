/*
 * These tests open real screens of the program through Ekran.Pokaz, which runs a check while each
 * modal form is shown. They then assert on what the screens read from or wrote to two shared
 * stores: the local database, rebuilt by each new NowaBaza(), and the static Settings. Because
 * Settings outlives a single test, the save test restores what it changed and deletes its file in
 * finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using Obiekty;
using SubiektGTMobile;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// The menu's remaining jobs: the sales summary, the other settings and compacting the local
    /// database.
    /// </summary>
    public class UstawieniaTesty
    {
        /// <summary>
        /// Looks the control up as a plain Control, so labels, buttons and text boxes all work, and
        /// returns its displayed text.
        /// </summary>
        static string Tekst(Form form, string nazwa)
        {
            return Ekran.Kontrolka<Control>(form, nazwa).Text;
        }

        /// <summary>
        /// Builds on the sample invoice, dated today with a fresh GUID per call, and sets the gross
        /// value to cash plus credit, so each document's payment split adds up.
        /// </summary>
        static void Zapisz(DokumentEnum typ, decimal gotowka, decimal kredyt)
        {
            Dokument dok = DokumentTesty.Faktura();
            dok.SetDokTyp(typ);
            dok.DataWystawienia = DateTime.Today;
            dok.GUID = Guid.NewGuid().ToString();
            dok.PlatnoscGotowkaKwota = gotowka;
            dok.PlatnoscKredytKwota = kredyt;
            dok.WartoscBrutto = gotowka + kredyt;
            LocalDatabase.Dokumenty.ZapiszDoBufora(dok);
        }

        [Fact]
        public void Podsumowanie_dnia_sumuje_gotowke_i_kredyt()
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            new NowaBaza();
            Zapisz(DokumentEnum.FS, 120.50m, 0m);
            Zapisz(DokumentEnum.PA, 0m, 300m);
            Zapisz(DokumentEnum.FS, 10m, 40m);

            KasaForm kasa = new KasaForm();
            string gotowka = null, kredyt = null;
            Ekran.Pokaz(kasa, () => kasa.ShowDialog(), () =>
            {
                gotowka = Tekst(kasa, "lbOgolemDzisiajGotowka");
                kredyt = Tekst(kasa, "lbOgolemDzisiajKredyt");
            });

            // Cash totals 120.50 + 0 + 10 = 130.50 and credit totals 0 + 300 + 40 = 340.00, so
            // both FS and PA documents are counted, formatted with a comma decimal separator.
            Assert.Equal("130,50", gotowka);
            Assert.Equal("340,00", kredyt);
        }

        [Fact]
        public void Inne_ustawienia_zapisane_wracaja_po_wczytaniu()
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            // The screen saves all the settings to the file in the program's folder (PDA.Path, in
            // the device's backslash form with MONO_IOMAP=all from Testy.runsettings).
            string plik = Path.Combine(Path.GetDirectoryName(typeof(PDA).Assembly.Location), "Settings.dat");
            // Kept so finally can put the shared static value back for other tests.
            bool online = Settings.Online_PoWlaczeniu;
            try
            {
                Settings.CompactCzyShrink = Settings.CompactShrinkEnum.Shrink;
                // Set on another screen, saved with the rest.
                Settings.Online_PoWlaczeniu = !online;
                PozostaleUstawienia form = new PozostaleUstawienia();
                Ekran.Pokaz(form, () => form.ShowDialog(), () =>
                {
                    // Item 0 is the choice that the assertion after reloading expects to read back
                    // as Compact.
                    Ekran.Kontrolka<BitmapIGORadioButton>(form, "rbCS").CurrentItemId = 0;
                    // The save is triggered by raising the protected OnMouseDown through
                    // reflection, with a left click at 5,5.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Ekran.Kontrolka<Control>(form, "btZapisz"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                });
                Assert.True(File.Exists(plik));

                // Both in-memory values are set away from what was saved, so the assertions pass
                // only if Load really reads them back from the file.
                Settings.CompactCzyShrink = Settings.CompactShrinkEnum.Shrink;
                Settings.Online_PoWlaczeniu = online;
                Settings.Load();

                Assert.Equal(Settings.CompactShrinkEnum.Compact, Settings.CompactCzyShrink);
                Assert.Equal(!online, Settings.Online_PoWlaczeniu);
            }
            finally
            {
                Settings.Online_PoWlaczeniu = online;
                // Removes the saved file so later tests do not load these settings.
                File.Delete(plik);
            }
        }

        [Fact]
        public void Ustawienia_list_nie_zwalniaja_czcionki_ekranu()
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            new NowaBaza();
            GridSettings form = new GridSettings();
            // Taken before the screen opens, so it can be used after the screen has closed.
            Font czcionka = form.Font;
            Ekran.Pokaz(form, () => form.ShowDialog(), () => { });

            // A released font cannot draw: the screen's buttons, which share it, could not either.
            using (Bitmap b = new Bitmap(20, 20))
            using (Graphics g = Graphics.FromImage(b))
                g.DrawString("Ok", czcionka, Brushes.Black, new RectangleF(0, 0, 20, 20), new StringFormat());
        }

        [Fact]
        public void Dokument_definiowalny_ktorego_nie_ma_w_bazie_wraca_do_braku()
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            new NowaBaza();
            // Id 7 does not exist in the freshly built database.
            Settings.DefiniowalneId[DokumentEnum.FS] = 7;
            DokDefForm form = new DokDefForm();
            string fs = null;

            Ekran.Pokaz(form, () => form.ShowDialog(), () => fs = Ekran.Kontrolka<BitmapTextBox>(form, "btbFS").FieldValue);

            // The screen shows "(brak)" and also resets the stored id to 0.
            Assert.Equal("(brak)", fs);
            Assert.Equal(0, Settings.DefiniowalneId[DokumentEnum.FS]);
        }

        [Fact]
        public void Kompaktowanie_zostawia_zapisanego_kontrahenta()
        {
            new NowaBaza();
            // The Polish letters check that compacting keeps non-ASCII text intact.
            int id = LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(new Kontrahent { Symbol = "GĘŚ", Nazwa = "Gęś i syn" });

            LocalDatabase.Compact();

            Assert.Equal("GĘŚ", LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(id).Symbol);
        }
    }
}
