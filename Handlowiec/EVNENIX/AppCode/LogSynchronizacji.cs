/*
 * Holds one synchronization log entry, with its type, time, description and error list, and writes
 * it as a text file. The static constructor fixes the shared log folder once, and ZapiszDoPliku
 * saves the current values there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using static EVNENIX.AppCode.SynchronizationAPI;

namespace EVNENIX.AppCode
{
    public class LogSynchronizacji
    {
        #region Pola prywatne

            private string opis;
            private TypSynchronizacjiEnum typ;
            private List<Blad> bledy;
            private DateTime data;
            private static string katalog;

        #endregion

        #region Właściwości

            public string Opis
            {
                get { return opis; }
                set { opis = value; }
            }
            public TypSynchronizacjiEnum Typ
            {
                get { return typ; }
                set { typ = value; }
            }
            public List<Blad> Bledy
            {
                get { return bledy; }
                set { bledy = value; }
            }
            public DateTime Data
            {
                get { return data; }
                set { data = value; }
            }

            public static string Katalog
            {
                get { return LogSynchronizacji.katalog; }
                private set { LogSynchronizacji.katalog = value; }
            }

        #endregion

        #region Konstruktory

            /// <summary>
            /// Runs once before the class is first used. The folder is Logi inside an application
            /// folder under the Personal special folder, and it is created if missing so later
            /// writes need no check.
            /// </summary>
            static LogSynchronizacji()
            {
                string katalogApp = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Globals.NazwaAplikacji);
                LogSynchronizacji.Katalog = System.IO.Path.Combine(katalogApp, "Logi");
                if (!System.IO.Directory.Exists(LogSynchronizacji.Katalog))
                {
                    System.IO.Directory.CreateDirectory(LogSynchronizacji.Katalog);
                }
            }
            /// <summary>
            /// Starts with an empty error list so ZapiszDoPliku can enumerate it without a null
            /// check.
            /// </summary>
            public LogSynchronizacji()
            {
                this.Bledy = new List<Blad>();
            }

        #endregion

        #region Metody publiczne

            /// <summary>
            /// Names the file from Typ and Data to the minute, so two saves of the same type within
            /// one minute share a name and FileMode.Create overwrites the first. Writes the type,
            /// the date, the description and one line per error, and returns only the file name,
            /// not the full path.
            /// </summary>
            public string ZapiszDoPliku()
            {
                //Nazwa
                string nazwaPliku = string.Format("{0}_{1:yyyyMMdd_HHmm}.txt", this.Typ, this.Data);
                //Ścieżka
                
                string sciezkaPliku = Path.Combine(LogSynchronizacji.Katalog, nazwaPliku);

                using (StreamWriter sw = new StreamWriter(System.IO.File.Open(sciezkaPliku, System.IO.FileMode.Create, System.IO.FileAccess.Write)))
                {
                    //Utworzenie zawartości - ToString
                    sw.WriteLine(this.Typ.ToString());
                    sw.WriteLine(this.Data.ToString("d-MM-yyyy H:mm"));
                    sw.WriteLine(this.Opis);
                    foreach (Blad blad in this.Bledy)
                    {
                        sw.WriteLine(blad.ToString());
                    }
                }
                return nazwaPliku;
            }

        #endregion
    }
}
