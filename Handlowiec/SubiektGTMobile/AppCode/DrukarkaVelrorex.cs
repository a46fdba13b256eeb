/*
 * Prints text through the PrintCENET PrintCE library and reports every outcome through the
 * ZmianaStatusu event rather than by return value or exception. RozpocznijDrukowanie stores the
 * text and copy count in fields and runs funkcjaDrukujaca on the calling thread, so it returns
 * only once printing has finished, failed or been aborted. The text is split into pages at form
 * feed characters and empty pages are skipped. For every copy, each remaining page gets its own
 * StartPage and is drawn at the origin. PrzerwijDrukowanie only sets a flag, and the print loop
 * reads that flag before each copy.
 */
using System;
using System.Threading;
using Wydruki;

namespace SubiektGTMobile.AppCode
{
    public class DrukarkaVelrorex : DrukarkaBase
    {
        /// <summary>
        /// Handlers run synchronously on the printing thread; Info may be null when only the status
        /// matters.
        /// </summary>
        public event EventHandler<StatusEventArgs> ZmianaStatusu;

        string tekst;
        int liczbaKopii = 1;
        /// <summary>
        /// Read by the copy loop before each copy, and cleared at the start of every
        /// RozpocznijDrukowanie.
        /// </summary>
        bool przerwij = false;

        private void OdpalZmianeStatusu(string info, StatusEnum status)
        {
            if (ZmianaStatusu != null)
                ZmianaStatusu(this, new StatusEventArgs(info, status));
        }


        public override void RozpocznijDrukowanie(string tekst, int liczbaKopii)
        {
            OdpalZmianeStatusu("Rozpoczynanie drukowania...", StatusEnum.drukuje);
            // Clearing the flag here keeps an abort from an earlier print from stopping this one
            // at its first copy.
            przerwij = false;
            // Each '&' is doubled once here, and funkcjaDrukujaca draws from this stored field, so
            // "A&B" reaches DrawText as "A&&B".
            this.tekst = tekst.Replace("&", "&&"); ;
            this.liczbaKopii = liczbaKopii;

            // Runs synchronously; funkcjaDrukujaca catches every exception, so callers learn the
            // result only from the final status event.
            funkcjaDrukujaca();
        }

        public override void PrzerwijDrukowanie()
        {
            // Printing runs inside RozpocznijDrukowanie, so this takes effect only when called
            // from another thread or from a status handler; a copy already being sent still
            // finishes.
            przerwij = true;
            OdpalZmianeStatusu(null, StatusEnum.trwaPrzerywanie);
        }

