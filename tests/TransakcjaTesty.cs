using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Obiekty;
using EVNENIX;
using EVNENIX.AppCode;
using SubiektGTMobile.AppCode;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// The sales screen (EVNENIX.Transakcja), and saves through DokumentAPI as the screen calls it.
    /// </summary>
    [Collection("BazaLokalna")]
    public class TransakcjaTesty
    {
        public TransakcjaTesty()
        {
            // Opened anew, with a DokumentAPI on it: tests before may have closed or replaced the
            // local database.
            LocalDatabase.init(new DataBase());
            // No server here: both saves below end before DokumentAPI would reach it.
            typeof(DataProvider).GetField("dokAPI", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new DokumentAPI(null, null));
            DataBase db = LocalDatabase.DataBase;
            db.RunSQLNonQuery("delete from pd__Dane");
            db.RunSQLNonQuery("insert into pd__Dane (strategia, platnosciOdroczone) values (-1, 1)");
            // Exceeding the value of one credit document blocks the save.
            db.RunSQLNonQuery("delete from kh_Parametry");
            db.RunSQLNonQuery("insert into kh_Parametry (khp_AkcjaJeden, khp_ZezwalajOdroczone) values (2, 1)");
            db.RunSQLNonQuery("delete from dok_Parametry where Typ=2 and Podtyp=0 and DefiniowalnyId=0");
            db.RunSQLNonQuery("insert into dok_Parametry (Typ, Podtyp) values (2, 0)");
        }

        [Fact]
        public void Dokument_z_dwiema_pozycjami_zapisany_do_bufora_wraca_z_sumami_kalkulatora()
        {
            Kontrahent kh = new Kontrahent() { id = 9101 };
            Dokument dok = DokumentTesty.Faktura();
            dok.KontrahentId = kh.id;
            dok.GUID = Guid.NewGuid().ToString();
            LocalDatabase.Dokumenty.ZapiszDokumentTymczasowy(dok, true);
            foreach (Pozycja p in dok.Pozycje)
                LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowa(p, false);
            Calculator.CalculateOgolem(dok);
            dok.WartoscNetto = Calculator.OgolemNetto;
            dok.WartoscBrutto = Calculator.OgolemBrutto;
            // 100 on credit, the rest in cash.
            dok.PlatnoscKredytKwota = 100m;
            dok.PlatnoscKredytTerminRealizacji = DateTime.Today.AddDays(14);
            dok.PlatnoscGotowkaKwota = Calculator.OgolemBrutto - 100m;

            DataProvider.DokAPI.ZapiszDoBufora(dok, kh, true, p => true);

            Assert.False(DataProvider.DokAPI.JestDokTymczasowy());
            Dokument zBufora = DataProvider.DokAPI.ViewDokument_FromBufor(dok.Dok_Id);
            Assert.True(zBufora.Dok_Id < 0);
            Assert.Equal("FS 12/2026", zBufora.Symbol);
            Assert.Equal(2, zBufora.Pozycje.Count);
            Pozycja pozycja = (Pozycja)zBufora.Pozycje[0];
            Assert.Equal("Śruba", pozycja.TwNazwa);
            Assert.Equal(3m, pozycja.Ilosc);
            Assert.Equal(10.05m, pozycja.CenaBruttoPrzedRabatem);
            Assert.Equal(15m, pozycja.Rabat);
            Assert.Equal(133.62m, zBufora.WartoscBrutto);
            Assert.Equal(120.83m, zBufora.WartoscNetto);
            Assert.Equal(100m, zBufora.PlatnoscKredytKwota);
            Assert.Equal(33.62m, zBufora.PlatnoscGotowkaKwota);
            Calculator.CalculateOgolem(zBufora);
            Assert.Equal(133.62m, Calculator.OgolemBrutto);
            // No flag of its own: the buffer list shows -1.
            DataRow wiersz = LocalDatabase.Dokumenty.ShowBuforDokumenty().Select("Id = " + dok.Dok_Id)[0];
            Assert.Equal(-1, wiersz["Flaga"]);
        }

        [Fact]
        public void Sprzedaz_od_towaru_ponad_dostepna_ilosc_pyta_a_Nie_zostawia_dokument_bez_pozycji()
        {
            // The screens are built after the static constructor of Forms has prepared the bitmaps.
            Assert.NotNull(Forms.TransparentMessageBox);
            Settings.Transakcja_Ostrzegaj_Ilosc = true;
            LocalDatabase.DataBase.RunSQLNonQuery("delete from sl_PoziomyCen");
            LocalDatabase.DataBase.RunSQLNonQuery("insert into sl_PoziomyCen (cena_Id, cena_Nazwa) values (1, 'Detaliczna')");
            Towar cukier = new Towar { id = 2, Nazwa = "Cukier biały 1 kg", Jednostka = "szt.", Rodzaj = 1, IloscDostepna = 100m,
                Ceny = new Hashtable { { 1, new Cena(3.7m, 4m) } } };
            // MainMenu opens the sale from the product list with the quantity typed in its pad.
            Form menu = new Form();
            menu.Show();
            Transakcja transakcja = new Transakcja();
            foreach (bool tak in new[] { false, true })
            {
                string pytanie = null;
                int pozycje = -1;
                // Answers the question, then reads the open sale's lines and closes it.
                Timer ekran = new Timer { Interval = 100 };
                ekran.Tick += delegate
                {
                    if ((bool)Ekran.Pole(Forms.TransparentMessageBox, "dialogResultNotSet"))
                    {
                        pytanie = ((Control)Ekran.Pole(Forms.TransparentMessageBox, "mobilnyTextBox1")).Text;
                        Forms.TransparentMessageBox.DialogResult = tak ? DialogResult.OK : DialogResult.Cancel;
                    }
                    else if (transakcja.Visible)
                    {
                        ekran.Stop();
                        pozycje = ((Dokument)Ekran.Pole(transakcja, "dok")).Pozycje.Count;
                        transakcja.DialogResult = DialogResult.Cancel;
                    }
                };
                ekran.Start();
                transakcja.ShowDialog(cukier, 101m, menu);
                ekran.Dispose();
                Assert.StartsWith("Brak wystarczającej ilości towaru Cukier biały 1 kg", pytanie);
                Assert.Equal(tak ? 1 : 0, pozycje);
            }
            menu.Dispose();
        }

        [Fact]
        public void Dokument_ponad_limit_kredytu_kontrahenta_nie_zostaje_zapisany()
        {
            Kontrahent kh = new Kontrahent() { id = 9102, KredytKupiecki = true, ProcentGotowka = 0, KredytMaksWartoscDokumentu = 100m };
            Dokument dok = DokumentTesty.Faktura();
            dok.KontrahentId = kh.id;
            dok.GUID = Guid.NewGuid().ToString();
            // All of it on credit, as the screen splits it for a customer with no cash share.
            dok.PlatnoscKredytKwota = 133.62m;
            dok.PlatnoscKredytTerminRealizacji = DateTime.Today.AddDays(14);

            Exception ex = Assert.ThrowsAny<Exception>(() => DataProvider.DokAPI.Zapisz(dok, kh, p => true, true));

            Assert.StartsWith("Nie można zapisać dokumentu, ponieważ:", ex.Message);
            Assert.Contains("przekroczono maksymalną wartość kredytowanego dokumentu", ex.Message);
            Assert.Equal(-1, dok.Dok_Id);
        }
    }
}
