/*
 * Lets the user view and change printing settings. ShowDialog(bool) copies values from Settings,
 * from the text-printer Konfiguracja held by DataProvider.WydrAPI and from the mail account list
 * into the controls, then subscribes to printer status events. The user edits fields through the
 * shared combo box picker in comboBox_MouseDown, through tap and swipe gestures in
 * btb_GestureEvent, and through the port dialog in btbPortTxt_Click. Zapisz checks the values and
 * writes them back to Settings, to WydrAPI and to the settings file. The fields port, kodyId,
 * brakKonta, tmpPathPdf and tmpPathTxt carry values between loading and saving that the controls
 * do not show in full.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using SubiektGTMobile.AppCode;
using SubiektGTMobile.localDB;
using EVNENIX;
using EVNENIX.AppCode;
using Wydruki;
using System.Data;
using Tools;
using System.IO.Ports;



namespace SubiektGTMobile
{
    public partial class WydrukiSet : EVNENIX.MasterForm
    {
        #region Pola używane

        /// <summary>
        /// Holds a single delegate so that the handler added in ShowDialog is the same one removed
        /// in btPowrot_MouseDown and btZapisz_MouseDown.
        /// </summary>
        private EventHandler<StatusEventArgs> ZmianaStatusuDrukarkiEventHandler;

        /// <summary>
        /// Button-set codes passed to ShowDialogMessageBox: PrzyciskOk goes with a single "Ok"
        /// label, and PrzyciskiTakNie goes with the "Tak"/"Nie" pair in btTestuj_MouseDown.
        /// </summary>
        private const uint PrzyciskOk = 1u;
        private const uint PrzyciskiTakNie = 2u;

        #endregion

        #region Konstruktory

        public WydrukiSet()
        {
            InitializeComponent();

            base.SetTitle("Ustawienia wydruków");

            // Sizes are recomputed from the actual form width because the designer positions
            // assume a 240 px form. With Width 240: btZapisz is 120, each tab is 40, and tabA,
            // tabB and tabC sit at x 120, 160 and 200, which matches the designer. With Width 480:
            // btZapisz is 240, each tab is 80, and the tabs sit at 240, 320 and 400.
            btZapisz.Width = Width / 2;
            btbKrojCzcionki.Width = Width / 2;
            btbRozmiarCzcionki.Width = Width / 2;
            tabA.Width = Width / 6;
            tabB.Width = Width / 6;
            tabC.Width = Width / 6;
            tabA.Location = new Point(Width / 2, tabA.Location.Y);
            tabB.Location = new Point((Width / 6) * 4, tabB.Location.Y);
            tabC.Location = new Point((Width / 6) * 5, tabC.Location.Y);
            btbRozmiarCzcionki.Location = new Point(Width / 2, btbRozmiarCzcionki.Location.Y);

            // The delegate is only created here; it is subscribed in ShowDialog.
            ZmianaStatusuDrukarkiEventHandler = WydrAPI_ZmianaStatusuDrukarki;
        }

        /// <summary>
        /// Maps each printer status to a message box state. drukuje shows a non-modal box with a
        /// "Przerwij" button, przygotowuje shows one with no button, koniecOk hides the box, and
        /// the error, interrupt and interrupting statuses show a modal box. Any other status value
        /// is ignored.
        /// </summary>
        private void WydrAPI_ZmianaStatusuDrukarki(object sender, StatusEventArgs e)
        {
            // Invoke runs the switch on the form's UI thread, so the event can be raised from
            // another thread without touching controls directly.
            this.Invoke(new MethodInvoker(() =>
            {
                switch (e.Status)
                {
                    case StatusEnum.drukuje:          { EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, e.Info, true, "Przerwij"); break; }
                    case StatusEnum.przygotowuje:            { EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, e.Info, false, null); break; }
                    case StatusEnum.koniecBlad:                 { EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + e.Info, PrzyciskOk, "Ok"); break; }
                    case StatusEnum.koniecOk:     { EVNENIX.Forms.TransparentMessageBox.HideMessageBox(); break; }
                    case StatusEnum.przerwano:  { EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Przerwano", PrzyciskOk, "Ok"); break; }
                    case StatusEnum.trwaPrzerywanie:      { EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Trwa przerywanie...", PrzyciskOk, "Ok"); break; }
                }
            }));
        }

        #endregion

        /// <summary>
        /// Serial port of the text printer. It is taken from the loaded Konfiguracja, replaced by
        /// btbPortTxt_Click, and placed into the new Konfiguracja in Zapisz.
        /// </summary>
        private SerialPort port;

        /// <summary>
        /// Id of the chosen control-code set; null means none is set. Zapisz refuses to save text
        /// mode while it is null.
        /// </summary>
        private int? kodyId;

        /// <summary>
        /// True when no mail account is selected; Zapisz then stores an empty account name.
        /// </summary>
        private bool brakKonta = true;

        /// <summary>
        /// Pokazuje form modalnie
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog(bool fromExplorer)
        {
            // Added on every show; it is removed when the user goes back or after a successful
            // save.
            DataProvider.WydrAPI.ZmianaStatusuDrukarki += ZmianaStatusuDrukarkiEventHandler;

            // When opened with fromExplorer the form starts on tab C (list sorting, file types,
            // account); otherwise it starts on tab A (printer).
            if (fromExplorer)
            {
                panel3.BringToFront();
                tabC.Checked = true;
            }
            else
            {
                panel1.BringToFront();
                tabA.Checked = true;
            }


            if (Settings.Wydruki_portDrukarki == 10)
            {
                btbAdresSieciowej.Visible = true;
            }
            else
            {
                btbAdresSieciowej.Visible = false;
            }

            // Item 1 of bitmapIGORadioButton1 is the text-printing option and item 0 is the driver
            // option; bitmapIGORadioButton1_MouseDown and Zapisz use the same mapping.
            if (Settings.Wydruki_Tekstowo)
            {
                panelWydrTekstowe.BringToFront();
                bitmapIGORadioButton1.CurrentItemId = 1;
            }
            else
            {
                panelWydrGraf.BringToFront();
                bitmapIGORadioButton1.CurrentItemId = 0;
            }
            btbAdresSieciowej.FieldValue = EVNENIX.AppCode.Settings.GetAdresDrukarkiSieciowejFromRegistry();
            btbTypDrukarki.FieldValue = LocalDatabase.Slowniki.RodzajeDrukarki_getName(EVNENIX.AppCode.Settings.Wydruki_drukarka);
            btbPortDrukarki.FieldValue = LocalDatabase.Slowniki.PortyDrukarki_getName(EVNENIX.AppCode.Settings.Wydruki_portDrukarki);
            cbPokazOknoSterownika.Checked = Settings.Wydruki_PokazOknoSterownika;
            // Stored value 1 shows "Zawsze TXT" and any other value shows "TXT lub PDF"; Zapisz
            // maps back by the "Zawsze" prefix to 1, otherwise to 2.
            btbTypPlikow.FieldValue = (Settings.Wydruki_formatPlikow == 1 ? "Zawsze TXT" : "TXT lub PDF");

            #region Drukowanie tekstowe
            
            // If reading the text-printer configuration throws, the remaining text-printing fields
            // keep their current values and the dialog still opens.
            try
            {
                Konfiguracja konf = DataProvider.WydrAPI.KonfiguracjaDrukarkiTekstowej;

                // A missing control-code set shows an empty name and leaves kodyId null, which
                // Zapisz later rejects in text mode.
                btbKodySterujace.FieldValue = konf.KodySterujace == null ? string.Empty : konf.KodySterujace.Nazwa;
                port = konf.Port;
                btbPortTxt.FieldValue = konf.Port.PortName;
                btbStronaKodowa.FieldValue = konf.StronaKodowaDocelowa;
                cbNLQ.Checked = konf.NLQ;
                // ToString gives the enum member name, which is the text Zapisz passes to
                // Enum.Parse (case-insensitive) when it rebuilds the configuration.
                btbCPI.FieldValue = konf.CPI.ToString();
                kodyId = (konf.KodySterujace != null ? (int?)konf.KodySterujace.Id : null);
            }
            catch
            {
            }
            #endregion
            // The full path is kept in tmpPathPdf, while the field shows only the part after the
            // last backslash. For example, "\Programs\view.exe" shows "view.exe". With no
            // backslash, LastIndexOf returns -1, so the start index is 0 and the whole string is
            // shown.
            tmpPathPdf = Settings.Wydruki_aplikacjaPDF;
            btbPDFAplikacja.FieldValue = Settings.Wydruki_aplikacjaPDF.Substring(Settings.Wydruki_aplikacjaPDF.LastIndexOf("\\") + 1);
            btbPDFLiniaKomend.FieldValue = Settings.Wydruki_paramPDF;

            tmpPathTxt = Settings.Wydruki_aplikacjaTXT;
            btbTekstoweAplikacja.FieldValue = Settings.Wydruki_aplikacjaTXT.Substring(Settings.Wydruki_aplikacjaTXT.LastIndexOf("\\") + 1);
            btbTekstoweLiniaKomend.FieldValue = Settings.Wydruki_paramTXT;

            btbRozmiarCzcionki.FieldValue = Settings.Wydruki_czcionka.ToString();
            btbKrojCzcionki.FieldValue = Settings.FontNaWydruku;
            rbSort.CurrentItemId = Settings.Wydruki_sortBy;
            cbPDF.Checked = Settings.Wydruki_showPDF;
            cbTxt.Checked = Settings.Wydruki_showTXT;

            // While the driver window option is on, the printer type and port fields are hidden.
            // The address field also needs port id 10 before it is shown.
            btbTypDrukarki.Visible = !Settings.Wydruki_PokazOknoSterownika;
            btbPortDrukarki.Visible = !Settings.Wydruki_PokazOknoSterownika;
            btbAdresSieciowej.Visible = (Settings.Wydruki_portDrukarki == 10 && !Settings.Wydruki_PokazOknoSterownika);


            //Konta
            brakKonta = true;
            // Account choice works as follows. With no accounts, a placeholder is shown and
            // brakKonta stays true. With no saved account, the first account is used. A saved
            // account that is no longer present also falls back to the first. For example, with
            // konta {"A","B"}, a saved "B" selects B and a saved "C" selects A.
            string[] konta = Tools.Email.Konta;
            if (konta.Length == 0)
            {
                cbKonto.FieldValue = "(brak skonfigurowanych kont w systemie)";
                brakKonta = true;
            }
            else if (String.IsNullOrEmpty(Settings.Wydruki_Konto))
            {
                cbKonto.FieldValue = konta[0];
                brakKonta = false;
            }
            else
            {
                for (int i = 0; i < konta.Length; i++)
                    if (konta[i].Equals(Settings.Wydruki_Konto))
                    {
                        cbKonto.FieldValue = konta[i];
                        brakKonta = false;
                    }
                if (brakKonta)
                {
                    cbKonto.FieldValue = konta[0];
                    brakKonta = false;
                }
            }


            // Blocks until a handler sets DialogResult: Cancel from btPowrot_MouseDown, or OK
            // after a successful save.
            return base.ShowDialog();
        }

 
        #region Wciśnięcia

        /// <summary>
        /// Tab buttons bring their panel to the front; any sender other than tabA or tabB brings
        /// panel3.
        /// </summary>
        private void tab_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender == tabA) panel1.BringToFront();
            else if (sender == tabB) panel2.BringToFront();
            else panel3.BringToFront();
        }


        /// <summary>
        /// Leaves without saving: the printer status handler is detached and the dialog is closed
        /// with Cancel.
        /// </summary>
        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            DataProvider.WydrAPI.ZmianaStatusuDrukarki -= ZmianaStatusuDrukarkiEventHandler;            
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region COMBOBOX

        /// <summary>
        /// One handler serves every picker field and picks its branch by sender. In each branch the
        /// field is changed only when the picker returns OK, so cancelling keeps the old value.
        /// </summary>
        private void comboBox_MouseDown(object sender, MouseEventArgs e)
        {
            GetFocus();
            // One shared combo box instance is borrowed for every field.
            GridComboBox cmb = EVNENIX.Forms.ComboBox;
            // Owner is set on each call because the picker instance is shared.
            cmb.Owner = this;
            if(sender == cbKonto)
            {
                // The account list is read again here, so accounts added while the form is open
                // are offered.
                string[] konta = Tools.Email.Konta;
                if (konta.Length == 0)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Brak zdefiniowanych kont pocztowych w systemie", PrzyciskOk, "Ok");
                }
                else
                {
                    cmb.ShowDialog("Wybierz konto", konta, false);
                    if (cmb.DialogResult == DialogResult.OK)
                    {
                        cbKonto.FieldValue = cmb.Value;
                        brakKonta = false;
                    }
                }
            }
            else if (sender == btbCPI)            
            {
                // The options are enum values, and the chosen text is what Zapisz parses back into
                // Konfiguracja.CPIEnum.
                cmb.ShowDialog("CPI", new object[] { Konfiguracja.CPIEnum.CPI17, Konfiguracja.CPIEnum.CPI20 }, false);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    btbCPI.FieldValue = cmb.Value;
                }
            }
            else if (sender == btbStronaKodowa)
            {
                // Only the dictionary keys are offered; the chosen key is stored as text and
                // passed to Konfiguracja unchanged.
                Dictionary<string, string> slownik = StronaKodowa.Slownik;
                string[] strony = new string[slownik.Count];
                slownik.Keys.CopyTo(strony, 0);
                cmb.ShowDialog("Strona kodowa", strony, false);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    btbStronaKodowa.FieldValue = cmb.Value;
                }
            }
            else if (sender == btbKodySterujace)
            {
                // Maps set name to id. The chosen name is looked up so that kodyId and the shown
                // name always change together.
                Dictionary<string, int> kody = DataProvider.WydrAPI.ZwrocNazwyZestawowKodowSterujacych();
                string[] nazwy = new string[kody.Count];
                kody.Keys.CopyTo(nazwy, 0);
                cmb.ShowDialog("Kody sterujące", nazwy, false);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    kodyId = kody[cmb.Value];
                    btbKodySterujace.FieldValue = cmb.Value;
                }
            }
            else if (sender == btbRozmiarCzcionki)
            {
                // Offers sizes 4 to 12. The chosen value is stored as text and turned back into a
                // number by int.Parse in Zapisz.
                cmb.ShowDialog("Wielkość czcionki", new object[] { 4, 5, 6, 7, 8, 9, 10, 11, 12 }, false);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    btbRozmiarCzcionki.FieldValue = cmb.Value;
                }
            }
            else if (sender == btbTypPlikow)
            {
                cmb.ShowDialog("Typ pobieranych plików", new string[] { "TXT lub PDF", "Zawsze TXT" }, false);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    btbTypPlikow.FieldValue = cmb.Value;
                }
            }
            else if (sender == btbKrojCzcionki)
            {
                // Lists the names of the installed font families in enumeration order.
                InstalledFontCollection fonts = new InstalledFontCollection();
                string[] krojeCzcionek = new string[fonts.Families.Length];
                for (int i = 0; i < fonts.Families.Length; i++)
                {
                    krojeCzcionek[i] = fonts.Families[i].Name;
                }
                cmb.ShowDialog("Czcionka", krojeCzcionek, false);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    btbKrojCzcionki.FieldValue = cmb.Value;
                }
            }
            else if (sender == btbPortDrukarki)
            {
                cmb.ShowDialog("Port drukarki", LocalDatabase.Slowniki.PortyDrukarki_List(), true);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    btbPortDrukarki.FieldValue = cmb.Value;
                    // Shows the network address field only when the chosen port name is "Drukarka
                    // sieciowa".
                    if (cmb.Value.Equals("Drukarka sieciowa"))
                    {
                        btbAdresSieciowej.Visible = true;
                    }
                    else
                    {
                        btbAdresSieciowej.Visible = false;
                    }
                }
            }                      		
		    else if (sender == btbTypDrukarki)
            {
                cmb.ShowDialog("Typ drukarki", LocalDatabase.Slowniki.RodzajeDrukarki_List(), false);
                if (cmb.DialogResult == DialogResult.OK)
                {
                    btbTypDrukarki.FieldValue = cmb.Value;
                }
            }
            else if (sender == btbAdresSieciowej)
            {
                    
                    // A null result from the registry read is reported as an error and no picker
                    // is shown.
                    DataTable result = Settings.GetDrukarkiSiecioweFromRegistry();

                    if (result == null)
                    {
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd odczytu rejestru", PrzyciskOk, "Ok");
                    }
                    else
                    {
                        cmb.ShowDialog("Adres drukarki sieciowej", result, false);
                        if (cmb.DialogResult == DialogResult.OK)
                        {
                            // "Nowa..." and "Usuń drukarkę..." are special entries compared by
                            // text; any other choice is taken as an address.
                            if (cmb.Value.Equals("Nowa..."))
                            {
                                // The new address is added to the registry only when
                                // SetBitmapTextBox returns true.
                                if (SetBitmapTextBox(btbAdresSieciowej, "Adres drukarki:", 255, ResultType.mString, null))
                                {
                                    Settings.AddDrukarkaSiecioweToRegistry(btbAdresSieciowej.FieldValue);
                                }
                            }
                            else if (cmb.Value.Equals("Usuń drukarkę..."))
                            {
                                cmb.ShowDialog("Wybierz drukarkę do usunięcia", Settings.GetDrukarkiSiecioweToDeleteFromRegistry());
                                if (cmb.DialogResult == System.Windows.Forms.DialogResult.OK)
                                {
                                    Settings.DeleteDrukarka(cmb.Value);
                                    // If the deleted address was the current one, the field is
                                    // emptied. While port id 10 is selected, Zapisz then asks for
                                    // an address.
                                    if (cmb.Value.Equals(btbAdresSieciowej.FieldValue))
                                    {
                                        btbAdresSieciowej.FieldValue = "";
                                    }
                                }
                            }
                            else
                            {
                                btbAdresSieciowej.FieldValue = cmb.Value;
                            }
                        }
                    }
            }
        }

        #endregion 
              

        /// <summary>
        /// Validates the form and writes it back, returning false at the first failed check after
        /// showing a message. Settings assigned before that check stay changed in memory, but
        /// SaveToFile is only reached when every check passes. The order is: printer and port,
        /// network address, text-printer configuration, then general options and account.
        /// </summary>
        private bool Zapisz()
        {
            // port drukarki
            EVNENIX.AppCode.Settings.Wydruki_drukarka = LocalDatabase.Slowniki.RodzajeDrukarki_getID(btbTypDrukarki.FieldValue);
		    // Names shown in the fields are turned back into ids, which is the reverse of the
		    // *_getName calls in ShowDialog.
		    EVNENIX.AppCode.Settings.Wydruki_portDrukarki = LocalDatabase.Slowniki.PortyDrukarki_getID(btbPortDrukarki.FieldValue);
            EVNENIX.AppCode.Settings.Wydruki_PokazOknoSterownika = cbPokazOknoSterownika.Checked;
            // jeśli jest to port drukarki sieciowej, to zapisać adres do rejestru jako ostatnio używana
            if (Settings.Wydruki_portDrukarki == 10)
            {
                
                // With port id 10 an address is required; SetAdresDrukarkiSieciowej failing with
                // an exception also stops the save.
                if (btbAdresSieciowej.FieldValue.Equals(""))
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy podać adres drukarki sieciowej.", PrzyciskOk, "Ok");
                    return false;
                }
                else
                {
                    try
                    {
                        Settings.SetAdresDrukarkiSieciowej(btbAdresSieciowej.FieldValue);
                    }
                    catch (Exception)
                    {
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie udało się zapisać adresu drukarki sieciowej", PrzyciskOk, "Ok");
                        return false;
                    }
                }
            }
            

            // Text mode follows the radio item; the checks and the new Konfiguracja below apply
            // only when item 1 is chosen.
            Settings.Wydruki_Tekstowo = bitmapIGORadioButton1.CurrentItemId == 1;

            //drukowanie tekstowe
            if (EVNENIX.AppCode.Settings.Wydruki_Tekstowo)
            {
                if (!kodyId.HasValue)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy ustawić kody sterujące.", PrzyciskOk, "Ok");
                    return false;
                }                
                if (string.IsNullOrEmpty(btbPortTxt.FieldValue))
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy ustawić port drukarki.", PrzyciskOk, "Ok");
                    return false;
                }                
                if (string.IsNullOrEmpty(btbStronaKodowa.FieldValue))
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy ustawić stronę kodową.", PrzyciskOk, "Ok");
                    return false;
                } 
                if (string.IsNullOrEmpty(btbCPI.FieldValue))
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy ustawić CPI.", PrzyciskOk, "Ok");
                    return false;
                }

                // Builds a new configuration instead of editing the loaded one. KodySterujace gets
                // only its Id from kodyId, and Port is the object held in the port field.
                Konfiguracja konf = new Konfiguracja()
                {
                    CPI = (Konfiguracja.CPIEnum)Enum.Parse(typeof(Konfiguracja.CPIEnum), btbCPI.FieldValue, true),
                    KodySterujace = new Wydruki.KodySterujace(),
                    NLQ = cbNLQ.Checked,
                    Port = port,
                    StronaKodowaDocelowa = btbStronaKodowa.FieldValue,
                };
                konf.KodySterujace.Id = kodyId.Value;

                // Assigning the property hands the new configuration to WydrAPI.
                DataProvider.WydrAPI.KonfiguracjaDrukarkiTekstowej = konf;
            }

            EVNENIX.AppCode.Settings.Wydruki_formatPlikow = (btbTypPlikow.FieldValue.StartsWith("Zawsze") ? (byte)1 : (byte)2);

            //ustawienia ogolne            
            EVNENIX.AppCode.Settings.Wydruki_aplikacjaTXT = tmpPathTxt;
            EVNENIX.AppCode.Settings.Wydruki_aplikacjaPDF = tmpPathPdf;

            EVNENIX.AppCode.Settings.Wydruki_paramPDF = btbPDFLiniaKomend.FieldValue;
            EVNENIX.AppCode.Settings.Wydruki_paramTXT = btbTekstoweLiniaKomend.FieldValue;

            EVNENIX.AppCode.Settings.Wydruki_sortBy = rbSort.CurrentItemId;
            EVNENIX.AppCode.Settings.Wydruki_showPDF = cbPDF.Checked;
            EVNENIX.AppCode.Settings.Wydruki_showTXT = cbTxt.Checked;

            // The text is expected to be numeric because it comes either from
            // Settings.Wydruki_czcionka or from the 4 to 12 picker.
            EVNENIX.AppCode.Settings.Wydruki_czcionka = int.Parse(btbRozmiarCzcionki.FieldValue);
            EVNENIX.AppCode.Settings.FontNaWydruku = btbKrojCzcionki.FieldValue;
            
            // When no account is selected, an empty name is stored instead of the placeholder
            // text.
            if (brakKonta) Settings.Wydruki_Konto = String.Empty;
            else Settings.Wydruki_Konto = cbKonto.FieldValue;
            //zapis do pliku            
            EVNENIX.AppCode.Settings.SaveToFile();

            return true;
        }


        /// <summary>
        /// The dialog closes and detaches the status handler only when Zapisz returns true;
        /// otherwise it stays open after the message is shown.
        /// </summary>
        private void btZapisz_MouseDown(object sender, MouseEventArgs e)
        {
            if (Zapisz())
            {
                DataProvider.WydrAPI.ZmianaStatusuDrukarki -= ZmianaStatusuDrukarkiEventHandler;                
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Full paths of the chosen viewer programs; the matching fields show only the file name.
        /// </summary>
        private string tmpPathPdf;
        private string tmpPathTxt;        

        /// <summary>
        /// wywołuje ustawieia na klikniążciu
        /// </summary>
        /// <param name="sender"></param>
        private void btb_Click(object sender)
        {
            // Command-line parameter fields open a text editor through SetBitmapTextBox; the
            // program fields open the shared file dialog.
            if (sender == btbTekstoweLiniaKomend) SetBitmapTextBox(btbTekstoweLiniaKomend, "Paramerty uruchomienia (txt):", 100, ResultType.mString);
            else if (sender == btbPDFLiniaKomend) SetBitmapTextBox(btbPDFLiniaKomend, "Paramerty uruchomienia (pdf):", 100, ResultType.mString);
            else if (sender == btbTekstoweAplikacja)
            {
                // On OK the full path goes to tmpPathTxt and the field shows the part after the
                // last backslash; cancelling keeps both unchanged.
                MyOpenFileDialog diag = EVNENIX.Forms.openFile;

                diag.Owner = this;
                diag.ShowDialog("Wybierz program");

                if (diag.DialogResult == DialogResult.OK)
                {
                    tmpPathTxt = diag.File;
                    btbTekstoweAplikacja.FieldValue = tmpPathTxt.Substring(tmpPathTxt.LastIndexOf("\\") + 1);
                }
            }
            else if (sender == btbPDFAplikacja)
            {
                MyOpenFileDialog diag = EVNENIX.Forms.openFile;

                diag.Owner = this;
                diag.ShowDialog("Wybierz program");

                if (diag.DialogResult == DialogResult.OK)
                {
                    tmpPathPdf = diag.File;
                    btbPDFAplikacja.FieldValue = tmpPathPdf.Substring(tmpPathPdf.LastIndexOf("\\") + 1);
                }
            }
        }

        /// <summary>
        /// Wymazuje wprowadzone dane
        /// </summary>
        /// <param name="sender"></param>
        private void btb_Left(object sender)
        {
            // Swiping left clears a field; for program fields it also clears the stored full path,
            // so Zapisz saves an empty path.
            if (sender == btbTekstoweLiniaKomend) btbTekstoweLiniaKomend.FieldValue = "";
            else if (sender == btbPDFLiniaKomend) btbPDFLiniaKomend.FieldValue = "";
            else if (sender == btbTekstoweAplikacja) { tmpPathTxt = ""; btbTekstoweAplikacja.FieldValue = ""; }
            else if (sender == btbPDFAplikacja) { tmpPathPdf = ""; btbPDFAplikacja.FieldValue = ""; }
        }

        /// <summary>
        /// Zgotowowuje działanie obiektu na gest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eGesture"></param>
        private void btb_GestureEvent(object sender, GesturePlugin.GestureEnum eGesture)
        {
            // A tap edits the field and a swipe left clears it; other gestures are ignored.
            if (eGesture == GesturePlugin.GestureEnum.gestClick) btb_Click(sender);
            else if (eGesture == GesturePlugin.GestureEnum.gestLeft) btb_Left(sender);
        }

        /// <summary>
        /// Used by the Test buttons on both printer panels. Only after the user confirms and Zapisz
        /// succeeds is the test text sent to the current printer; it ends with a carriage return
        /// and a form feed. Any exception is shown in a message box.
        /// </summary>
        private void btTestuj_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Ustawienia drukarki zostaną zapisane i " +
                    "zostanie wydrukowana strona testowa. Kontynuować?", PrzyciskiTakNie, @"Tak", @"Nie");
                if (EVNENIX.Forms.TransparentMessageBox.DialogResult == DialogResult.OK && Zapisz())
                {
                    DataProvider.WydrAPI.BiezacaDrukarka.RozpocznijDrukowanie("TEST POŁĄCZENIA Z DRUKARKĄ\r\u000C", 1);
                }
            }
            catch (Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, PrzyciskOk, "Ok");
            }
        }

        /// <summary>
        /// Opens a test file with the program path and parameters currently in the form, which need
        /// not be saved yet. The test files are under PDA.Path in the Wydruki folder.
        /// </summary>
        private void btTest_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender == btTestPdf)
                {
                    SubiektGTMobile.AppCode.DocFilesManager.Test(tmpPathPdf, btbPDFLiniaKomend.FieldValue, PDA.Path + "\\Wydruki\\test.pdf");
                }
                else
                {
                    SubiektGTMobile.AppCode.DocFilesManager.Test(tmpPathTxt, btbTekstoweLiniaKomend.FieldValue, PDA.Path + "\\Wydruki\\test.txt");
                }
            }
            catch (Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie udało się otworzyć pliku testowego:\n" + ex.Message, PrzyciskOk, "Ok");
            }
        }

        private void btbPortTxt_Click(object sender, EventArgs e)
        {
            KonfiguracjaPortu frm = new KonfiguracjaPortu();
            // The port dialog starts from the current port; on OK the returned port replaces it
            // and its name is shown. The dialog is disposed either way.
            if (frm.ShowDialog(port) == System.Windows.Forms.DialogResult.OK)
            {
                port = frm.Port;
                btbPortTxt.FieldValue = port.PortName;
            }

            frm.Dispose();
        }

        private void bitmapIGORadioButton1_MouseDown(object sender, MouseEventArgs e)
        {
            // Item 0 shows the driver panel and any other item shows the text-printing panel.
            if (bitmapIGORadioButton1.CurrentItemId == 0)
            {
                panelWydrGraf.BringToFront();
                return;
            }
            else
            {
                panelWydrTekstowe.BringToFront();
                return;
            }
        }

        private void cbPokazOknoSterownika_MouseDown(object sender, MouseEventArgs e)
        {
            // When the driver window option is checked, the printer type, port and address fields
            // are hidden. The address field returns only when the option is unchecked and the port
            // name is "Drukarka sieciowa".
            btbTypDrukarki.Visible = !cbPokazOknoSterownika.Checked;
            btbPortDrukarki.Visible = !cbPokazOknoSterownika.Checked;
            if (btbPortDrukarki.FieldValue.Equals("Drukarka sieciowa") && !cbPokazOknoSterownika.Checked) btbAdresSieciowej.Visible = true;
            else btbAdresSieciowej.Visible = false;
        }
    }
}