        /// <summary>
        /// Pokazuje standardowe okno sterownika drukarki
        /// </summary>
        /// <param name="okno"></param>
        /// <returns></returns>
        public bool PokazOknoSterownika(IntPtr okno)
        {
            PrintCENET.PrintCE printce = null;
            // The library is initialised before the dialog, and the finally block releases it
            // whether SetupDlg returns or throws.
            try
            {
                printce = new PrintCENET.PrintCE();
                printce.Init("PRINTCE-LICENSE-KEY");
                return printce.SetupDlg(IntPtr.Zero);
            }
            finally
            {
                if (printce != null)
                    printce.UnInit();
            }
        }
        /// <summary>
        /// Funkcja tworząca i wysyłająca wiadomość do drukarki.
        /// </summary>
        private void funkcjaDrukujaca()
        {
            PrintCENET.PrintCE printce = null;
            try
            {
                printce = new PrintCENET.PrintCE();

                OdpalZmianeStatusu("Trwa przesyłanie danych do drukarki...", StatusEnum.drukuje);

                // Silent mode is set before Init so that it applies to the session Init opens.
                printce.SilentMode = true;
                printce.Init("PRINTCE-LICENSE-KEY");
                printce.MeasureUnit = PrintCENET.MeasureUnit.kInches;

                printce.FontName = EVNENIX.AppCode.Settings.FontNaWydruku;
                printce.FontBold = false;      

                printce.FontSize = EVNENIX.AppCode.Settings.Wydruki_czcionka;

               

                bool ustawienia = true;

                // The settings choose between letting the user pick the printer in the driver
                // dialog and a silent setup from the stored printer and port.
                if (EVNENIX.AppCode.Settings.Wydruki_PokazOknoSterownika)
                {
                    ustawienia = printce.SetupDlg(IntPtr.Zero);
                }
                else
                {
                    PrintCENET.PrintInfo info = new PrintCENET.PrintInfo();
                    info.bottom_margin = 0;
                    info.color_mode = 0;
                    info.draft_mode = false;
                    info.end_page = -1;
                    info.left_margin = 0;
                    info.paper = 0;
                    info.port = EVNENIX.AppCode.Settings.Wydruki_portDrukarki;
                    info.portrait = true;
                    info.printer = EVNENIX.AppCode.Settings.Wydruki_drukarka;
                    info.right_margin = 0;
                    info.start_page = 0;
                    info.top_margin = 1200;

                    // On failure the method reports koniecBlad and returns; the finally block
                    // still releases the library.
                    if (!printce.SilentPrintSetup(IntPtr.Zero, info))
                    {
                        OdpalZmianeStatusu("Nie udało się zainicjować drukarki. Sprawdź ustawienia wydruków", StatusEnum.koniecBlad);
                        return;
                    }
                }

                // ustawienia is false only when the driver dialog returned false, which is
                // reported as przerwano with nothing printed.
                if (ustawienia)
                {
                    // "A\fB\f" splits into "A", "B" and "", so liczbaStron ends as 2 and the
                    // progress reads "Strona 1 z 2" and "Strona 2 z 2".
                    string[] strony = tekst.Split('\f');

                    printce.StartDoc();
                    int liczbaStron = strony.Length;
                    for (int i = 0; i < strony.Length; i++)
                    {
                        if (strony[i].Length == 0)
                            liczbaStron--;
                    }

                    // The abort flag is checked only here, before each copy, so pages of a started
                    // copy are all sent.
                    for (int i = 0; i < liczbaKopii; i++)
                    {
                        if (przerwij)
                        {
                            OdpalZmianeStatusu(null, StatusEnum.przerwano);
                            return;
                        }
                        // Restarts for each copy and counts only non-empty pages, so its values
                        // match liczbaStron.
                        int aktualnaStrona = 1;
                        for (int x = 0; x < strony.Length; x++)
                        {
                            if (strony[x].Length > 0)
                            {
                                OdpalZmianeStatusu(string.Format("Trwa przesyłanie danych do drukarki...\n\nStrona {0} z {1}\nKopia {2} z {3}",
                                    aktualnaStrona++, liczbaStron, i + 1, liczbaKopii), StatusEnum.drukuje);

                                printce.StartPage();
                                printce.DrawText(strony[x],0,0);
                            }
                        }
                    }

                    printce.EndDoc();

                    OdpalZmianeStatusu(null, StatusEnum.koniecOk);
                }
                else
                    OdpalZmianeStatusu(null, StatusEnum.przerwano);
            }
            catch(Exception e)
            {
                // Any library or settings exception ends the print with koniecBlad carrying the
                // exception message.
                OdpalZmianeStatusu(e.Message, StatusEnum.koniecBlad);
            }
            finally
            {
                // Also reached after the early returns on setup failure or abort, so the document
                // is ended and the library released on every path.
                if (printce != null)
                {
                    printce.EndDoc();
                    printce.UnInit();
                }
            }
        }

        /// <summary>
        /// Walks the same copy and page loops and sends the same progress events, but only sleeps 3
        /// seconds per page instead of drawing anything.
        /// </summary>
        private void funkcjaDrukujaca2()
        {
            try
            {
                OdpalZmianeStatusu("Trwa przesyłanie danych do drukarki...", StatusEnum.drukuje);

                string[] strony = tekst.Split('\f');
                int liczbaStron = strony.Length;
                for (int i = 0;i < strony.Length; i++)
                {
                    if (strony[i].Length == 0)
                        liczbaStron--;
                }

                for (int i = 0; i < liczbaKopii; i++)
                {
                    if(przerwij)
                    {
                        OdpalZmianeStatusu(null, StatusEnum.przerwano);
                        return;
                    }
                    int aktualnaStrona = 1;
                    for (int x = 0; x < strony.Length; x++)
                    {
                        if (strony[x].Length > 0)
                        {
                            OdpalZmianeStatusu(string.Format("Trwa przesyłanie danych do drukarki...\n\nStrona {0} z {1}\nKopia {2} z {3}",
                                aktualnaStrona++, liczbaStron, i + 1, liczbaKopii), StatusEnum.drukuje);
                            Thread.Sleep(3000);
                        }
                    }
                }

                OdpalZmianeStatusu(null, StatusEnum.koniecOk);
            }
            catch(Exception e)
            {
                OdpalZmianeStatusu(e.Message, StatusEnum.koniecBlad);
            }
        }
    }
}
