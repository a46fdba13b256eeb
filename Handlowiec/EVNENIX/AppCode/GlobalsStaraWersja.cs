/*
 * Holds process-wide static settings: two Polish number-format cultures, version strings and the
 * display names of the trading system the client works with. The static constructor runs once
 * before first use. It removes digit grouping from the print culture, builds the version label
 * from the executing assembly's revision number, and picks either the Navireo or the Subiekt GT
 * set of names from Tools.Tools.JestNavireo. The name properties are read-only and return only
 * what that constructor set, while AllowConnection checks a dotted server version against the 1.4
 * threshold.
 */
using System;
using System.Globalization;

namespace EVNENIX.AppCode
{
	public static class Globals
	{
        //do kreowania odpowiedniej formy wyświetlania cyfr
		public static System.Globalization.CultureInfo ci = new CultureInfo("pl-PL");
        /// <summary>
        /// This is a separate instance from ci, so clearing its group separator in the static
        /// constructor affects only printed numbers, while ci keeps the standard Polish grouping.
        /// </summary>
        public static System.Globalization.CultureInfo ci_print = new CultureInfo("pl-PL");
		public static string ver;
        public static string WersjaKlienta = "1.4.0";
        public static int deltaPing = 60;
        public static int ErrorId;
        public static int liczbaStronWPorcji = 5;
        public static string emailPattern = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
        public static bool Beta = false;

        #region Systemy handlowe i ich nazwy
        public enum TypSystemuHandlowegoEnum
        {
            GT,
            Navireo
        }
        private static TypSystemuHandlowegoEnum typSystemHandlowego;
        public static TypSystemuHandlowegoEnum TypSystemHandlowego 
        {
            get
            {
                return typSystemHandlowego;
            }
        }

        static Globals()
        {
            ci_print.NumberFormat.NumberGroupSeparator = "";
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // For example, an assembly revision of 123 gives "1.4 build: 123 WM". WersjaKlienta is
            // a separate fixed string and does not follow the assembly.
            ver = "1.4 build: " + asm.GetName().Version.Revision + " WM";

            if (Tools.Tools.JestNavireo)
            {
                typSystemHandlowego = TypSystemuHandlowegoEnum.Navireo;
                nazwaAplikacji = "Navireo Sprzedaż mobilna";
                nazwaSerwera = "Serwer sprzedaży mobilnej";
                nazwaSystemuHandlowego = "Navireo";
                nazwaSerweraNarzednik = "Serwerem sprzedaży mobilnej";
                nazwaSerweraDopelniacz = "Serwera sprzedaży mobilnej";
                // Returning early means the Subiekt GT names below are assigned only when
                // JestNavireo is false.
                return;
            }
            
            typSystemHandlowego = TypSystemuHandlowegoEnum.GT;
            nazwaAplikacji = "mobilny Subiekt";
            nazwaSerwera = "Serwer mobilnego Subiekta";
            nazwaSerweraNarzednik = "Serwerem mobilnego Subiekta";
            nazwaSerweraDopelniacz = "Serwera mobilnego Subiekta";
            nazwaSystemuHandlowego = "Subiekt GT";

        }
        #endregion Systemy handlowe i ich nazwy

        #region NazwySystemu
        
        private static string nazwaAplikacji;
        public static string NazwaAplikacji
        {
            get
            {
                return nazwaAplikacji;
            }
        }

        private static string nazwaSerwera;
        public static string NazwaSerwera
        {
            get
            {
                return nazwaSerwera;
            }
        }

        private static string nazwaSerweraNarzednik;
        public static string NazwaSerweraNarzednik
        {
            get
            {
                return nazwaSerweraNarzednik;
            }
        }

        private static string nazwaSerweraDopelniacz;
        public static string NazwaSerweraDopelniacz
        {
            get
            {
                return nazwaSerweraDopelniacz;
            }
        }

        private static string nazwaSystemuHandlowego;
        public static string NazwaSystemuHandlowego
        {
            get
            {
                return nazwaSystemuHandlowego;
            }
        }

        #endregion NazwySystemu

        /// <summary>
        /// Allows any major version above 1, or a major version of 1 with a minor of 4 or more. For
        /// example, "1.4.7" and "2.0" return true, while "1.3.9" and "1" (minor defaults to 0)
        /// return false. int.Parse throws on a non-numeric part and on an empty string.
        /// </summary>
        public static bool AllowConnection(string serverVer)
        {
            string[] tabVer = serverVer.Split('.');
            int ver1 = int.Parse(tabVer[0]);
            int ver2 = tabVer.Length > 1 ? int.Parse(tabVer[1]) : 0;
            int ver3 = tabVer.Length > 2 ? int.Parse(tabVer[2]) : 0;

            if (ver1 > 1)
                return true;
            if (ver1 < 1)
                return false;
            //ver 1
            if (ver2 > 4)
                return true;
            if (ver2 < 4)
                return false;
            // Reached only when the version is exactly 1.4.x, whatever its third part.
            return true;
        }
    }
}
