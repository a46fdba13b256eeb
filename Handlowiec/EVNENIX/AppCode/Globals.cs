/*
 * Holds application-wide static settings: the version strings, two Polish cultures, and the name
 * texts that the static constructor picks once according to Tools.Tools.JestNavireo. The static
 * constructor runs before any member is first used, so ver, TypSystemHandlowego and the name
 * properties are filled before any caller can read them, and no shown code changes them
 * afterwards. AllowConnection compares a server version string with a fixed threshold of 1.7 to
 * decide whether a connection is accepted.
 */
using System;
using System.Globalization;
using System.Reflection;


namespace EVNENIX.AppCode
{
    public static class Globals
    {

        public enum TypSystemuHandlowegoEnum { GT = 0, Navireo = 1 }

        public static string ver;//Wersja programu
        public static CultureInfo ci = new CultureInfo("pl-PL");//Kultura
        /// <summary>
        /// The static constructor clears the group separator only on this copy, so numbers
        /// formatted with it print as 1234,56 with no separator between thousands; ci keeps the
        /// culture's default grouping.
        /// </summary>
        public static CultureInfo ci_print = new CultureInfo("pl-PL");//Kultura

        public static string WersjaKlienta = "1.7.0";

        public static int deltaPing = 60;

        public static int ErrorId;//Id ostatniego błędu
        public static int liczbaStronWPorcji = 5;

        /// <summary>
        /// The pattern has no ^ or $ anchors, so a regex match succeeds whenever an address appears
        /// anywhere inside the tested text.
        /// </summary>
        public static string emailPattern = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";

        public static bool Beta = false;

        /// <summary>
        /// Only the static constructor writes these fields, and the properties below expose them
        /// without setters.
        /// </summary>
        private static TypSystemuHandlowegoEnum typSystemHandlowego;
        private static string nazwaAplikacji;
        private static string nazwaSerwera;
        private static string nazwaSystemuHandlowego;
        private static string nazwaSerweraNarzednik;
        private static string nazwaSerweraDopelniacz;

        public static TypSystemuHandlowegoEnum TypSystemHandlowego
        {
            get { return Globals.typSystemHandlowego; }
        }

        public static string NazwaAplikacji
        {
            get { return nazwaAplikacji; }
        }

        public static string NazwaSerwera
        {
            get { return nazwaSerwera; }
        }

        public static string NazwaSerweraNarzednik
        {
            get { return nazwaSerweraNarzednik; }
        }

        public static string NazwaSerweraDopelniacz
        {
            get { return nazwaSerweraDopelniacz; }
        }

        public static string NazwaSystemuHandlowego
        {
            get { return nazwaSystemuHandlowego; }
        }

        static Globals()
        {
                ci_print.NumberFormat.NumberGroupSeparator = "";
                Assembly execAssm = Assembly.GetExecutingAssembly();
                ver = "1.7 build: " + execAssm.GetName().Version.Revision.ToString() + " WM";
                if(Tools.Tools.JestNavireo)
                {
                    typSystemHandlowego = TypSystemuHandlowegoEnum.Navireo;
                    nazwaAplikacji =  "Navireo Sprzedaż mobilna";
                    nazwaSerwera = "Serwer sprzedaży mobilnej";
                    nazwaSystemuHandlowego = "Navireo";
                    nazwaSerweraNarzednik = "Serwerem sprzedaży mobilnej";
                    nazwaSerweraDopelniacz = "Serwera sprzedaży mobilnej";
                }
                else
                {
                    typSystemHandlowego = TypSystemuHandlowegoEnum.GT;
                    nazwaAplikacji = "mobilny Subiekt";
                    nazwaSerwera = "Serwer mobilnego Subiekta";
                    nazwaSerweraNarzednik = "Serwerem mobilnego Subiekta";
                    nazwaSerweraDopelniacz = "Serwera mobilnego Subiekta"; 
                    nazwaSystemuHandlowego = "Subiekt GT";
                }
        }

        public static bool AllowConnection(string serverVer)
        {
           
                // Expects a dotted version, and a missing minor or revision part counts as 0. A
                // non-numeric part or an empty string makes int.Parse throw FormatException, and a
                // null argument throws before any parsing.
                string[] temp = serverVer.Split('.');
                int major = int.Parse(temp[0]);
                int minor = temp.Length > 1 ? int.Parse(temp[1]) : 0;
                int revision = temp.Length > 2 ? int.Parse(temp[2]) : 0;

                // Only major and minor decide the result: a major above 1 allows, a major below 1
                // refuses, and with major 1 any minor of 7 or more allows. So 2.0 and 1.7 pass
                // while 1.6.9 fails, and the revision plays no part.
                if( major > 1)
                {
                    return true;
                }
                else if (major < 1)
                {
                    return false;
                }
                else
                {
                    if (minor > 7)
                    {
                        return true;
                    }
                    else if(minor < 7)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
        }
    }
}
