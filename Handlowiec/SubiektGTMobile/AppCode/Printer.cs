/*
 * Sends text to a printer on a background thread through the PrintCE library and reports the
 * result through the static PrintingFinished event. PrintAsync stores the bytes, the target form
 * and the copy count in static fields, aborts any thread still running and starts
 * printThreadFunction, which reads those fields. The file overload reads a whole file and prints
 * one copy. The thread decodes the bytes as UTF-8, splits them into pages on form feeds, shows
 * progress in a TransparentMessageBox on the stored form, and raises the event with true on
 * success or false after an error. StopPrinting aborts the thread and raises false itself, because
 * the thread's abort path raises nothing.
 */
using System;
using System.Text;
using System.Threading;

using static EVNENIX.Forms;
using PrintCENET;

namespace SubiektGTMobile.AppCode
{
    public delegate void PrintingFinished(bool ok);

    public class Printer
    {

        #region Eventy

        /// <summary>
        /// Backing delegate for the event. The Synchronized accessors serialize subscribe and
        /// unsubscribe calls made from different threads.
        /// </summary>
        private static PrintingFinished printingFinishedHandlers;

        public static event PrintingFinished PrintingFinished
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { printingFinishedHandlers += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { printingFinishedHandlers -= value; }
        }

        #endregion Eventy

        private static Thread printingThread;
        private static byte[] data;
        private static EVNENIX.MasterForm form;
        private static int liczbaKopii = 1;

        /// <summary>
        /// Handlers run on the calling thread, which for success and error is the printing thread,
        /// not the UI thread. Nothing happens when there are no subscribers.
        /// </summary>
        private static void FirePrintingFinished(bool ok)
        {
            if (printingFinishedHandlers != null)
                printingFinishedHandlers(ok);
        }

        public static void PrintAsync(byte[] data, EVNENIX.MasterForm form, int liczbaKopii)
        {
            // Only one job runs at a time. The old thread is aborted before the shared static
            // fields are overwritten, because the worker reads them directly.
            if (printingThread != null)
                printingThread.Abort();

            Printer.data = data;
            Printer.form = form;
            Printer.liczbaKopii = liczbaKopii; 
            printingThread = new Thread(printThreadFunction);           
            printingThread.Start();
        }

        public static void PrintAsync(string filePath, EVNENIX.MasterForm form)
        {
            System.IO.FileStream fs = null;
            byte[] buff = null;
            try
            {
                fs = System.IO.File.OpenRead(filePath);
                buff = new byte[fs.Length];
                // The whole file is read in one call. Convert.ToInt32 throws for files longer than
                // int.MaxValue bytes, and open or read errors propagate to the caller after the
                // finally block closes the stream.
                fs.Read(buff, 0, Convert.ToInt32(fs.Length));
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            if (buff != null)
                PrintAsync(buff, form, 1);
        }

        public static void StopPrinting(EVNENIX.MasterForm form)
        {
            if (printingThread != null)
            {
                try
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(form, "Trwa przerywanie drukowania...", false, null);
                    printingThread.Abort();
                    // Clearing the reference makes a second StopPrinting call do nothing. The
                    // finally block hides the box and raises false even if Abort throws.
                    printingThread = null;
                }
                finally
                {
                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                    FirePrintingFinished(false);
                }
            }
        }

        private static void printThreadFunction()
        {
            PrintCE pCE = null;
            try
            {
                pCE = new PrintCE();
                EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(form, "Trwa przesyłanie danych do drukarki...", true, "Przerwij");
                pCE.SilentMode = true;
                pCE.Init("XXXX-XXXX-XXXX-XXXX");
                pCE.MeasureUnit = MeasureUnit.kInches;
                PrintCENET.PrintInfo pi = new PrintCENET.PrintInfo();
                pi.bottom_margin = 0;
                pi.color_mode = 0;
                pi.draft_mode = false;
                pi.end_page = -1;
                pi.left_margin = 0;
                pi.paper = 0;
                pi.port = EVNENIX.AppCode.Settings.Wydruki_portDrukarki;
                pi.portrait = true;
                pi.printer = EVNENIX.AppCode.Settings.Wydruki_drukarka;
                pi.right_margin = 0;
                pi.start_page = 0;
                pi.top_margin = 1200;
                if(!pCE.SilentPrintSetup(IntPtr.Zero, pi))
                {
                    pCE.UnInit();
                    throw new Exception("Nie udało się zainicjować drukarki. Sprawdź ustawienia wydruków");
                }
                pCE.FontName = EVNENIX.AppCode.Settings.FontNaWydruku;
                pCE.FontBold = false;
                pCE.FontSize = EVNENIX.AppCode.Settings.Wydruki_czcionka;
                UTF8Encoding utf = new UTF8Encoding();
                string dane = utf.GetString(data, 0, data.Length);
                // For example, "A\fB\f" splits into "A", "B" and "", and the empty trailing
                // segment is skipped below.
                string[] strony = dane.Split('\f');

                pCE.StartDoc();
                // Counts only non-empty pages for the "Strona x z y" progress text; in the example
                // above liczbaStron ends at 2.
                int liczbaStron = strony.Length;
                for (int i = 0; i < strony.Length;i++)
                {
                    if (strony[i].Length == 0)
                        liczbaStron--;
                }
                // Every copy sends all non-empty pages in order within the same document, and
                // counter restarts at 1 for each copy.
                for (int p = 0; p < liczbaKopii; p++)
                {
                    int counter = 1;
                    for (int i = 0; i < strony.Length; i++)
                    {
                        if (strony[i].Length > 0)
                        {
                            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(form, string.Format("Trwa przesyłanie danych do drukarki...\n\nStrona {0} z {1}\nKopia {2} z {3}", counter++, liczbaStron, p + 1, liczbaKopii), true, "Przerwij");
                            pCE.StartPage();
                            pCE.DrawText(strony[i], 0, 0);
                        }
                    }

                }
                pCE.EndDoc();
                EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                FirePrintingFinished(true);      
                if (pCE != null)
                    pCE.UnInit();
            }
            catch (ThreadAbortException)
            {
                if (pCE != null)
                {
                    pCE.EndDoc();
                    pCE.UnInit();
                }
            }
            catch (Exception exc)
            {
                if (pCE != null)
                {
                    pCE.EndDoc();
                    pCE.UnInit();
                }
                // The error is shown as a dialog on the stored form, and only then are subscribers
                // told the job failed.
                TransparentMessageBox.ShowDialogMessageBox(form, "Wystąpił błąd: \n" + exc.Message, 1, "Ok", null);
                FirePrintingFinished(false);      
            }
        }
    }
}
