/*
 * Holds the settings DrukarkaTekstowa reads when printing: the names of the source and target
 * character tables, the serial port, the control code set and the NLQ and pitch choices. The table
 * names are used as keys into StronaKodowa.Slownik, so they must match its keys exactly.
 */
using System.IO.Ports;

namespace Wydruki
{
    public class Konfiguracja
    {
        private string stronaKodowaZrodlowa;
        /// <summary>
        /// DrukarkaTekstowa opens, closes and disposes this port in every send.
        /// </summary>
        private SerialPort port;
        private KodySterujace kodySterujace;
        private string stronaKodowaDocelowa;
        private bool nlq;
        /// <summary>
        /// Defaults to CPI17, the first enum member, when never assigned.
        /// </summary>
        private CPIEnum cpi;
        private int liczbaWierszyNaStronie = 80;

        /// <summary>
        /// Zawiera informacje z jakiej tablicy kodowej dokonywana jest konwersja danych na wydruk
        /// </summary>
        public string StronaKodowaZrodlowa
        {
            get { return stronaKodowaZrodlowa; }
            set { stronaKodowaZrodlowa = value; }
        }

        public SerialPort Port
        {
            get { return port; }
            set { port = value; }
        }

        public KodySterujace KodySterujace
        {
            get { return kodySterujace; }
            set { kodySterujace = value; }
        }
        /// <summary>
        /// Zawiera tablicę kodową, na którą powinny zostać przekonwertowane dane wyjściowe
        /// </summary>
        public string StronaKodowaDocelowa
        {
            get { return stronaKodowaDocelowa; }
            set { stronaKodowaDocelowa = value; }
        }

        public bool NLQ
        {
            get { return nlq; }
            set { nlq = value; }
        }
        public CPIEnum CPI
        {
            get { return cpi; }
            set { cpi = value; }
        }
        public enum CPIEnum
        {
            CPI17,
            CPI20
        }
    }
}
