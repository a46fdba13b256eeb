/*
 * Sends text to a printer on a serial port as raw bytes and reports progress through
 * ZmianaStatusu. Before sending, Polish letters are swapped character by character from the source
 * to the target code page table in StronaKodowa. Control codes from the configured KodySterujace
 * are then added at both ends, and the result is encoded with code page 1250. The same byte buffer
 * is written once per copy, and WyslijDoDrukarki opens and closes the configured port around each
 * write. Konfiguracja must be assigned before RozpocznijDrukowanie; all failures, including port
 * errors, end as a koniecBlad status rather than an exception.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;



namespace Wydruki
{
    public class DrukarkaTekstowa : DrukarkaBase
    {
        public event EventHandler<StatusEventArgs> ZmianaStatusu;

        /// <summary>
        /// Cleared by RozpocznijDrukowanie, set by PrzerwijDrukowanie, read before each copy.
        /// </summary>
        bool przerwij = false;
        string tekst;
        int liczbaKopii;
        /// <summary>
        /// Supplies the code page names, which must be keys in StronaKodowa.Slownik, plus the
        /// control codes and the serial port; a missing key throws and ends as koniecBlad.
        /// </summary>
        Konfiguracja konfiguracja;

        private void OdpalZmianeStatusu(string info, StatusEnum status)
        {
            if (ZmianaStatusu != null)
                ZmianaStatusu(this, new StatusEventArgs(info, status));
        }

        public Konfiguracja Konfiguracja
        {
            get { return konfiguracja; }
            set { konfiguracja = value; }
        }

        public override void RozpocznijDrukowanie(string tekst, int liczbaKopii)
        {
            OdpalZmianeStatusu("Rozpoczynanie drukowania...", StatusEnum.drukuje);
            przerwij = false;
            this.tekst = tekst;
            this.liczbaKopii = liczbaKopii;
            funkcjaDrukujaca();
        }
        /// <summary>
        /// Przygotowuje dane i wysyła je do drukarki w zadanej liczbie kopii
        /// </summary>
        private void funkcjaDrukujaca()
        {
            try
            {
                // Without this check the first property access below would throw, and the user
                // would see only the exception message.
                if (konfiguracja == null)
                {
                    OdpalZmianeStatusu("Brak konfiguracji drukarki tekstowej", StatusEnum.koniecBlad);
                    return;
                }
                // Characters are mapped before the control codes are added, so control characters
                // in the prefix or suffix are never altered by the mapping.
                string przetworzony = UstawPolskieZnaki(tekst);
                przetworzony = UstawZnakiSterujace(przetworzony);
                byte[] dane = ZamienNaByte(przetworzony);
                OdpalZmianeStatusu("Trwa przesyłanie danych do drukarki...", StatusEnum.drukuje);
                // Each copy resends the whole buffer, including the reset codes at both ends, so
                // every copy starts and ends from a reset printer.
                for (int i = 0; i < liczbaKopii; i++)
                {
                    if (przerwij)
                    {
                        OdpalZmianeStatusu(null, StatusEnum.przerwano);
                        return;
                    }
                    OdpalZmianeStatusu(string.Format("Trwa przesyłanie danych do drukarki...\nKopia {0} z {1}",i+1,liczbaKopii), StatusEnum.drukuje);
                    WyslijDoDrukarki(dane);
                }
                OdpalZmianeStatusu(null, StatusEnum.koniecOk);
            }
            catch (Exception e)
            {
                OdpalZmianeStatusu(e.Message, StatusEnum.koniecBlad);
            }
        }
        private byte[] ZamienNaByte(string napis)
        {
            // The target table characters go through code page 1250 here, so the bytes sent are
            // whatever that code page assigns to them.
            return Encoding.GetEncoding(1250).GetBytes(napis);
        }
        /// <summary>
        /// Zamienia polskie znaki na znaki zgodne ze słownikiem
        /// </summary>
        /// <param name="calosc"></param>
        /// <returns></returns>
        private string UstawPolskieZnaki(string calosc)
        {         
            // Both strings are indexed up to IloscZnakow, so each must be at least that long or
            // the indexing throws.
            string ze = StronaKodowa.Slownik[konfiguracja.StronaKodowaZrodlowa];
            string na = StronaKodowa.Slownik[konfiguracja.StronaKodowaDocelowa];
            for (int i = 0; i < StronaKodowa.IloscZnakow; i++)
            {
                // Replacements run in table order on the already changed text. From the Windows
                // table to the ASCII table, 'Ą' at index 0 becomes 'A' and 'ł' at index 12 becomes
                // 'l'.
                calosc = calosc.Replace(ze[i], na[i]); 
            }
            return calosc; 
        }
        /// <summary>
        /// W ograniczony sposób ustawia znaki sterujące na dokumencie
        /// Dodaje prefix na początek dokumentu
        /// Dodaje sufix na końcu dokumntu
        /// </summary>
        /// <param name="dokument"></param>
        private string UstawZnakiSterujace(string dokument)
        {
            string prefix = string.Empty;
            string sufix = string.Empty;
            // ZwrocKodySterujace turns comma separated decimals into characters, so "65,66" gives
            // "AB"; parts that do not parse are skipped.
            KodySterujace ks = konfiguracja.KodySterujace;

            prefix += ks.ZwrocKodySterujace(ks.ResetOn);
            
            if(konfiguracja.NLQ)
                prefix +=ks.ZwrocKodySterujace(ks.NlqOn);
            // Any CPI value other than CPI17 selects the 20 characters per inch codes.
            if(konfiguracja.CPI == Konfiguracja.CPIEnum.CPI17)
                prefix += ks.ZwrocKodySterujace(ks.CPI17On);
            else
                prefix += ks.ZwrocKodySterujace(ks.CPI20On);
            
            sufix += ks.ZwrocKodySterujace(ks.ResetOn);


            // The layout is reset, optional NLQ, pitch codes, then the document, then a closing
            // reset.
            dokument = prefix + dokument + sufix;
            return dokument;
        }
        /// <summary>
        /// Repeats the page and copy progress loop with a 3 second pause per page and writes
        /// nothing to the port.
        /// </summary>
        private void funkcjaDrukujaca2()
        {
            try
            {
                OdpalZmianeStatusu("Trwa przesyłanie danych do drukarki...", StatusEnum.drukuje);

                string[] strony = tekst.Split('\f');
                int liczbaStron = strony.Length;
                for (int i = 0; i < strony.Length; i++)
                {
                    if (strony[i].Length == 0)
                        liczbaStron--;
                }

                for (int i = 0; i < liczbaKopii; i++)
                {
                    if (przerwij)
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
            catch (Exception e)
            {
                OdpalZmianeStatusu(e.Message, StatusEnum.koniecBlad);
            }
        }

        /// <summary>
        /// Wysyła dane na drukarkę podpiętą pod wybrany port
        /// </summary>
        /// <param name="dane"></param>
        private void WyslijDoDrukarki(byte[] dane)
        {
            // A port left open is closed and reopened, and the code waits 500 ms after opening
            // before writing.
            SerialPort port = konfiguracja.Port;
            try
            {
                if (port.IsOpen)
                {
                    port.Close();
                }
                port.Open();
                Thread.Sleep(500);
            }
            catch(Exception ex) 
            {
                // Open errors are rethrown with a prefixed message and the original as inner
                // exception, so funkcjaDrukujaca reports them as koniecBlad.
                throw new Exception("Błąd przy otwieraniu portu drukarki: "+ex.Message, ex); 
            }

            // The SposobTransmisji setting picks one Write of the whole buffer or a byte-by-byte
            // loop over BaseStream; the finally below closes and disposes the port on every path.
            try
            {
                if (EVNENIX.AppCode.Settings.SposobTransmisji)
                    port.Write(dane, 0, dane.Length);
                else
                    for (int i = 0; i < dane.Length; i++)
                    {
                        port.BaseStream.WriteByte(dane[i]);
                    }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd przy przesyłaniu danych do drukarki: " + ex.Message, ex);
            }
            finally { if(port.IsOpen) port.Close(); port.Dispose(); }
        }

        /// <summary>
        /// Metoda przerywa próby połączenia z drukarką tekstową
        /// </summary>
        public override void PrzerwijDrukowanie()
        {
            // The flag is read only before each copy, so a copy already being written completes.
            przerwij = true;
            OdpalZmianeStatusu(null, StatusEnum.trwaPrzerywanie);
        }
    }
}
