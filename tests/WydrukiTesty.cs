using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using EVNENIX.AppCode;
using Obiekty;
using Serwer;
using SubiektGTMobile.AppCode;
using SubiektGTMobile.localDB;
using Wydruki;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Printouts: the local templates shipped beside the program, the text printer on its serial
    /// port (the pseudo-terminal printer stand-in) and the e-mail of a document.
    /// </summary>
    public class WydrukiTesty
    {
        /// <summary>
        /// A one-row table of the seller's details, with columns looked up by name. Both generators
        /// take it as their third argument.
        /// </summary>
        static DataRow Podmiot()
        {
            DataTable t = new DataTable();
            foreach (string k in new[] { "nazwa", "adres", "telefon", "nip", "rachunek", "bank", "kod", "miasto", "uzytkownik" })
                t.Columns.Add(k, typeof(string));
            return t.Rows.Add("Hurtownia", "ul. Długa 1", "12 345", "123-456-78-90", "", "", "30-001", "Kraków", "Jan");
        }

        [Fact]
        public void Wydruk_KP_na_wzorcu_40_kolumn_ma_numer_wplacajacego_i_kwote()
        {
            KP kp = new KP { NumerKP = "KP 7/2026", NrSystemowy = "[7]", Data = DateTime.Today, NazwaPelnaKontrahenta = "Zakład Łódzki",
                AdresKh = "ul. Krótka 2", MiastoKodKh = "90-001 Łódź", NipKh = "987-654-32-10", PeselKh = "", Tytulem = "Zapłata za FS 12/2026",
                NumerNaleznosci = "FS 12/2026", WartoscPoczatkowaWaluta = 150m };

            // The template is picked by document type and by its display name.
            string wydruk = GeneratorWydrukow.GenerujWydrukKP(kp, Wzorce.ZwrocWzorzec(DokumentEnum.KP, "Wzorzec lokalny (40 kolumn)"), Podmiot());

            Assert.Contains("KP 7/2026", wydruk);
            Assert.Contains("Zakład Łódzki", wydruk);
            Assert.Contains("Nr należności: FS 12/2026", wydruk);
            Assert.Contains("Wartość: 150,00 PLN", wydruk);
            // 150 spelled out in Polish, as the amount in words.
            Assert.Contains("Słownie: sto pięćdziesiąt", wydruk);
            // Lines are split on CRLF, so this checks each printed line against the template's 40
            // columns.
            Assert.True(wydruk.Split(new[] { "\r\n" }, StringSplitOptions.None).All(l => l.Length <= 40));
        }

        [Fact]
        public void Faktura_na_wzorcu_z_pliku_wzorcow_ma_kolumny_tabele_VAT_i_razem()
        {
            WzorzecWydruku wzorzec = Wzorce.ZwrocWzorzec(DokumentEnum.FS, "Wzorzec lokalny (80 kolumn)");
            Dokument dok = DokumentTesty.Faktura();
            foreach (Pozycja p in dok.Pozycje)
                p.Jm = "szt.";

            string wydruk = GeneratorWydrukow.GenerujWydruk(dok, wzorzec, Podmiot());

            Assert.Equal(80, wzorzec.SzerokoscWydruku);
            Assert.Contains("12/2026", wydruk);
            string[] linie = wydruk.Split(new[] { "\r\n" }, StringSplitOptions.None);
            // The two line totals, 25,62 and 108,00, add up to 133,62. That is the figure both the
            // RAZEM row and the amount due must end with.
            Assert.Contains(linie, l => l.StartsWith("1.   Śruba") && l.TrimEnd().EndsWith("25,62"));
            Assert.Contains(linie, l => l.StartsWith("2.   Wkręt") && l.TrimEnd().EndsWith("108,00"));
            Assert.Contains(linie, l => l.Contains("RAZEM:") && l.TrimEnd().EndsWith("133,62"));
            Assert.Contains(linie, l => l.StartsWith("Razem do zapłaty:") && l.EndsWith(" 133,62"));
            // 133,62 in words, the grosze as a fraction.
            Assert.Contains(linie, l => l.TrimEnd() == "Słownie: sto trzydzieści trzy  PLN 62/100");
            // Every line must fit within the template's declared width of 80.
            Assert.True(linie.All(l => l.Length <= 80));
        }

        [Fact]
        public void Wydruk_na_drukarce_tekstowej_dochodzi_do_portu_z_kodami_i_w_stronie_kodowej_1250()
        {
            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            // COM9 is a path in the test folder that the helper serves as a port; the helper
            // writes what it receives into COM9.txt. The old output file is deleted first, so the
            // poll below reads only this run's bytes.
            string port = Path.Combine(katalog, "COM9"), plik = Path.Combine(katalog, "COM9.txt");
            File.Delete(plik);
            Process drukarka = Process.Start(new ProcessStartInfo(Path.Combine(katalog, "drukarka"), "\"" + port + "\" \"" + plik + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Kept so the finally block can restore the setting for later tests.
            bool tekstowo = Settings.Wydruki_Tekstowo;
            try
            {
                // Waits for the helper's first line of output before anything opens the port.
                drukarka.StandardOutput.ReadLine();
                // A new local database, so the printer configuration saved below starts from
                // nothing.
                DataBase.DeleteDatabase();
                LocalDatabase.init(new DataBase());
                // Built without a server link, since printing here is local only.
                WydrukAPI api = new WydrukAPI(null, null);
                // As WydrukiSet saves it: the port, the control-code set (Epson LQ-100) by its id
                // and the code page; the next print uses what was saved.
                api.KonfiguracjaDrukarkiTekstowej = new Konfiguracja { Port = new SerialPort(port), KodySterujace = new KodySterujace { Id = 34 },
                    StronaKodowaDocelowa = "Strona kodowa Windows (bez konwersji)", CPI = Konfiguracja.CPIEnum.CPI17 };
                Settings.Wydruki_Tekstowo = true;
                StatusEventArgs koniec = null;
                // Keeps only the final status event, ok or error. Its Info becomes the assertion
                // message if the print failed. The test reads it right after the call, so it
                // relies on the final status having been raised by then.
                api.ZmianaStatusuDrukarki += (s, e) => { if (e.Status == StatusEnum.koniecOk || e.Status == StatusEnum.koniecBlad) koniec = e; };

                api.BiezacaDrukarka.RozpocznijDrukowanie("Zażółć gęślą jaźń\r\f", 1);

                Assert.True(koniec.Status == StatusEnum.koniecOk, koniec.Info);
                byte[] tekst = Encoding.GetEncoding(1250).GetBytes("Zażółć gęślą jaźń\r\f");
                byte[] wydruk = null;
                // The helper writes asynchronously, so the file is polled every 100 ms for up to 5
                // s. Polling stops once the file holds at least the text plus 4 bytes; the full
                // content is then compared byte for byte.
                for (int i = 0; i < 50 && (wydruk == null || wydruk.Length < tekst.Length + 4); i++, Thread.Sleep(100))
                    wydruk = File.ReadAllBytes(plik);
                // Reset (ESC @), 17 cpi (ESC P SI), the text, reset.
                Assert.Equal(new byte[] { 27, 64, 27, 80, 15 }.Concat(tekst).Concat(new byte[] { 27, 64 }).ToArray(), wydruk);
            }
            finally
            {
                // Restores the text-printer flag, stops the helper and closes the database opened
                // above, whether or not the test passed.
                Settings.Wydruki_Tekstowo = tekstowo;
                drukarka.Kill();
                LocalDatabase.DataBase.CloseDatabase();
            }
        }
        [Fact]
        public void Email_przez_serwer_zlecony_offline_wysylany_przy_nastepnym_logowaniu()
        {
            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            // A mail folder of this test's own, emptied first, so the files counted at the end
            // come only from this run.
            string poczta = Path.Combine(katalog, "poczta-wydruki");
            if (Directory.Exists(poczta))
                Directory.Delete(poczta, true);
            SerwerOrb serwer = Online.Uruchom(Online.Dane(poczta));
            try
            {
                // An invoice kept on the server.
                SubiektGTConnection inna = new SubiektGTConnection();
                // A separate connection issues the invoice: 3 at 4 gives 12 in cash. Element 1 of
                // the result is the document's id as a string.
                Assert.True(inna.Connect("127.0.0.1", serwer.Port));
                inna.WersjaSerwera();
                inna.Loguj("tajne123");
                Dokument dok = new Dokument { GUID = Guid.NewGuid().ToString(), KontrahentId = 1, NazwaPelnaKontrahenta = "Hurtownia Łąka Sp. z o.o.",
                    PlatnoscGotowkaKwota = 12m, Pozycje = new System.Collections.ArrayList() };
                dok.SetDokTyp(DokumentEnum.FS);
                dok.Pozycje.Add(new Pozycja { TowarId = 2, TwNazwa = "Cukier biały 1 kg", Jm = "szt.", Ilosc = 3, CenaBruttoPrzedRabatem = 4m });
                int dokId = int.Parse((string)inna.WystawDokumentSprzedazy(dok)[1]);
                inna.closeConnection();

                // The device works offline (as after an offline login at TitleForm) with the server's
                // e-mail permission from its last online login. A blocked login keeps every login
                // thread, also those of earlier starts of the program, from the server meanwhile.
                TempData.Blocked = true;
                Thread.Sleep(500);
                // A fresh local database with the server's address and the permissions a past
                // online login would have left. The password is stored locally, so the offline
                // login below can check it and returns 0.
                DataBase.DeleteDatabase();
                DataProvider.Start();
                UserInfo.IP = "127.0.0.1";
                UserInfo.Port = serwer.Port;
                UserInfo.DataBaseGUID = "";
                UserInfo.EmailOK = true;
                UserInfo.SlownikiIParametryOK = true;
                DataBase db = new DataBase();
                db.UstawHasloUzytkownika("tajne123");
                db.CloseDatabase();
                Assert.Equal(0, DataProvider.Loguj("tajne123", new System.Windows.Forms.Form()));

                // Offline, the send returns false and nothing reaches the server's mail folder
                // yet. The request waits on the device; the final check expects the local e-mail
                // table empty once it has been sent.
                Assert.False(DataProvider.DokAPI.WyslijEmail(dokId, "biuro@laka.example", false));
                Assert.False(Directory.Exists(poczta));

                // The next start of the program, the server in reach: it connects, and the login on the
                // start screen sends what waited.
                DataProvider.ConnProvider.Disconnect();
                // The link and provider are closed and the settings saved, so the next start
                // begins from them as a new run of the program would.
                DataProvider.Close();
                UserInfo.Save();
                Online.ZalogujOnline(serwer.Port);

                // Exactly one mail, to the address given offline. It carries the number the server
                // gave the invoice, its product and its 12,00 total.
                string[] wyslane = Directory.GetFiles(poczta, "*.eml");
                Assert.Single(wyslane);
                string mail = File.ReadAllText(wyslane[0]);
                Assert.Contains("To: biuro@laka.example", mail);
                Assert.Contains("FS 1/MAG/" + DateTime.Today.Year, mail);
                Assert.Contains("Cukier biały 1 kg", mail);
                Assert.Contains("12,00", mail);
                Assert.Equal(0, LocalDatabase.Email.GetEmails().Rows.Count);
            }
            finally
            {
                // The null checks cover a failure before the provider or the database existed. The
                // device stops working online before its server is stopped.
                if (DataProvider.ConnProvider != null)
                    DataProvider.ConnProvider.WorkOnLine = false;
                if (LocalDatabase.DataBase != null)
                    LocalDatabase.DataBase.CloseDatabase();
                serwer.Zatrzymaj();
                // Also when the test fails before the new start: later logins are not blocked.
                TempData.Blocked = false;
            }
        }
    }
}
