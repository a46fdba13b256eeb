/*
 * Event arguments carrying a path string, stored by the constructor in the settable Sciezka
 * property.
 */
using System;

namespace Wydruki
{
    public class UtworzonoWydrukEventArgs : EventArgs
    {
        private string sciezka;

        public string Sciezka
        {
            get { return sciezka; }
            set { sciezka = value; }
        }

        public UtworzonoWydrukEventArgs(string sciezka)
        {
            this.Sciezka = sciezka;
        }
    }
}
