using System;
using System.Data;
using System.Linq;
using System.Reflection;
using EVNENIX;
using EVNENIX.AppCode;
using Obiekty;
using Serwer;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Products as the product list (TowaryMain) and its details reach them: online against the
    /// stand-in server started here, then offline from what the online calls left in the local
    /// database.
    /// </summary>
    public class TowaryTesty : IDisposable
    {
        SerwerOrb serwer;

        public TowaryTesty()
        {
            serwer = Online.Uruchom();
            // A new start of the program on a new device: nobody logged in yet, no local data.
            DataBase.DeleteDatabase();
            Online.ZalogujOnline(serwer.Port);
        }

        public void Dispose()
        {
            Online.Zatrzymaj(serwer);
            TempData.CanLogIn = false;
        }

        /// <summary>
        /// The server is gone, as when the device loses its network.
        /// </summary>
        void BezSerwera()
        {
            Online.Zatrzymaj(serwer);
        }

        /// <summary>
        /// The search of the list view as its search icon and parameters set it, symbols found.
        /// </summary>
        static string[] Szukaj(TowaryMain lista, string klucz, bool nieZerowe)
        {
            Settings.TowarFind_key = klucz;
            Settings.TowarFind_nieZerowe = nieZerowe;
            typeof(TowaryMain).GetMethod("Find", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lista, new object[] { false, 0, false });
            DataTable t = (DataTable)Ekran.Pole(lista, "dataTableFind");
            return t == null ? new string[0] : t.Rows.Cast<DataRow>().Select(r => (string)r["Symbol"]).ToArray();
        }

        [Fact]
        public void Szukanie_online_i_offline_znajduje_po_kluczu_i_pomija_zerowy_stan_gdy_tak_ustawiono()
        {
            Assert.NotNull(Forms.TransparentMessageBox);
            Settings.TowarFind_useInstynkt = false;
            Settings.TowarFind_useNazwa = true;
            Settings.TowarFind_useOpis = false;
            Settings.TowarFind_rodzaj = -1;
            Settings.TowarFind_grupa = -2;
            TowaryMain lista = new TowaryMain();

            Assert.Equal(new[] { "ŻURAWINA", "ŻUREK" }, Szukaj(lista, "żur", false));
            Assert.Equal(new[] { "ŻUREK" }, Szukaj(lista, "żur", true));

            // Viewing both keeps them on the device.
            DataProvider.TwAPI.ViewTowarDetails(7, false);
            DataProvider.TwAPI.ViewTowarDetails(8, false);
            BezSerwera();

            Assert.Equal(new[] { "ŻURAWINA", "ŻUREK" }, Szukaj(lista, "ŻUR", false));
            Assert.Equal(new[] { "ŻUREK" }, Szukaj(lista, "ŻUR", true));
            // Split into words, as in instynkt mode, the spaces around the key add no word that
            // matches every product.
            bool ucieto;
            DataTable slowa = DataProvider.TwAPI.FindTowarLocal(" żurek ", -1, -2, null, false, true, out ucieto, true, Settings.Grid_PoziomCenyId, true);
            Assert.Equal(new[] { "ŻUREK" }, slowa.Rows.Cast<DataRow>().Select(r => (string)r["Symbol"]).ToArray());
        }

        [Fact]
        public void Szczegoly_towaru_niosa_cene_wybranego_poziomu_online_i_offline()
        {
            // Mąka: level 1 (retail) 2.78 / 3.00, level 2 (wholesale) 2.50 / 2.70.
            Towar online = DataProvider.TwAPI.ViewTowarDetails(1, false);
            Assert.Equal(2.50m, online.GetCena(true, 2));
            Assert.Equal(2.70m, online.GetCena(false, 2));
            Assert.Equal(3.00m, online.GetCena(false, 1));

            BezSerwera();
            Towar offline = DataProvider.TwAPI.ViewTowarDetails(1, false);
            Assert.Equal(2.50m, offline.GetCena(true, 2));
            Assert.Equal(2.70m, offline.GetCena(false, 2));
        }

        [Fact]
        public void Kod_kreskowy_daje_swoj_towar_online_i_offline_a_nieznany_mowi_ze_go_brak()
        {
            // Cukier has two codes; the second one is kept apart from the main one.
            Assert.Equal(2, DataProvider.TwAPI.ZwrocDaneTowaru("5900000000035").id);
            Exception ex = Assert.ThrowsAny<Exception>(() => DataProvider.TwAPI.ZwrocDaneTowaru("5900000000099"));
            Assert.Equal("Brak danych towaru o kodzie kreskowym 5900000000099", ex.Message);

            BezSerwera();
            Assert.Equal(2, DataProvider.TwAPI.ZwrocDaneTowaru("5900000000035").id);
            Assert.Equal(2, DataProvider.TwAPI.ZwrocDaneTowaru("5900000000028").id);
            Assert.ThrowsAny<Exception>(() => DataProvider.TwAPI.ZwrocDaneTowaru("5900000000099"));
        }
    }
}
