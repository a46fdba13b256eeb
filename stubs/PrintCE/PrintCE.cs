// Stands in for PrintCENET.PrintCE, the PrintCE printing library: the printer is a file. Each
// document goes into its own text file in the Drukarka folder beside this library, its pages
// separated by a form feed, as a line printer would receive them.
using System;
using System.IO;
using System.Text;

namespace PrintCENET
{
    public class PrintCE
    {
        private bool zainicjowana;
        private StreamWriter dokument;
        private int strony;

        public bool SilentMode { get; set; }

        public MeasureUnit MeasureUnit { get; set; }

        public string FontName { get; set; }

        public bool FontBold { get; set; }

        public int FontSize { get; set; }

        public void Init(string licenseKey)
        {
            zainicjowana = true;
        }

        /// <summary>
        /// The driver's setup window; the file printer has nothing to set, so it is accepted as is.
        /// </summary>
        public bool SetupDlg(IntPtr owner)
        {
            return zainicjowana;
        }

        public bool SilentPrintSetup(IntPtr owner, PrintInfo info)
        {
            return zainicjowana && Enum.IsDefined(typeof(ASCII_PORT), info.port) && info.port != (int)ASCII_PORT.ASCII_NONE;
        }

        public void StartDoc()
        {
            if (!zainicjowana)
                throw new InvalidOperationException("Drukarka nie została zainicjowana.");
            EndDoc();
            string katalog = Path.Combine(Path.GetDirectoryName(typeof(PrintCE).Assembly.Location), "Drukarka");
            Directory.CreateDirectory(katalog);
            string plik = Path.Combine(katalog, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".txt");
            for (int i = 1; File.Exists(plik); i++)
                plik = Path.Combine(katalog, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + i + ".txt");
            dokument = new StreamWriter(plik, false, new UTF8Encoding(false));
            strony = 0;
        }

        public void StartPage()
        {
            if (dokument == null)
                throw new InvalidOperationException("Strona poza dokumentem.");
            if (strony++ > 0)
                dokument.Write('\f');
        }

        /// <summary>
        /// As the device's text drawing: "&amp;" marks the next character as a mnemonic and "&amp;&amp;"
        /// prints one "&amp;". The text starts at the page's top left on this printer.
        /// </summary>
        public void DrawText(string text, double x, double y)
        {
            if (dokument == null || strony == 0)
                throw new InvalidOperationException("Tekst poza stroną.");
            StringBuilder wydruk = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '&' && i + 1 < text.Length)
                    i++;
                wydruk.Append(text[i]);
            }
            dokument.Write(wydruk.ToString());
        }

        public void EndDoc()
        {
            if (dokument != null)
            {
                dokument.Close();
                dokument = null;
            }
        }

        public void UnInit()
        {
            EndDoc();
            zainicjowana = false;
        }
    }
}
