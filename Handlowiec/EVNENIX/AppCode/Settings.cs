/*
 * Holds the application's user settings as public static fields with built-in defaults, saves them
 * to a binary Settings.dat file in the PDA.Path folder, and manages a list of network printers
 * stored as values of one registry key under the current user. The static constructor fills the
 * per-document-type dictionaries and works out the printout folder. Load then replaces the
 * defaults with values from the file when it exists. SaveToFile and ReadFromFile must write and
 * read the same fields in the same order with the same binary types, because the file holds no
 * field names and no version marker. The printer methods share one registry layout: values Path0
 * to PathN-1, a Count value, and a SelPath value for the chosen printer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

using Microsoft.Win32;
using Tools;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing;
using Obiekty;

namespace EVNENIX.AppCode
{
    #region Settings
    /// <summary>
    /// Every member is static, so the whole process shares one set of values. A change made at run
    /// time reaches Settings.dat only when SaveToFile is next called.
    /// </summary>
    public class Settings
    {
        #region Sekcja z ustawieniami z pliku

        #region ======= Settings.dat =======
        /// <summary>
        /// SaveToFile stores this as its int value and ReadFromFile casts it back, so reordering or
        /// inserting members would change what saved files mean. The same holds for every enum
        /// declared here.
        /// </summary>
        public enum CompactShrinkEnum { Compact, Shrink }
        /// <summary>
        /// Shrink stays in effect until a file that contains this field is read. This field is in
        /// the last block but one that ReadFromFile reads.
        /// </summary>
        public static CompactShrinkEnum CompactCzyShrink = CompactShrinkEnum.Shrink;
        /// <summary>
        /// This flag and the next one are saved and read as a pair, after the mail mode and the
        /// account text.
        /// </summary>
        public static bool Transakcja_Ostrzegaj_Ilosc = true;
        public static bool Transakcja_Ostrzegaj_Poz = true;

        //Find - kontrahenci
        public static int KontrahentFind_cechaSerwer = -100;

        /// <summary>
        /// The contractor search flags go into the file in the order useInstynkt, useMiejscowosc,
        /// useNIP, useSymbol, useUlica, which is not the order they are declared in. Only the order
        /// in SaveToFile and ReadFromFile matters.
        /// </summary>
        public static bool KontrahentFind_useInstynkt = false;
        public static bool KontrahentFind_useSymbol = true;
        public static bool KontrahentFind_useMiejscowosc = false;
        public static bool KontrahentFind_useUlica = false;
        public static bool KontrahentFind_useNIP = false;
        /// <summary>
        /// The group and feature defaults are stored as plain ints. ReadFromFile does not check
        /// their range.
        /// </summary>
        public static int KontrahentFind_grupa = -2;
        public static int KontrahentFind_cecha = -1;
        /// <summary>
        /// BinaryWriter.Write(string) throws on null, so this and every other persisted string must
        /// never be set to null before SaveToFile runs.
        /// </summary>
        public static string KontrahentFind_key = "";
        public static int KontrahentFind_poleSortowane = 0;
        
        //FindTowar
        public static bool TowarFind_useInstynkt = false;
        public static bool TowarFind_useOpis = false;
        public static bool TowarFind_useNazwa = true;
        public static int TowarFind_rodzaj = -1;
        public static int TowarFind_grupa = -2;
        public static string TowarFind_key = "";
        /// <summary>
        /// This field and the two sort fields come right after the credit fields in the file.
        /// ReadFromFile reads them in its first optional block, so a file that ends before them
        /// leaves these defaults in place.
        /// </summary>
        public static bool TowarFind_nieZerowe = false;
        public static int TowarFind_poleSortowane = 0;

        //FindDokumenty
        public static int DokumentFind_khId = -1;
        public static int DokumentFind_dokTyp = -1;
        /// <summary>
        /// This field has no initializer, so it is 0 until read. In the file it follows the grid
        /// font fields.
        /// </summary>
        public static int DokumentFind_dokPodtyp;

        /// <summary>
        /// Starts a hundred years before today. SaveToFile keeps only the day, month and year ints,
        /// so any time of day is lost on reload.
        /// </summary>
        public static DateTime DokumentFind_odData = DateTime.Today.AddYears(-100);
        /// <summary>
        /// Starts as default(DateTime), 1 January of year 1. That value passes through the day,
        /// month and year ints and rebuilds without error.
        /// </summary>
        public static DateTime DokumentFind_doData;

        public static bool DokumentFind_okresOd = false;
        public static bool DokumentFind_okresDo = false;
        public static bool DokumentFind_nierozliczone = false;
        /// <summary>
        /// This flag is written after the DefiniowalneId values, near the end of the file, and read
        /// in the last optional block.
        /// </summary>
        public static bool DokumentFind_przeterminowane = false;
        public static string DokumentFind_khSymbol = "";
        public static int DokumentFind_sortujWg=0;

        //MojeKontrahenci
        public static bool MoiKontrahenci_moiAuto = false;
        /// <summary>
        /// Saved as a length-prefixed string. It must stay non-null like the other persisted
        /// strings.
        /// </summary>
        public static string MoiKontrahenci_nazwa = "";
        public static string MoiKontrahenci_miejscowosc = "";
        public static int MoiKontrahenci_grupa=-1;
        public static int MoiKontrahenci_cecha = -1;

        //Historia
        public static int Historia_Kh = 30;
        /// <summary>
        /// Both history values are saved as plain ints right after the MoiKontrahenci fields.
        /// </summary>
        public static int Historia_Tw = 30;
 
        //Transakcja
        public static Dictionary<DokumentEnum, DokWidok> TransakcjaSettings_Widok
                    = new Dictionary<DokumentEnum, DokWidok>();

        /// <summary>
        /// Holds three display flags for one document type. ReadFromFile assigns into the instances
        /// the static constructor created, so each document type must already have an entry before
        /// reading, or the lookup throws KeyNotFoundException.
        /// </summary>
        public class DokWidok
        {
            /// <summary>
            /// For each type the file holds these flags in the order cenaBrutto, ogolemBrutto,
            /// wartoscBrutto, not in declaration order. FS is stored early and the other six types
            /// much later.
            /// </summary>
            public bool cenaBrutto;
            public bool wartoscBrutto;
            public bool ogolemBrutto;
        }        
        public static bool TransakcjaSettings_szybkaSprzedaz = false;
        /// <summary>
        /// The -1 default is kept unless the file has a value. It is stored as a plain int between
        /// the two other transaction flags.
        /// </summary>
        public static int TransakcjaSettings_rabat = -1;
        public static bool TransakcjaSettings_pytajORabat = false;

        public enum PozycjaWidokEnum { Nazwa, Symbol, SymbolNazwa }
        /// <summary>
        /// Written last and read last. Any file that stops earlier leaves it at Nazwa.
        /// </summary>
        public static PozycjaWidokEnum TransakcjaSettings_PozycjaWidok = PozycjaWidokEnum.Nazwa;
        
        //Synchronizacja
        public static DateTime Synchronizacja_twLastSync = DateTime.MinValue;
        /// <summary>
        /// Each last-sync time is stored as six ints, from seconds up to year, and rebuilt with the
        /// DateTime constructor, so milliseconds are dropped. DateTime.MinValue is saved as
        /// 0,0,0,1,1,1 and rebuilds to the same value.
        /// </summary>
        public static DateTime Synchronizacja_vipLastSync = DateTime.MinValue;
        public static DateTime Synchronizacja_khLastSync = DateTime.MinValue;
        public static DateTime Synchronizacja_docLastSync = DateTime.MinValue;
        /// <summary>
        /// The four statuses are saved as ints in the order doc, kh, vip, tw. They are cast back
        /// without checking that each number is a defined member.
        /// </summary>
        public static Tools.StatusZakonczeniaSynchronizacjiEnum Synchronizacja_twStatus = 
            Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
        public static Tools.StatusZakonczeniaSynchronizacjiEnum Synchronizacja_vipStatus =
            Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
        public static Tools.StatusZakonczeniaSynchronizacjiEnum Synchronizacja_khStatus =
            Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
        public static Tools.StatusZakonczeniaSynchronizacjiEnum Synchronizacja_docStatus = 
            Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;

        /// <summary>
        /// Stored as an int, so the member order is part of the file format.
        /// </summary>
        public enum MailEnum { nieWysylaj, wyslijPDA, wyslijSerwer }

        public static MailEnum WysylanieMailem = MailEnum.nieWysylaj;

        /// <summary>
        /// The three photo flags are scattered through the file. ZmienionoUstawieniePobieraniaZdjec
        /// is stored well after the other two.
        /// </summary>
        public static bool Synchronizacja_SkalujZdjecia = true;
        public static bool Synchronizacja_ZmienionoUstawieniePobieraniaZdjec = false;
        public static bool Synchronizacja_PobierzZdjeciaTw = false;
        public enum RodzajSynchronizacjiRoznicowejEnum { zawszRoznicowo, razCalosc, zawszeCalosc }
        /// <summary>
        /// The two difference-sync modes are saved as ints, right after the grid price fields.
        /// </summary>
        public static RodzajSynchronizacjiRoznicowejEnum Synchronizacja_PobierzRoznicowoTw = RodzajSynchronizacjiRoznicowejEnum.razCalosc;
        public static RodzajSynchronizacjiRoznicowejEnum Synchronizacja_PobierzRoznicowoKh = RodzajSynchronizacjiRoznicowejEnum.razCalosc;
        public static bool Synchronizacja_PobieranieNaglowkowDokumentow_Naleznosci = false;
        public static bool Synchronizacja_PobieranieNaglowkowDokumentow_Wlacz = false;
        public static int Synchronizacja_PobieranieNaglowkowDokumentow_KontrahenciMode = 0;
        /// <summary>
        /// This date is stored as year, month, day, which is the reverse of the day-first order
        /// used for the DokumentFind dates. The writer and the reader must keep each order.
        /// </summary>
        public static DateTime Synchronizacja_PobieranieNaglowkowDokumentow_DataOd = new DateTime(1900, 1, 1);
        /// <summary>
        /// Stored after the four sync statuses, in the same optional block as the photo flags.
        /// </summary>
        public static int Synchronizacja_LiczbaPozycji = 5;

        //Warunki kredytowe
        public static int old_WarunkiKredytowe_przekroczenieLiczbyKredytowanychDok = 0;
        /// <summary>
        /// These four ints are saved in the order LiczbaKredytowanychDok, MaxSpoznienia,
        /// MaxWartCalegoKred, MaxWartDlaJednegoDok, which differs from declaration order. They are
        /// part of the unguarded first section of the read.
        /// </summary>
        public static int old_WarunkiKredytowe_przekroczenieMaxWartDlaJednegoDok = 0;
        public static int old_WarunkiKredytowe_przekroczenieMaxWartCalegoKred = 0;
        public static int old_WarunkiKredytowe_przekroczenieMaxSpoznienia = 0;
        
        /// <summary>
        /// Both grid numbers sit between the vip sync time and the credit fields in the file.
        /// </summary>
        public static int KhMainGridNr = 0;
        public static int TwMainGridNr = 0;

        public static bool old_ParametryKontrahentow_pozwolenieNaKredytK = false;
        public static int old_ParametryKontrahentow_maxLiczbaDokKred = 0;
        /// <summary>
        /// Both decimal fields are written as doubles and cast back to decimal on read. Values with
        /// more significant digits than a double can hold come back rounded.
        /// </summary>
        public static decimal old_ParametryKontrahentow_maxWartoscDokKred = 0M;
        public static decimal old_ParametryKontrahentow_maxWartKred = 0M;
        public static bool Grid_naGorzeNazwa = true;
        /// <summary>
        /// The two font sizes and Grid_naGorzeNazwa follow the doc sync time in the file.
        /// </summary>
        public static int Grid_fontSize1 = 10;
        public static int Grid_fontSize2 = 8;

        public static bool Grid_CenaNetto = true;
        public static int Grid_PoziomCenyId = 1;
        public static bool Grid_PokazMiniatury = false;
        /// <summary>
        /// This flag is neither saved nor read, so it is true again after every start, whatever was
        /// changed at run time.
        /// </summary>
        public static bool Grid_PokazFlagi = true;

        public enum TowaryModeEnum { ilosci, peneNazwy, ceny };

        /// <summary>
        /// Saved as an int. TowaryModeToString and TowarModeStringToEnum convert it to and from the
        /// display text.
        /// </summary>
        public static TowaryModeEnum Grid_Towary_Mode = TowaryModeEnum.ilosci;
//---- te domyślne ustawięnia nie są w obiekcie właściwości
        public static int Wydruki_portDrukarki = 0;
        public static int Wydruki_drukarka = 0;
        /// <summary>
        /// Being a byte, this field takes a single byte in the file and is read back with ReadByte.
        /// Changing its type would shift every later field.
        /// </summary>
        public static byte Wydruki_formatPlikow = 1;// okresla czy PDF czy TXT

        /// <summary>
        /// Returns the SelPath value of the printer key. If the key cannot be opened, it creates
        /// the key with an empty selection and a zero count and returns an empty string. If even
        /// that fails, it returns a fixed marker string instead of throwing.
        /// </summary>
        public static string GetAdresDrukarkiSieciowejFromRegistry()
        {
            // Starts as null so the finally block closes a key only if one was opened or created.
            RegistryKey rkp = null;
            try
            {
                // OpenSubKey returns null when the key is missing, and the GetValue call then
                // throws, which leads into the catch. A missing SelPath value yields null, and the
                // cast passes that null back to the caller.
                rkp = Registry.CurrentUser.OpenSubKey(@"Software\VelroRex\PrintCE\NetPrinters");
                return (string)rkp.GetValue("SelPath");
            }
            catch
            {
                try
                {
                    // Creates the layout the other printer methods expect: an empty selection and
                    // a zero count, with no Path values yet.
                    rkp = Registry.CurrentUser.CreateSubKey(@"Software\VelroRex\PrintCE\NetPrinters");
                    rkp.SetValue("SelPath", "");
                    rkp.SetValue("Count", 0);
                    return "";
                }
                catch
                {
                    return "błąd";
                }
            }
            finally
            {
                // Runs after the return value has been computed, on every path, including the
                // nested catch.
                if (rkp != null)
                {
                    rkp.Close();
                }
            }
        }

        /// <summary>
        /// Lists only the stored printer paths, one per row, in a single default-named column,
        /// without the menu rows that GetDrukarkiSiecioweFromRegistry adds. It returns null when
        /// the key is missing or cannot be read.
        /// </summary>
        public static DataTable GetDrukarkiSiecioweToDeleteFromRegistry()
        {
            DataTable printers = new DataTable();
            printers.Columns.Add();

            RegistryKey rkp = null;
            try
            {
                rkp = Registry.CurrentUser.OpenSubKey(@"Software\VelroRex\PrintCE\NetPrinters");
                string[] valueNames = rkp.GetValueNames();
                for (int i = 0; i < valueNames.Length; i++)
                {
                    // Only names starting with Path are printers, so Count and SelPath are
                    // skipped.
                    if (valueNames[i].StartsWith("Path"))
                    {
                        printers.Rows.Add(rkp.GetValue(valueNames[i]));
                    }
                }
                return printers;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (rkp != null)
                {
                    rkp.Close();
                }
            }
        }

        /// <summary>
        /// Removes the first Path value equal to printerName and keeps the names contiguous by
        /// moving the last entry into the freed slot. There is no catch, so a missing key or a
        /// missing Count value makes the exception leave the method after the key is closed.
        /// </summary>
        public static void DeleteDrukarka(string printerName)
        {
            RegistryKey rkp = null;
            try
            {
                rkp = Registry.CurrentUser.OpenSubKey(@"Software\VelroRex\PrintCE\NetPrinters", true);
                // Count must hold an int. A missing value makes the unboxing cast throw.
                int liczba = (int)rkp.GetValue("Count");
                // Example: with Count 3, removing the printer stored in Path0 copies Path2 into
                // Path0, deletes Path2, and sets Count to 2.
                string valueToDelete = "Path" + (liczba - 1);
                // dla danej drukarki
                foreach (string valueName in rkp.GetValueNames())
                {
                    // Because of the break, only the first matching value is removed. If nothing
                    // matches, the key is left as it was. GetValueNames returned an array, so
                    // changing values inside the loop does not disturb the iteration.
                    if (valueName.StartsWith("Path") && rkp.GetValue(valueName).Equals(printerName))
                    {
                        // When the match is already the last entry, nothing needs to be copied and
                        // it is deleted directly.
                        if (!valueName.Equals(valueToDelete))
                        {
                            rkp.SetValue(valueName, rkp.GetValue(valueToDelete));
                        }
                        rkp.DeleteValue(valueToDelete);
                        rkp.SetValue("Count", liczba - 1);

                        // If the selection pointed at the removed printer, it is cleared, so
                        // GetAdresDrukarkiSieciowejFromRegistry then returns an empty string.
                        if (rkp.GetValue("SelPath").Equals(printerName))
                        {
                            rkp.SetValue("SelPath", "");
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (rkp != null)
                {
                    rkp.Close();
                }
            }
        }

        /// <summary>
        /// Builds the list for a printer picker. The first two rows are fixed menu entries and the
        /// stored paths follow from row index 2. Any failure returns null, so the menu rows are
        /// lost as well.
        /// </summary>
        public static DataTable GetDrukarkiSiecioweFromRegistry()
        {
            DataTable printers = new DataTable();
            printers.Columns.Add();
            // Callers can count on these two rows coming first.
            printers.Rows.Add("Nowa...");
            printers.Rows.Add("Usuń drukarkę...");

            RegistryKey rkp = null;
            try
            {
                rkp = Registry.CurrentUser.OpenSubKey(@"Software\VelroRex\PrintCE\NetPrinters");
                string[] valueNames = rkp.GetValueNames();
                for (int i = 0; i < valueNames.Length; i++)
                {
                    if (valueNames[i].StartsWith("Path"))
                    {
                        printers.Rows.Add(rkp.GetValue(valueNames[i]));
                    }
                }
                return printers;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (rkp != null)
                {
                    rkp.Close();
                }
            }
        }
        /// <summary>
        /// Appends path as the next PathN value and updates Count. The new index is the number of
        /// existing Path values, which is the next free slot only while the names stay contiguous
        /// from Path0, as DeleteDrukarka keeps them. No duplicate check is made. Example: with
        /// Path0 and Path1 present, liczba is 2, Path2 is written and Count becomes 3.
        /// </summary>
        public static void AddDrukarkaSiecioweToRegistry(string path)
        {
            RegistryKey rkp = null;
            try
            {
                // Opened for writing. If the key is missing, the next call throws out of the
                // method because there is no catch.
                rkp = Registry.CurrentUser.OpenSubKey(@"Software\VelroRex\PrintCE\NetPrinters", true);
                string[] valueNames = rkp.GetValueNames();
                int liczba = 0;
                for (int i = 0; i < valueNames.Length; i++)
                {
                    if (valueNames[i].StartsWith("Path"))
                    {
                        liczba++;
                    }
                }
                // The post-increment writes the value under the old count, and Count receives the
                // incremented number.
                rkp.SetValue("Path" + liczba++, path);
                rkp.SetValue("Count", liczba);
            }
            finally
            {
                if (rkp != null)
                {
                    rkp.Close();
                }
            }
        }
        /// <summary>
        /// Stores adres as the current selection without checking that it matches one of the Path
        /// values. A missing key ends in an exception.
        /// </summary>
        public static void SetAdresDrukarkiSieciowej(string adres)
        {
            RegistryKey rkp = null;
            try
            {
                rkp = Registry.CurrentUser.OpenSubKey(@"Software\VelroRex\PrintCE\NetPrinters",true);
                rkp.SetValue("SelPath", adres);
            }
            finally
            {
                if(rkp!=null)
                {
                    rkp.Close();
                }
            }
        }


        /// <summary>
        /// These four strings are saved together in the printout block and must stay non-null.
        /// </summary>
        public static string Wydruki_aplikacjaTXT = "";
        public static string Wydruki_aplikacjaPDF = "";
        public static string Wydruki_paramTXT = "(plik)";
        public static string Wydruki_paramPDF = "(plik)";
        /// <summary>
        /// Not saved to Settings.dat. The static constructor derives it again on every start.
        /// </summary>
        public static string Wydruki_path;





        /// <summary>
        /// The printout action flags and the sort and show flags are read in the same optional
        /// block as the printout strings.
        /// </summary>
        public static bool Wydruki_drukuj=false;
        public static bool Wydruki_zapisz=false;
        public static bool Wydruki_otworz=false;
        public static int Wydruki_sortBy = 0;
        public static bool Wydruki_showPDF = true;
        public static bool Wydruki_showTXT = true;

        // czcionka dla raportow (do nich korzysta drukarka bluetooth
        // 5,8,7 do wyboru
        public static int Wydruki_czcionka = 7;
        public static bool Wydruki_PokazOknoSterownika = false;
        /// <summary>
        /// Stored as a length-prefixed string right after the mail mode. It starts empty and must
        /// stay non-null.
        /// </summary>
        public static string Wydruki_Konto = string.Empty;

        public static bool Online_PoWlaczeniu = true;

        /// <summary>
        /// The static constructor fills this with -1 for seven document types. SaveToFile reads
        /// each of the seven keys with the indexer, so removing an entry would make saving throw
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<DokumentEnum, int> poziomyCeny = new Dictionary<DokumentEnum, int>();
        /// <summary>
        /// Only five document types get an entry, and SaveToFile and ReadFromFile touch only those
        /// five. Indexing with PZ or WZ throws KeyNotFoundException unless an entry is added first.
        /// </summary>
        public static Dictionary<DokumentEnum, bool> poziomCeny_OdCenNetto = new Dictionary<DokumentEnum, bool>();

        public static bool PoziomyCen_UzyjDomyslnej = true;
        public static bool PobierzStanyOsobno = true;
        /// <summary>
        /// Starts with the name of the generic monospace family. ReadFromFile replaces it only with
        /// a name that is installed.
        /// </summary>
        public static string FontNaWydruku = FontFamily.GenericMonospace.Name;
        /// <summary>
        /// Saved right after the font name, as the last field of its optional block.
        /// </summary>
        public static int LiczbaKopii = 1;

        public static bool Wydruki_Tekstowo = false;
        public static bool SposobTransmisji = true; //true-http,false-tcp/ip
        /// <summary>
        /// Holds a zero for each of seven document types, saved as seven ints in a fixed order near
        /// the end of the file.
        /// </summary>
        public static Dictionary<DokumentEnum, int> DefiniowalneId = new Dictionary<DokumentEnum, int>();

        /// <summary>
        /// Runs once before the first use of Settings, so every dictionary entry exists before
        /// ReadFromFile or SaveToFile indexes it. An exception here makes every later access to
        /// Settings fail with TypeInitializationException.
        /// </summary>
        static Settings()
        {
            DefiniowalneId.Add(DokumentEnum.FS, 0);
            DefiniowalneId.Add(DokumentEnum.RS, 0);
            DefiniowalneId.Add(DokumentEnum.PA, 0);
            DefiniowalneId.Add(DokumentEnum.PAi, 0);
            DefiniowalneId.Add(DokumentEnum.ZK, 0);
            DefiniowalneId.Add(DokumentEnum.PZ, 0);
            DefiniowalneId.Add(DokumentEnum.WZ, 0);
            // FS, RS, PA, PAi and ZK start with gross value and gross total on and gross unit
            // price off. PZ and WZ start with all three flags off.
            TransakcjaSettings_Widok.Add(DokumentEnum.FS, new DokWidok() 
                { cenaBrutto = false, wartoscBrutto = true, ogolemBrutto = true });
            TransakcjaSettings_Widok.Add(DokumentEnum.RS, new DokWidok() 
                { cenaBrutto = false, wartoscBrutto = true, ogolemBrutto = true });
            TransakcjaSettings_Widok.Add(DokumentEnum.PA, new DokWidok() 
                { cenaBrutto = false, wartoscBrutto = true, ogolemBrutto = true });
            TransakcjaSettings_Widok.Add(DokumentEnum.PAi, new DokWidok() 
                { cenaBrutto = false, wartoscBrutto = true, ogolemBrutto = true });
            TransakcjaSettings_Widok.Add(DokumentEnum.ZK, new DokWidok() 
                { cenaBrutto = false, wartoscBrutto = true, ogolemBrutto = true });
            TransakcjaSettings_Widok.Add(DokumentEnum.PZ, new DokWidok() 
                { cenaBrutto = false, wartoscBrutto = false, ogolemBrutto = false });
            TransakcjaSettings_Widok.Add(DokumentEnum.WZ, new DokWidok() 
                { cenaBrutto = false, wartoscBrutto = false, ogolemBrutto = false });
            

            // Removes the last two segments of PDA.Path. Example: for \A\B\C the two cuts give
            // \A\B and then \A. A path with fewer than two backslashes makes Substring throw,
            // which fails the static constructor.
            string p = PDA.Path;
            p = p.Substring(0, p.LastIndexOf("\\"));
            p = p.Substring(0, p.LastIndexOf("\\"));
            // Checks the two folder spellings in this order. If neither exists, the first form is
            // used anyway, and nothing here creates the folder.
            if (Directory.Exists(p + "\\Moje dokumenty"))
            {
                Wydruki_path = p + "\\Moje dokumenty\\" + Globals.NazwaAplikacji + "\\";
            }
            else if (Directory.Exists(p + "\\My documents"))
            {
                Wydruki_path = p + "\\My Documents\\" + Globals.NazwaAplikacji + "\\";
            }
            else
            {
                Wydruki_path = p + "\\Moje dokumenty\\" + Globals.NazwaAplikacji + "\\";
            }

            // Every price level starts at -1 until ReadFromFile supplies a stored value.
            poziomyCeny.Add(DokumentEnum.FS, -1);
            poziomyCeny.Add(DokumentEnum.RS, -1);
            poziomyCeny.Add(DokumentEnum.PA, -1);
            poziomyCeny.Add(DokumentEnum.PAi, -1);
            poziomyCeny.Add(DokumentEnum.ZK, -1);
            poziomyCeny.Add(DokumentEnum.PZ, -1);
            poziomyCeny.Add(DokumentEnum.WZ, -1);
            // FS and ZK start true. RS, PA and PAi start false.
            poziomCeny_OdCenNetto.Add(DokumentEnum.FS, true);
            poziomCeny_OdCenNetto.Add(DokumentEnum.RS, false);
            poziomCeny_OdCenNetto.Add(DokumentEnum.PA, false);
            poziomCeny_OdCenNetto.Add(DokumentEnum.PAi, false);
            poziomCeny_OdCenNetto.Add(DokumentEnum.ZK, true);
        }
        #endregion
        #endregion

        /// <summary>
        /// Overwrites Settings.dat completely, since FileMode.Create truncates it, writing every
        /// persisted field in a fixed order that ReadFromFile follows. A new field has to be added
        /// at the end of both methods, inside a new optional block on the read side, or older files
        /// will be read out of step. Strings are length-prefixed, bools take one byte, ints four
        /// bytes and doubles eight.
        /// </summary>
        public static void SaveToFile()
        {
            BinaryWriter bw = new BinaryWriter(new FileStream(PDA.Path + "\\Settings.dat", FileMode.Create));
            // The order from here down is the file format. Reordering any line breaks every file
            // already saved.
            bw.Write(KontrahentFind_cechaSerwer);
            bw.Write(KontrahentFind_useInstynkt);
            bw.Write(KontrahentFind_useMiejscowosc);
            bw.Write(KontrahentFind_useNIP);
            bw.Write(KontrahentFind_useSymbol);
            bw.Write(KontrahentFind_useUlica);
            bw.Write(KontrahentFind_grupa);
            bw.Write(KontrahentFind_cecha);
            bw.Write(KontrahentFind_key);
            bw.Write(TowarFind_useInstynkt);
            bw.Write(TowarFind_useOpis);
            bw.Write(TowarFind_useNazwa);
            bw.Write(TowarFind_rodzaj);
            bw.Write(TowarFind_grupa);
            bw.Write(TowarFind_key);
            bw.Write(MoiKontrahenci_moiAuto);
            bw.Write(MoiKontrahenci_nazwa);
            bw.Write(MoiKontrahenci_miejscowosc);
            bw.Write(MoiKontrahenci_grupa);
            bw.Write(MoiKontrahenci_cecha);
            bw.Write(Historia_Kh);
            bw.Write(Historia_Tw);
            // For FS the flags are written as cenaBrutto, ogolemBrutto, wartoscBrutto. The other
            // six types follow the same order further down.
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.FS].cenaBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.FS].ogolemBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.FS].wartoscBrutto);
            bw.Write(TransakcjaSettings_szybkaSprzedaz);
            bw.Write(TransakcjaSettings_rabat);
            bw.Write(TransakcjaSettings_pytajORabat);
            // Only the date part is kept, written as day, month, year. The time of day is not
            // stored.
            bw.Write(DokumentFind_doData.Day);
            bw.Write(DokumentFind_doData.Month);
            bw.Write(DokumentFind_doData.Year);
            bw.Write(DokumentFind_dokTyp);
            bw.Write(DokumentFind_khId);
            bw.Write(DokumentFind_odData.Day);
            bw.Write(DokumentFind_odData.Month);
            bw.Write(DokumentFind_odData.Year);
            bw.Write(DokumentFind_nierozliczone);
            bw.Write(DokumentFind_okresOd);
            bw.Write(DokumentFind_okresDo);
            bw.Write(DokumentFind_khSymbol);
            // Each sync time is written as six ints, from seconds up to year, and ReadFromFile
            // rebuilds it in that order.
            bw.Write(Synchronizacja_khLastSync.Second);
            bw.Write(Synchronizacja_khLastSync.Minute);
            bw.Write(Synchronizacja_khLastSync.Hour);
            bw.Write(Synchronizacja_khLastSync.Day);
            bw.Write(Synchronizacja_khLastSync.Month);
            bw.Write(Synchronizacja_khLastSync.Year);
            bw.Write(Synchronizacja_twLastSync.Second);
            bw.Write(Synchronizacja_twLastSync.Minute);
            bw.Write(Synchronizacja_twLastSync.Hour);
            bw.Write(Synchronizacja_twLastSync.Day);
            bw.Write(Synchronizacja_twLastSync.Month);
            bw.Write(Synchronizacja_twLastSync.Year);
            bw.Write(Synchronizacja_vipLastSync.Second);
            bw.Write(Synchronizacja_vipLastSync.Minute);
            bw.Write(Synchronizacja_vipLastSync.Hour);
            bw.Write(Synchronizacja_vipLastSync.Day);
            bw.Write(Synchronizacja_vipLastSync.Month);
            bw.Write(Synchronizacja_vipLastSync.Year);
            bw.Write(KhMainGridNr);
            bw.Write(TwMainGridNr);
            bw.Write(old_WarunkiKredytowe_przekroczenieLiczbyKredytowanychDok);
            bw.Write(old_WarunkiKredytowe_przekroczenieMaxSpoznienia);
            bw.Write(old_WarunkiKredytowe_przekroczenieMaxWartCalegoKred);
            bw.Write(old_WarunkiKredytowe_przekroczenieMaxWartDlaJednegoDok);
            bw.Write(old_ParametryKontrahentow_maxLiczbaDokKred);
            // The decimal values are cast to double, so they take eight bytes each and may lose
            // digits.
            bw.Write((double)old_ParametryKontrahentow_maxWartKred);
            bw.Write((double)old_ParametryKontrahentow_maxWartoscDokKred);
            bw.Write(old_ParametryKontrahentow_pozwolenieNaKredytK);            
            // From this field on, ReadFromFile reads inside try blocks, so a file that ends before
            // any of these fields still loads.
            bw.Write(TowarFind_nieZerowe);                                 
            bw.Write(KontrahentFind_poleSortowane);                              
            bw.Write(TowarFind_poleSortowane);                                  
            bw.Write(Wydruki_aplikacjaPDF);                
            bw.Write(Wydruki_aplikacjaTXT);                
            bw.Write(Wydruki_drukarka);                    
            bw.Write(Wydruki_drukuj);                  
            // Written as one byte because the field is a byte.
            bw.Write(Wydruki_formatPlikow);               
            bw.Write(Wydruki_otworz);                   
            bw.Write(Wydruki_paramPDF);                     
            bw.Write(Wydruki_paramTXT);                   
            bw.Write(Wydruki_portDrukarki);               
            bw.Write(Wydruki_zapisz);   
            bw.Write(Wydruki_sortBy);
            bw.Write(Wydruki_showPDF);
            bw.Write(Wydruki_showTXT);
            bw.Write(Synchronizacja_docLastSync.Second);
            bw.Write(Synchronizacja_docLastSync.Minute);
            bw.Write(Synchronizacja_docLastSync.Hour);
            bw.Write(Synchronizacja_docLastSync.Day);
            bw.Write(Synchronizacja_docLastSync.Month);
            bw.Write(Synchronizacja_docLastSync.Year);
            bw.Write(Grid_fontSize1);
            bw.Write(Grid_fontSize2);
            bw.Write(Grid_naGorzeNazwa);
            bw.Write(DokumentFind_dokPodtyp);
            //Dodatkowe widoki
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.RS].cenaBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.RS].ogolemBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.RS].wartoscBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PA].cenaBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PA].ogolemBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PA].wartoscBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PAi].cenaBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PAi].ogolemBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PAi].wartoscBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.ZK].cenaBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.ZK].ogolemBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.ZK].wartoscBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PZ].cenaBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PZ].ogolemBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.PZ].wartoscBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.WZ].cenaBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.WZ].ogolemBrutto);
            bw.Write(TransakcjaSettings_Widok[DokumentEnum.WZ].wartoscBrutto);
            bw.Write(Wydruki_czcionka);

            //09.2007
            bw.Write(DokumentFind_sortujWg);
            bw.Write(Synchronizacja_PobieranieNaglowkowDokumentow_Wlacz);
            bw.Write(Synchronizacja_PobieranieNaglowkowDokumentow_KontrahenciMode);
            // Unlike the other dates, this one is written year first.
            bw.Write(Synchronizacja_PobieranieNaglowkowDokumentow_DataOd.Year);
            bw.Write(Synchronizacja_PobieranieNaglowkowDokumentow_DataOd.Month);
            bw.Write(Synchronizacja_PobieranieNaglowkowDokumentow_DataOd.Day);
            bw.Write(Online_PoWlaczeniu);
            bw.Write(poziomyCeny[DokumentEnum.FS]);
            bw.Write(poziomyCeny[DokumentEnum.RS]);
            bw.Write(poziomyCeny[DokumentEnum.PA]);
            bw.Write(poziomyCeny[DokumentEnum.PAi]);
            bw.Write(poziomyCeny[DokumentEnum.ZK]);
            bw.Write(poziomyCeny[DokumentEnum.PZ]);
            bw.Write(poziomyCeny[DokumentEnum.WZ]);
            // Only five entries are written here, matching the five entries the static constructor
            // creates.
            bw.Write(poziomCeny_OdCenNetto[DokumentEnum.FS]);
            bw.Write(poziomCeny_OdCenNetto[DokumentEnum.RS]);
            bw.Write(poziomCeny_OdCenNetto[DokumentEnum.PA]);
            bw.Write(poziomCeny_OdCenNetto[DokumentEnum.PAi]);
            bw.Write(poziomCeny_OdCenNetto[DokumentEnum.ZK]);
            bw.Write(PoziomyCen_UzyjDomyslnej);
            bw.Write(PobierzStanyOsobno);
            // Always written, even if the name is not installed. ReadFromFile checks it against
            // the installed fonts on load.
            bw.Write(FontNaWydruku);
            bw.Write(LiczbaKopii);
            bw.Write(Grid_CenaNetto);
            bw.Write(Grid_PoziomCenyId);
            // The enum values are written as ints in the order Tw, Kh, then the statuses doc, kh,
            // vip, tw.
            bw.Write((int)Synchronizacja_PobierzRoznicowoTw);
            bw.Write((int)Synchronizacja_PobierzRoznicowoKh);
            bw.Write((int)Synchronizacja_docStatus);
            bw.Write((int)Synchronizacja_khStatus);
            bw.Write((int)Synchronizacja_vipStatus);
            bw.Write((int)Synchronizacja_twStatus);
            bw.Write(Synchronizacja_LiczbaPozycji);
            bw.Write(Synchronizacja_PobierzZdjeciaTw);
            bw.Write(Synchronizacja_SkalujZdjecia);
            //10.2007
            bw.Write(Grid_PokazMiniatury);
            bw.Write(Wydruki_Tekstowo);
            bw.Write(Synchronizacja_PobieranieNaglowkowDokumentow_Naleznosci);
            //12.2007
            bw.Write(Wydruki_PokazOknoSterownika);
            // The grid mode is stored as its int value.
            bw.Write((int)Grid_Towary_Mode);
            //01.2008
            bw.Write(Synchronizacja_ZmienionoUstawieniePobieraniaZdjec);
            //02.2008
            bw.Write((int)WysylanieMailem);
            bw.Write(Wydruki_Konto);
            //04.2008
            bw.Write(Transakcja_Ostrzegaj_Ilosc);
            bw.Write(Transakcja_Ostrzegaj_Poz);
            bw.Write(SposobTransmisji);
            //05.2008 //metoda (2) kompaktowania - bez ściągania najmłodszych
            bw.Write((int)CompactCzyShrink);
            //06.2008
            bw.Write(DefiniowalneId[DokumentEnum.FS]);
            bw.Write(DefiniowalneId[DokumentEnum.RS]);
            bw.Write(DefiniowalneId[DokumentEnum.PA]);
            bw.Write(DefiniowalneId[DokumentEnum.PAi]);
            bw.Write(DefiniowalneId[DokumentEnum.ZK]);
            bw.Write(DefiniowalneId[DokumentEnum.PZ]);
            bw.Write(DefiniowalneId[DokumentEnum.WZ]);
            //9.2008 - FIND WYSWIETLAJ TYLKO PRZETERMINOWANE
            bw.Write(DokumentFind_przeterminowane);

            // The last field in the file. Any new field belongs after it.
            bw.Write((int)TransakcjaSettings_PozycjaWidok);

            // Closing the writer flushes its data and closes the underlying FileStream.
            bw.Close();            
        }

        /// <summary>
        /// Returns the display text for each mode. These texts must match the case labels in
        /// TowarModeStringToEnum exactly for the two methods to convert back and forth. An
        /// undefined enum value falls to the default branch and gets the peneNazwy text.
        /// </summary>
        public static string TowaryModeToString(TowaryModeEnum tm)
        {
            switch (tm)
            {
                default:
                case TowaryModeEnum.peneNazwy:
                    return "Pokaż tylko nazwy";
                case TowaryModeEnum.ilosci:
                    return "Pokaż ilości";
                case TowaryModeEnum.ceny:
                    return "Pokaż ceny";
            }
        }

        /// <summary>
        /// Any unknown string, and null too, maps to peneNazwy, just as the default branch does in
        /// TowaryModeToString.
        /// </summary>
        public static TowaryModeEnum TowarModeStringToEnum(string s)
        {
            switch (s)
            {
                case "Pokaż ilości":
                    return TowaryModeEnum.ilosci;
                case "Pokaż ceny":
                    return TowaryModeEnum.ceny;
                case "Pokaż tylko nazwy":
                default:
                    return TowaryModeEnum.peneNazwy;
            }
        }


        /// <summary>
        /// Reads Settings.dat in SaveToFile's order. The fields up to
        /// old_ParametryKontrahentow_pozwolenieNaKredytK are read without a guard, so a shorter or
        /// damaged file throws out of the method, with the fields read so far updated and the rest
        /// unchanged. Later groups sit in separate try blocks whose empty catches swallow
        /// end-of-stream and cast errors. A group that fails partway keeps the values read before
        /// the failure, and the next block carries on from wherever the stream stopped.
        /// </summary>
        public static void ReadFromFile()
        {
            // FileMode.Open throws when the file is missing, which is why Load checks that the
            // file exists first.
            BinaryReader br = new BinaryReader(new FileStream(PDA.Path + "\\Settings.dat", FileMode.Open));
            try
            {
            //FIND - KONTRAHENTY
            KontrahentFind_cechaSerwer = br.ReadInt32();
            KontrahentFind_useInstynkt = br.ReadBoolean();
            KontrahentFind_useMiejscowosc = br.ReadBoolean();
            KontrahentFind_useNIP = br.ReadBoolean();
            KontrahentFind_useSymbol = br.ReadBoolean();
            KontrahentFind_useUlica = br.ReadBoolean();
            KontrahentFind_grupa = br.ReadInt32();
            KontrahentFind_cecha = br.ReadInt32();
            KontrahentFind_key = br.ReadString();
            //FIND - TOWARY
            TowarFind_useInstynkt = br.ReadBoolean();
            TowarFind_useOpis = br.ReadBoolean();
            TowarFind_useNazwa = br.ReadBoolean();
            TowarFind_rodzaj = br.ReadInt32();
            TowarFind_grupa = br.ReadInt32();
            TowarFind_key = br.ReadString();
            //Moje Auto
            MoiKontrahenci_moiAuto = br.ReadBoolean();
            MoiKontrahenci_nazwa = br.ReadString();
            MoiKontrahenci_miejscowosc = br.ReadString();
            MoiKontrahenci_grupa = br.ReadInt32();
            MoiKontrahenci_cecha = br.ReadInt32();
            //Historia
            Historia_Kh = br.ReadInt32();
            Historia_Tw = br.ReadInt32();
            //Transakcja - abstrakcja polozen
            TransakcjaSettings_Widok[DokumentEnum.FS].cenaBrutto = br.ReadBoolean();
            TransakcjaSettings_Widok[DokumentEnum.FS].ogolemBrutto = br.ReadBoolean();
            TransakcjaSettings_Widok[DokumentEnum.FS].wartoscBrutto = br.ReadBoolean();
            TransakcjaSettings_szybkaSprzedaz = br.ReadBoolean();
            TransakcjaSettings_rabat = br.ReadInt32();
            TransakcjaSettings_pytajORabat = br.ReadBoolean();
            // Dates are rebuilt from day, month and year. A component out of range makes the
            // DateTime constructor throw ArgumentOutOfRangeException, and because this part is
            // unguarded that ends the whole read.
            int dzien = br.ReadInt32();
            int miesiac = br.ReadInt32();
            int rok = br.ReadInt32();
            DokumentFind_doData = new DateTime(rok, miesiac, dzien);
            DokumentFind_dokTyp = br.ReadInt32();
            DokumentFind_khId = br.ReadInt32();
            dzien = br.ReadInt32();
            miesiac = br.ReadInt32();
            rok = br.ReadInt32();
            DokumentFind_odData = new DateTime(rok, miesiac, dzien);
            DokumentFind_nierozliczone = br.ReadBoolean();
            DokumentFind_okresOd = br.ReadBoolean();
            DokumentFind_okresDo = br.ReadBoolean();
            DokumentFind_khSymbol = br.ReadString();
            // These three locals, together with dzien, miesiac and rok, are reused for each sync
            // time that follows, including the doc sync time read later.
            int sekunda;
            int minuta;
            int godzina;
            sekunda = br.ReadInt32();
            minuta = br.ReadInt32();
            godzina = br.ReadInt32();
            dzien = br.ReadInt32();
            miesiac = br.ReadInt32();
            rok = br.ReadInt32();
            Synchronizacja_khLastSync = new DateTime(rok, miesiac, dzien,
            godzina, minuta, sekunda);
            sekunda = br.ReadInt32();
            minuta = br.ReadInt32();
            godzina = br.ReadInt32();
            dzien = br.ReadInt32();
            miesiac = br.ReadInt32();
            rok = br.ReadInt32();
            Synchronizacja_twLastSync = new DateTime(rok, miesiac, dzien,
            godzina, minuta, sekunda);
            sekunda = br.ReadInt32();
            minuta = br.ReadInt32();
            godzina = br.ReadInt32();
            dzien = br.ReadInt32();
            miesiac = br.ReadInt32();
            rok = br.ReadInt32();
            Synchronizacja_vipLastSync = new DateTime(rok, miesiac, dzien,
            godzina, minuta, sekunda);
            KhMainGridNr = br.ReadInt32();
            TwMainGridNr = br.ReadInt32();
            //Warunki kredytowe
            old_WarunkiKredytowe_przekroczenieLiczbyKredytowanychDok = br.ReadInt32();
            old_WarunkiKredytowe_przekroczenieMaxSpoznienia = br.ReadInt32();
            old_WarunkiKredytowe_przekroczenieMaxWartCalegoKred = br.ReadInt32();
            old_WarunkiKredytowe_przekroczenieMaxWartDlaJednegoDok = br.ReadInt32();
            old_ParametryKontrahentow_maxLiczbaDokKred = br.ReadInt32();
            // The doubles written by SaveToFile are cast back to decimal here.
            old_ParametryKontrahentow_maxWartKred = (decimal)br.ReadDouble();
            old_ParametryKontrahentow_maxWartoscDokKred = (decimal)br.ReadDouble();
            old_ParametryKontrahentow_pozwolenieNaKredytK = br.ReadBoolean();
            // The first optional block. Files that end right after the credit fields stop here
            // without an error, and the three fields keep their defaults.
            try
            {
                TowarFind_nieZerowe = br.ReadBoolean();
                KontrahentFind_poleSortowane = br.ReadInt32();
                TowarFind_poleSortowane = br.ReadInt32();
            }
            catch { }

            // The printout settings, the doc sync time, the grid fonts and the views of the other
            // six document types are all read in one block. A failure anywhere in it leaves the
            // rest of the block at its defaults.
            try
            {
                Wydruki_aplikacjaPDF = br.ReadString();
                Wydruki_aplikacjaTXT = br.ReadString();
                Wydruki_drukarka = br.ReadInt32();
                Wydruki_drukuj = br.ReadBoolean();
                // Reads a single byte, matching the byte-sized write of Wydruki_formatPlikow.
                Wydruki_formatPlikow = br.ReadByte();
                Wydruki_otworz = br.ReadBoolean();
                Wydruki_paramPDF = br.ReadString();
                Wydruki_paramTXT = br.ReadString();
                Wydruki_portDrukarki = br.ReadInt32();
                Wydruki_zapisz = br.ReadBoolean();
                Wydruki_sortBy = br.ReadInt32();
                Wydruki_showPDF = br.ReadBoolean();
                Wydruki_showTXT = br.ReadBoolean();
                sekunda = br.ReadInt32(); ;
                minuta = br.ReadInt32();
                godzina = br.ReadInt32();
                dzien = br.ReadInt32();
                miesiac = br.ReadInt32();
                rok = br.ReadInt32();
                Synchronizacja_docLastSync = new DateTime(rok, miesiac, dzien,
                godzina, minuta, sekunda);
                Grid_fontSize1 = br.ReadInt32();
                Grid_fontSize2 = br.ReadInt32();
                Grid_naGorzeNazwa = br.ReadBoolean();
                DokumentFind_dokPodtyp = br.ReadInt32();
                //Dodatkowe widoki
                TransakcjaSettings_Widok[DokumentEnum.RS].cenaBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.RS].ogolemBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.RS].wartoscBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PA].cenaBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PA].ogolemBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PA].wartoscBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PAi].cenaBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PAi].ogolemBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PAi].wartoscBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.ZK].cenaBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.ZK].ogolemBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.ZK].wartoscBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PZ].cenaBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PZ].ogolemBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.PZ].wartoscBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.WZ].cenaBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.WZ].ogolemBrutto = br.ReadBoolean();
                TransakcjaSettings_Widok[DokumentEnum.WZ].wartoscBrutto = br.ReadBoolean();

            }
            catch { }
            try
            {
                // Read in a block of its own, so a file that ends right after the views still
                // loads every earlier field.
                Wydruki_czcionka = br.ReadInt32();
            }
            catch { }
            //09.2007
            try
            {
                DokumentFind_sortujWg = br.ReadInt32();
                Synchronizacja_PobieranieNaglowkowDokumentow_Wlacz = br.ReadBoolean();
                Synchronizacja_PobieranieNaglowkowDokumentow_KontrahenciMode = br.ReadInt32();
                // This date arrives year first, so the locals are read in that order before the
                // DateTime is built.
                int pobiereniaRok = br.ReadInt32();
                int pobieranieMiesiac = br.ReadInt32();
                int pobieranieDzien = br.ReadInt32();
                Synchronizacja_PobieranieNaglowkowDokumentow_DataOd =
                    new DateTime(pobiereniaRok, pobieranieMiesiac, pobieranieDzien);
            }
            catch { }
            try
            {
                // This block covers the startup online flag, the price levels, the font name and
                // the copy count.
                Online_PoWlaczeniu = br.ReadBoolean();
                poziomyCeny[DokumentEnum.FS] = br.ReadInt32();
                poziomyCeny[DokumentEnum.RS] = br.ReadInt32();
                poziomyCeny[DokumentEnum.PA] = br.ReadInt32();
                poziomyCeny[DokumentEnum.PAi] = br.ReadInt32();
                poziomyCeny[DokumentEnum.ZK] = br.ReadInt32();
                poziomyCeny[DokumentEnum.PZ] = br.ReadInt32();
                poziomyCeny[DokumentEnum.WZ] = br.ReadInt32();
                poziomCeny_OdCenNetto[DokumentEnum.FS] = br.ReadBoolean();
                poziomCeny_OdCenNetto[DokumentEnum.RS] = br.ReadBoolean();
                poziomCeny_OdCenNetto[DokumentEnum.PA] = br.ReadBoolean();
                poziomCeny_OdCenNetto[DokumentEnum.PAi] = br.ReadBoolean();
                poziomCeny_OdCenNetto[DokumentEnum.ZK] = br.ReadBoolean();
                PoziomyCen_UzyjDomyslnej = br.ReadBoolean();
                PobierzStanyOsobno = br.ReadBoolean();

                // The font name is always read so the stream stays in step. It is applied only if
                // an installed font family has exactly that name. Otherwise the generic monospace
                // default stays.
                string fontNaWydruku = br.ReadString();
                // Lists the font families installed on the device, to check the saved name against
                // them.
                InstalledFontCollection col = new InstalledFontCollection();
                foreach (FontFamily family in col.Families)
                {
                    if (family.Name == fontNaWydruku)
                    {
                        FontNaWydruku = fontNaWydruku;
                        break;
                    }
                }
                // The copy count is read as a plain int with no lower bound.
                LiczbaKopii = br.ReadInt32();
            }
            catch{}
            // This block holds most of the later fields, up to the compaction mode. A shorter file
            // stops wherever its data ends.
            try
            {
                Grid_CenaNetto = br.ReadBoolean();
                Grid_PoziomCenyId = br.ReadInt32();
                // Casting an int to an enum does not check that the number names a member, so an
                // unknown value is kept as it is.
                Synchronizacja_PobierzRoznicowoTw = (RodzajSynchronizacjiRoznicowejEnum)br.ReadInt32();
                Synchronizacja_PobierzRoznicowoKh = (RodzajSynchronizacjiRoznicowejEnum)br.ReadInt32();
                Synchronizacja_docStatus = (StatusZakonczeniaSynchronizacjiEnum)br.ReadInt32();
                Synchronizacja_khStatus= (StatusZakonczeniaSynchronizacjiEnum)br.ReadInt32();
                Synchronizacja_vipStatus=(StatusZakonczeniaSynchronizacjiEnum)br.ReadInt32();
                Synchronizacja_twStatus=(StatusZakonczeniaSynchronizacjiEnum)br.ReadInt32();
                Synchronizacja_LiczbaPozycji = br.ReadInt32();
                Synchronizacja_PobierzZdjeciaTw = br.ReadBoolean();
                Synchronizacja_SkalujZdjecia = br.ReadBoolean();
                //10.2007
                Grid_PokazMiniatury=br.ReadBoolean();
                Wydruki_Tekstowo = br.ReadBoolean();
                Synchronizacja_PobieranieNaglowkowDokumentow_Naleznosci = br.ReadBoolean();
                //12.2007
                Wydruki_PokazOknoSterownika = br.ReadBoolean();
                // Read as an int and cast back, like the other enum fields.
                Grid_Towary_Mode = (TowaryModeEnum)br.ReadInt32();
                //01.2008
                Synchronizacja_ZmienionoUstawieniePobieraniaZdjec = br.ReadBoolean();
                WysylanieMailem=(MailEnum)br.ReadInt32();
                //02.2008
                Wydruki_Konto = br.ReadString();
                //04.2008
                Transakcja_Ostrzegaj_Ilosc=br.ReadBoolean();
                Transakcja_Ostrzegaj_Poz = br.ReadBoolean();
                //05.2008 //metoda (2) kompaktowania - bez ściągania najmłodszych
                SposobTransmisji = br.ReadBoolean();
                // Last field of this block. The DefiniowalneId values come next in a separate
                // block.
                CompactCzyShrink = (CompactShrinkEnum)(br.ReadInt32());
            }
            catch { }
            
            //06.2008
            try
            {
                // Assigns through the indexer, which replaces the zeros set by the static
                // constructor.
                DefiniowalneId[DokumentEnum.FS] = br.ReadInt32();
                DefiniowalneId[DokumentEnum.RS] = br.ReadInt32();
                DefiniowalneId[DokumentEnum.PA] = br.ReadInt32();
                DefiniowalneId[DokumentEnum.PAi] = br.ReadInt32();
                DefiniowalneId[DokumentEnum.ZK] = br.ReadInt32();
                DefiniowalneId[DokumentEnum.PZ] = br.ReadInt32();
                DefiniowalneId[DokumentEnum.WZ] = br.ReadInt32();
                
                //9/2008
                DokumentFind_przeterminowane = br.ReadBoolean();
                // The final field. Files saved before it existed keep the Nazwa default.
                TransakcjaSettings_PozycjaWidok = (PozycjaWidokEnum)br.ReadInt32();
            }
            catch { }

            }
            finally
            {
                // Closes the reader and the file, also when one of the unguarded reads has thrown.
                br.Close();
            }
        }
        //Przyadek szczególny - pierwsze Load()
        public static void Load()
        {
            // Does nothing when the file is missing, so a first run keeps the static defaults, and
            // the next SaveToFile creates the file.
            if (File.Exists(PDA.Path + "\\Settings.dat"))
            {
                try
                {
                    Settings.ReadFromFile();
                }
                catch(Exception ex)
                {
                    // A read failure is only shown as a message box with the exception text.
                    // Fields read before the failure keep their new values and the application
                    // carries on.
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
    #endregion
}
