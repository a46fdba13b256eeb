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
        /// Shows a screen modally, runs akcja on it once it is up and closes it with Cancel
        /// unless akcja closed it.
        /// </summary>
        static void Pokaz(Form form, Action pokaz, Action akcja)
        {
            Exception blad = null;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                timer.Stop();
                try { akcja(); }
                catch (Exception ex) { blad = ex; }
                if (form.Visible)
                    form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            pokaz();
            timer.Dispose();
            if (blad != null)
                throw new Exception("Na ekranie " + form.GetType().Name + ": " + blad.Message, blad);
        }

        static string Tekst(Form form, string nazwa)
        {
            return form.Controls.Find(nazwa, true)[0].Text;
        }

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
            Pokaz(kasa, () => kasa.ShowDialog(), () =>
            {
                gotowka = Tekst(kasa, "lbOgolemDzisiajGotowka");
                kredyt = Tekst(kasa, "lbOgolemDzisiajKredyt");
            });

            Assert.Equal("130,50", gotowka);
            Assert.Equal("340,00", kredyt);
        }

        [Fact]
        public void Inne_ustawienia_zapisane_wracaja_po_wczytaniu()
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            Settings.CompactCzyShrink = Settings.CompactShrinkEnum.Shrink;
            PozostaleUstawienia form = new PozostaleUstawienia();
            Pokaz(form, () => form.ShowDialog(), () =>
            {
                ((BitmapIGORadioButton)form.Controls.Find("rbCS", true)[0]).CurrentItemId = 0;
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form.Controls.Find("btZapisz", true)[0], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            });

            Settings.CompactCzyShrink = Settings.CompactShrinkEnum.Shrink;
            Settings.Load();

            Assert.Equal(Settings.CompactShrinkEnum.Compact, Settings.CompactCzyShrink);
        }

        [Fact]
        public void Ustawienia_list_nie_zwalniaja_czcionki_ekranu()
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            new NowaBaza();
            GridSettings form = new GridSettings();
            Font czcionka = form.Font;
            Pokaz(form, () => form.ShowDialog(), () => { });

            // A released font cannot draw: the screen's buttons, which share it, could not either.
            using (Bitmap b = new Bitmap(20, 20))
            using (Graphics g = Graphics.FromImage(b))
                g.DrawString("Ok", czcionka, Brushes.Black, new RectangleF(0, 0, 20, 20), new StringFormat());
        }

        [Fact]
        public void Kompaktowanie_zostawia_zapisanego_kontrahenta()
        {
            new NowaBaza();
            int id = LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(new Kontrahent { Symbol = "GĘŚ", Nazwa = "Gęś i syn" });

            LocalDatabase.Compact();

            Assert.Equal("GĘŚ", LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta(id).Symbol);
        }
    }
}
