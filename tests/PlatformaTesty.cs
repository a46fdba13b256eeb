using System;
using System.IO;
using EVNENIX.AppCode;
using SubiektGTMobile.AppCode;
using Xunit;

namespace Testy
{
    // Runs with MONO_IOMAP=all from Testy.runsettings: PDA.Path is the program's folder in the
    // device's backslash form.
    public class PlatformaTesty
    {
        [Fact]
        public void BitmapProvider_wypelnia_sloty_z_zasobow()
        {
            BitmapProvider.Initialize();

            Assert.All(BitmapProvider.bitmaps, b => Assert.NotNull(b));
            Assert.Equal(new System.Drawing.Size(120, 40), BitmapProvider.bitmaps[0].Size);
            Assert.All(BitmapProvider.bitmapArrays, a => Assert.NotNull(a));
            // The grid sheet is the transparent key's green, read back as RGB565 2016.
            Assert.Equal(45 * 45, BitmapProvider.bitmapArrays[0].Length);
            Assert.All(BitmapProvider.bitmapArrays[0], p => Assert.Equal(2016, p));
        }

        [Fact]
        public void Settings_zapisuje_i_wczytuje_plik_w_katalogu_programu()
        {
            string plik = Path.Combine(Path.GetDirectoryName(typeof(PDA).Assembly.Location), "Settings.dat");
            bool online = Settings.Online_PoWlaczeniu;
            try
            {
                Settings.Online_PoWlaczeniu = !online;
                Settings.SaveToFile();
                Assert.True(File.Exists(plik));

                Settings.Online_PoWlaczeniu = online;
                Settings.Load();
                Assert.Equal(!online, Settings.Online_PoWlaczeniu);
            }
            finally
            {
                Settings.Online_PoWlaczeniu = online;
                File.Delete(plik);
            }
        }
    }
}
