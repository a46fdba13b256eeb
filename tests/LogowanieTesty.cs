using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using Serwer;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// The start of the program and the login, as MainMenu and TitleForm run them.
    /// </summary>
    public class LogowanieTesty
    {
        [Fact]
        public void Logowanie_zlym_i_dobrym_haslem_a_po_nim_offline_z_zapamietanym_haslem()
        {
            SerwerOrb serwer = Online.Uruchom();
            Form okno = new Form();

            Online.StartProgramu(serwer.Port);
            // The server's error, as the start screen shows it.
            ServerException e = Assert.Throws<ServerException>(() => DataProvider.Loguj("zle", okno));
            Assert.Equal("Loguj", e.Message);
            Assert.Equal("Nieprawidłowe hasło.", Common.Errors.ErrorList[e.SerwerError.ErrorId]);
            Assert.Equal(0, DataProvider.Loguj("tajne123", okno));

            // The next start of the program, with the server gone.
            Online.Zatrzymaj(serwer);
            DataProvider.Start();
            Assert.Equal(1, DataProvider.Loguj("zle", okno));
            Assert.Equal(0, DataProvider.Loguj("tajne123", okno));

            // The next start after an update of the program, with the copy of the database that
            // an earlier conversion left: the login converts the database and keeps it.
            string baza = LocalDatabase.DataBase.Path;
            File.Copy(baza, baza.Replace(".sdf", "_kopia.sdf"), true);
            UserInfo.WersjaProgramu = "1.6.0";
            UserInfo.Save();
            DataProvider.Start();
            Timer ok = new Timer { Interval = 100 };
            ok.Tick += delegate
            {
                if ((bool)Ekran.Pole(Forms.TransparentMessageBox, "dialogResultNotSet"))
                    Forms.TransparentMessageBox.DialogResult = DialogResult.OK;
            };
            ok.Start();
            Assert.Equal(0, DataProvider.Loguj("tajne123", okno));
            ok.Dispose();
            Assert.Equal(Globals.WersjaKlienta, UserInfo.WersjaProgramu);
            // No login thread of this start reaches a later test's server.
            TempData.CanLogIn = false;
            DataProvider.ConnProvider.Disconnect();
        }

        [Fact]
        public void Glowne_okno_programu_otwiera_ekran_logowania()
        {
            EVNENIX.MainMenu menu = Forms.GetMainMenuForm();
            TitleForm logowanie = null;
            bool zalogujJest = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                logowanie = Application.OpenForms.OfType<TitleForm>().FirstOrDefault();
                if (logowanie == null) return;
                timer.Stop();
                zalogujJest = logowanie.Controls.Find("btOK", true).Any(c => c.Visible);
                logowanie.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            menu.Show();
            timer.Dispose();
            menu.Hide();

            Assert.NotNull(logowanie);
            Assert.True(zalogujJest);
        }
    }
}
