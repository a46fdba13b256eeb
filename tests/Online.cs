using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EVNENIX.AppCode;
using Serwer;
using Xunit;

namespace Testy
{
    /// <summary>
    /// The stand-in server started here on a free loopback port, and the program's start and
    /// online login against it, as MainMenu and TitleForm run them.
    /// </summary>
    static class Online
    {
        /// <summary>
        /// The data file shipped beside the tests; e-mails go to poczta, by default the folder
        /// "poczta" beside it.
        /// </summary>
        public static Magazyn Dane(string poczta = null)
        {
            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            return Magazyn.Wczytaj(Path.Combine(katalog, "dane.txt"), poczta ?? Path.Combine(katalog, "poczta"));
        }

        /// <summary>
        /// Starts the server with magazyn (by default the shipped data) on a background thread.
        /// </summary>
        public static SerwerOrb Uruchom(Magazyn magazyn = null)
        {
            SerwerOrb serwer = new SerwerOrb(magazyn ?? Dane(), 0);
            new Thread(serwer.Obsluguj) { IsBackground = true }.Start();
            return serwer;
        }

        /// <summary>
        /// Waits up to 10 s for the program's link to the server.
        /// </summary>
        public static void Polaczony()
        {
            for (int i = 0; i < 100 && DataProvider.ConnProvider.ConnectionState != ConnectionStateEnum.CONNECTED; i++)
                Thread.Sleep(100);
            Assert.Equal(ConnectionStateEnum.CONNECTED, DataProvider.ConnProvider.ConnectionState);
        }

        /// <summary>
        /// A new start of the program with the server's address and port configured, online:
        /// nobody logged in yet this session and no login blocked. Returns once connected.
        /// </summary>
        public static void StartProgramu(int port)
        {
            UserInfo.Load();
            UserInfo.IP = "127.0.0.1";
            UserInfo.Port = port;
            UserInfo.Save();
            TempData.CanLogIn = false;
            TempData.Blocked = false;
            DataProvider.Start();
            DataProvider.ConnProvider.WorkOnLine = true;
            Polaczony();
        }

        /// <summary>
        /// StartProgramu, then the login on the start screen with the user's password.
        /// </summary>
        public static void ZalogujOnline(int port)
        {
            StartProgramu(port);
            Assert.Equal(0, DataProvider.Loguj("tajne123", new Form()));
        }

        /// <summary>
        /// A new user: no local data and no saved server settings, then ZalogujOnline. The login
        /// screen then builds the screens, which a new customer or an export reaches.
        /// </summary>
        public static void NowyUzytkownik(int port)
        {
            SubiektGTMobile.localDB.DataBase.DeleteDatabase();
            File.Delete(PDA.Path + "\\ServerSet.dat");
            ZalogujOnline(port);
            if (EVNENIX.Forms.Transakcja == null)
                EVNENIX.Forms.LoadAllForms(new Form());
        }

        /// <summary>
        /// Zatrzymaj, and the device forgets the server's address and port.
        /// </summary>
        public static void Zapomnij(SerwerOrb serwer)
        {
            Zatrzymaj(serwer);
            UserInfo.IP = "";
            UserInfo.Port = 0;
            File.Delete(PDA.Path + "\\ServerSet.dat");
        }

        /// <summary>
        /// The device drops its link and the server stops.
        /// </summary>
        public static void Zatrzymaj(SerwerOrb serwer)
        {
            DataProvider.ConnProvider.Disconnect();
            serwer.Zatrzymaj();
        }
    }
}
