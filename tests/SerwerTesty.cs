using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Net.Sockets;
using EVNENIX.AppCode;
using Obiekty;
using Serwer;
using Xunit;

namespace Testy
{
    /// <summary>
    /// The program's server link (SubiektGTConnection over the ORB stand-in) against the stand-in
    /// server, started here on a free loopback port with the data file shipped beside it.
    /// </summary>
    public class SerwerTesty : IDisposable
    {
        SerwerOrb serwer;
        SubiektGTConnection polaczenie = new SubiektGTConnection();

        public SerwerTesty()
        {
            serwer = Online.Uruchom();
        }

        /// <summary>
        /// Closes the link before stopping the server, so the client does not outlive the server it
        /// talks to.
        /// </summary>
        public void Dispose()
        {
            polaczenie.closeConnection();
            serwer.Zatrzymaj();
        }

        /// <summary>
        /// The handshake the program needs before a login: the server must allow the connection and
        /// report a compatible trading system, and Globals.AllowConnection must accept its product
        /// version.
        /// </summary>
        void Polacz()
        {
            Assert.True(polaczenie.Connect("127.0.0.1", serwer.Port));
            serwer.test.APPVersion wersja = polaczenie.WersjaSerwera();
            Assert.True(wersja.ServerAllowConnection && wersja.SystemHandlowyZgodny && Globals.AllowConnection(wersja.ProductVersion));
        }

        [Fact]
        public void Logowanie_szukanie_kontrahenta_porcjami_i_dokument_wyslany_potwierdzony_i_znaleziony()
        {
            Polacz();
            Assert.Equal("przedstawiciel", polaczenie.Loguj("tajne123"));

            // Two customers in Łódź, one per portion, by symbol: ŁĄKA, then MAŁY.
            ArrayList wynik = polaczenie.FindKontrahent(null, null, "łódź", null, -2, -1, 1);
            Assert.Equal(new ArrayList { 2, 2 }, wynik);
            Assert.Equal("MAŁY", polaczenie.GetMoreKontrahent(1, false).Rows[0]["Symbol"]);

            // Three at 4 gives 12, all on credit, which the found document later reports as still
            // to pay.
            Dokument dok = Cukier(DokumentEnum.FS, 3);
            ArrayList wystawiony = polaczenie.WystawDokumentSprzedazy(dok);
            Assert.Equal("FS 1/MAG/" + DateTime.Today.Year, wystawiony[0]);
            Assert.True(polaczenie.PotwierdzDokument(dok.GUID));

            Assert.Equal(new ArrayList { 1, 1 }, polaczenie.FindDokument(DateTime.Today.AddDays(-1), DateTime.Today, 1, -1, 0, true, false, true, 0, 10));
            DataRow znaleziony = polaczenie.GetMoreDokument(0).Rows[0];
            Assert.Equal(wystawiony[0], znaleziony["NrPelny"]);
            Assert.Equal(int.Parse((string)wystawiony[1]), znaleziony["Id"]);
            Assert.Equal(12m, znaleziony["PozostaloDoZaplaty"]);

            // An order reserves its quantity; the first document fulfilling it releases it once.
            int zamowienie = int.Parse((string)polaczenie.WystawDokumentSprzedazy(Cukier(DokumentEnum.ZK, 9))[1]);
            // The data already holds 10 reserved, so the order of 9 raises it to 19. The first
            // fulfilling FS releases the 9, giving 10. The second FS, also linked to the order,
            // leaves it at 10, and the order ends fulfilled.
            Assert.Equal(19m, polaczenie.ViewTowarDetails(2).IloscZarezerwowana);
            for (int i = 0; i < 2; i++)
            {
                Dokument realizacja = Cukier(DokumentEnum.FS, 9);
                realizacja.Realizowany = zamowienie;
                polaczenie.WystawDokumentSprzedazy(realizacja);
            }
            Assert.Equal(10m, polaczenie.ViewTowarDetails(2).IloscZarezerwowana);
            Assert.Equal((int)StatusDokumentuEnum.Zrealizowany, polaczenie.ViewDokumentDetails(zamowienie).StatusDokumentu);
        }

        /// <summary>
        /// Builds one sale of the given type for customer 1, with a single line of product 2 at
        /// gross 4. The whole value, 4 times the quantity, goes on credit due in 14 days, and each
        /// call gets a new GUID.
        /// </summary>
        static Dokument Cukier(DokumentEnum typ, decimal ilosc)
        {
            Dokument dok = new Dokument { GUID = Guid.NewGuid().ToString(), KontrahentId = 1, NazwaPelnaKontrahenta = "Hurtownia Łąka Sp. z o.o.",
                PlatnoscKredytKwota = 4m * ilosc, PlatnoscKredytTerminRealizacji = DateTime.Today.AddDays(14), Pozycje = new ArrayList() };
            dok.SetDokTyp(typ);
            dok.Pozycje.Add(new Pozycja { TowarId = 2, TwNazwa = "Cukier biały 1 kg", Jm = "szt.", Ilosc = ilosc, CenaBruttoPrzedRabatem = 4m });
            return dok;
        }

        [Fact]
        public void Connect_bez_serwera_na_porcie_zwraca_false()
        {
            // Port 0 lets the system pick a free loopback port. Stopping the listener at once
            // leaves that port with nothing listening when Connect tries it.
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            Assert.False(polaczenie.Connect("127.0.0.1", port));
        }
    }
}
