/*
 * Lets a user create a new contractor or edit an existing one on a small screen. Fields are spread
 * over panels that share one position, and the A/B/C buttons switch between them. ShowDialog
 * resets the fields, copies up to three phones into the noweTelefony slots, fills the fields in
 * edit mode and opens the form modally. On save, makeKontrahentObject copies the fields back into
 * the kontrahent object, turning dictionary names into IDs. The object is then sent to KhAPI, and
 * a warning appears if the local database still marks the contractor as changed on the device.
 * Phone slots are edited through gestures, and at most one slot of each kind, phone or fax, stays
 * default.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Obiekty;
using SubiektGTMobile;

namespace EVNENIX {
    public partial class KontrahenciEditableForm : MasterForm {
        /// <summary>
        /// Chosen in ShowDialog. It decides whether saving adds or updates, and whether
        /// new-contractor defaults, phones and pricing fields are written.
        /// </summary>
        private EditebleFormMode mode;
        /// <summary>
        /// Set to null by clean, then either the object passed in (edit) or a new instance (new).
        /// makeKontrahentObject writes the form fields into this same object.
        /// </summary>
        private Obiekty.Kontrahent kontrahent;
        /// <summary>
        /// Filled only after a successful save so the caller can read the result through the public
        /// properties. Not reset between dialogs.
        /// </summary>
        private string nowaNazwa;
        /// <summary>
        /// Copied from kontrahent.id after DodajKontrahenta returns, so it holds whatever id the
        /// object has after that call.
        /// </summary>
        private int noweId;
        private string nowySymbol;
        /// <summary>
        /// Original label font of btbSymbol, captured in the constructor before any swap to bold.
        /// </summary>
        private System.Drawing.Font normal;
        /// <summary>
        /// Bold copy of the normal font, used to mark Symbol and Nazwa as required when creating a
        /// contractor.
        /// </summary>
        private System.Drawing.Font bold;
        /// <summary>
        /// Three editable phone slots shown in btbTel1..btbTel3. In edit mode they hold the same
        /// objects as the first entries of kontrahent.Telefony, so a change made through the phone
        /// dialog acts on those objects. A null slot means empty.
        /// </summary>
        protected Obiekty.Telefon[] noweTelefony = new Obiekty.Telefon[3];

        public int NoweId {
            get { return noweId; }
        }

        public string NowySymbol {
            get { return nowySymbol; }
        }

        public string NowaNazwa {
            get { return nowaNazwa; }
        }

        public Obiekty.Kontrahent Kontrahent {
            get { return kontrahent; }
        }

        /// <summary>
        /// Sizes controls from the form width using integer division. For a width of 240, the save
        /// button is 120 wide and each tab is 40 wide at X = 120, 160 and 200. For a width of 250,
        /// 250/6 = 41, so tab B sits at 164 and tab C at 205.
        /// </summary>
        public KontrahenciEditableForm() {
            InitializeComponent();
            // Must run after InitializeComponent, because the designer creates the font that is
            // read here.
            normal = btbSymbol.NameFont;
            bold = new System.Drawing.Font(normal.Name, normal.Size, FontStyle.Bold);
            SetTitle("Kontrahent");

            btZapisz.Width = this.Width / 2;
            tabA.Width = this.Width / 6;
            tabB.Width = this.Width / 6;
            tabC.Width = this.Width / 6;
            tabA.Location = new Point(this.Width / 2, tabA.Location.Y);
            tabB.Location = new Point(this.Width / 6 * 4, tabB.Location.Y);
            tabC.Location = new Point(this.Width / 6 * 5, tabC.Location.Y);

            btbNrDomu.Width = this.Width / 2;
            btbLokal.Width = this.Width / 2;
            btbPracImie.Width = this.Width / 2;
            btbPracNAzw.Width = this.Width / 2;
            btbNip.Width = this.Width / 2;
            btbPESEL.Width = this.Width / 2;
            btbLokal.Location = new Point(this.Width / 2, btbLokal.Location.Y);
            btbPracNAzw.Location = new Point(this.Width / 2, btbPracNAzw.Location.Y);
            btbPESEL.Location = new Point(this.Width / 2, btbPESEL.Location.Y);
        }

        /// <summary>
        /// Title for the on-screen keyboard when a text field is tapped. Controls not listed, such
        /// as the phone, price and discount fields, get an empty title.
        /// </summary>
        private string GetName(Control control) {
            if (control == btbKod) return "Kod pocztowy";
            if (control == btbMiejscowosc) return "Miejscowość";
            if (control == btbNazwa) return "Nazwa";
            if (control == btbNip) return "Numer NIP";
            if (control == btbPESEL) return "Numer PESEL";
            if (control == btbNrDomu) return "Numer domu";
            if (control == btbLokal) return "Numer lokalu";
            if (control == btbPanstwo) return "Państwo";
            if (control == btbSymbol) return "Symbol";
            if (control == btbUlica) return "Ulica";
            if (control == btbWojewodztwo) return "Województwo";
            if (control == btbEmail) return "Adres e-mail";
            if (control == btbUwagi) return "Uwagi";
            if (control == btbWWW) return "Strona WWW";
            if (control == btbKontakt) return "Preferowany kontakt";
            if (control == btbPracImie) return "Imię pracownika";
            if (control == btbPracNAzw) return "Nazwisko pracownika";
            if (control == btbGrupa) return "Grupa";
            return "";
        }

        /// <summary>
        /// Modal entry point. It resets state, loads the contractor in edit mode, shows the first
        /// tab and blocks until DialogResult is set by save or back.
        /// </summary>
        public DialogResult ShowDialog(Obiekty.Kontrahent kontrahent, EditebleFormMode mode) {
            GetFocus();
            this.mode = mode;
            // Must come before the assignment to this.kontrahent below, because clean sets that
            // field to null.
            clean();
            noweTelefony[0] = null;
            noweTelefony[1] = null;
            noweTelefony[2] = null;

            if (mode == EditebleFormMode.EDYCJA) {
                // Symbol is editable only for contractors with a negative id, for example -5. A
                // contractor with id 12 keeps its symbol locked.
                btbSymbol.Enabled = kontrahent.id < 0;
                SetTitle("Kontrahent", "Edycja danych");
                this.kontrahent = kontrahent;
                // Copies only the first three phones. With five phones, indexes 3 and 4 stay in
                // the list but are never shown. With one phone, slots 1 and 2 stay null.
                for (int i = 0; i < 3 && i < kontrahent.Telefony.Count; i++) {
                    noweTelefony[i] = (Obiekty.Telefon)kontrahent.Telefony[i];
                }
                // Must run after the slots are filled, because ShowKontrahent decides which phone
                // fields to draw by checking noweTelefony.
                ShowKontrahent(kontrahent);
                btbSymbol.NameFont = normal;
                btbNazwa.NameFont = normal;
                btbNazwa.Invalidate();
                btbSymbol.Invalidate();
            } else {
                btbSymbol.Enabled = true;
                SetTitle("Kontrahent", "Nowy kontrahent");
                this.kontrahent = new Obiekty.Kontrahent();
                // A new contractor starts with an empty list so that makeKontrahentObject can call
                // Clear and Add on it.
                this.kontrahent.Telefony = new ArrayList();
                btbSymbol.NameFont = bold;
                btbNazwa.NameFont = bold;
                btbNazwa.Invalidate();
                btbSymbol.Invalidate();
            }

            panelDane.BringToFront();
            tabA.Checked = true;
            return base.ShowDialog();
        }

        /// <summary>
        /// True when exactly one argument is true. false/true gives true and true/true gives false.
        /// </summary>
        private bool XOR(bool a, bool b) {
            return a != b;
        }

        private void btZapisz_Click(object sender, EventArgs e) {
            // Rejects a save when only one of first name and surname is filled. Both empty or both
            // filled pass, and makeKontrahentObject adds an employee only in the second case.
            if (XOR(string.IsNullOrEmpty(btbPracImie.FieldValue), string.IsNullOrEmpty(btbPracNAzw.FieldValue))) {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy podać imię i nazwisko nowego pracownika.", 1u, "Ok", null);
                return;
            }

            if (mode == EditebleFormMode.NOWY) {
                if (string.IsNullOrEmpty(btbSymbol.FieldValue) || string.IsNullOrEmpty(btbNazwa.FieldValue)) {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy podać symbol i nazwę nowego kontrahenta", 1u, "Ok", null);
                    return;
                }
                // Fields are copied into the object before the API call, so a failed call still
                // leaves the form's values in kontrahent.
                makeKontrahentObject();
                Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa dodawanie kontrahenta...", false, null);
                try {
                    EVNENIX.AppCode.DataProvider.KhAPI.DodajKontrahenta(kontrahent);
                    nowySymbol = btbSymbol.FieldValue;
                    nowaNazwa = btbNazwa.FieldValue;
                    noweId = kontrahent.id;
                    // When the local database still marks the contractor as changed on the device,
                    // the dialog box replaces the progress box. Otherwise the progress box is just
                    // hidden. In both cases the form then closes with OK.
                    if (!SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(kontrahent.id)) {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Uwaga! Wystąpił problem z zapisem kontrahenta do Systemu Handlowego. Został on zapisany do lokalnej bazy danych. Można go później wyeksportować z trzech miejsc:\n1. Menu->Synchronizacja\n2. Moduł kontrahenci, widok niezsynchronizowanych\n3. Okno edycji kontrahenta", 1u, "Ok", null);
                    } else {
                        Forms.TransparentMessageBox.HideMessageBox();
                    }
                    // Setting DialogResult closes the modal form. On an exception this line is
                    // skipped, so the form stays open with the error shown.
                    DialogResult = DialogResult.OK;
                } catch (Exception ex) {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1u, "Ok", null);
                }
            } else {
                makeKontrahentObject();
                Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa zapisywanie danych...", false, null);
                try {
                    EVNENIX.AppCode.DataProvider.KhAPI.AktualizujDaneKontrahenta(kontrahent);
                    // In edit mode only the name is reported back. NoweId and NowySymbol keep
                    // their earlier values.
                    nowaNazwa = btbNazwa.FieldValue;
                    if (!SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(kontrahent.id)) {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Uwaga! Zmiany nie zostały zapisane do Systemu Handlowego. Można je później zapisać z trzech miejsc:\n1. Menu->Synchronizacja\n2. Moduł kontrahenci, widok niezsynchronizowanych\n3. Okno edycji kontrahenta", 1u, "Ok", null);
                    } else {
                        Forms.TransparentMessageBox.HideMessageBox();
                    }
                    DialogResult = DialogResult.OK;
                } catch (Exception ex) {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1u, "Ok", null);
                }
            }
        }

        /// <summary>
        /// Copies the form into kontrahent. Dictionary fields hold display names, so each is turned
        /// back into an ID through the matching _getID lookup. New contractors also get defaults
        /// from the contractor parameters. The phone list is rebuilt differently for new and edited
        /// contractors.
        /// </summary>
        private void makeKontrahentObject() {
            Obiekty.ParametryKontrahentow parametry = SubiektGTMobile.localDB.LocalDatabase.Slowniki.ParametryKontrahentow;

            kontrahent.Symbol = btbSymbol.FieldValue;
            kontrahent.Nazwa = btbNazwa.FieldValue;
            if (mode == EditebleFormMode.NOWY) {
                kontrahent.Termin = parametry.DomyslnyTerminPlatnosci;
                kontrahent.ProcentGotowka = parametry.ProcentGotowka;
                // Only a new contractor's full name is taken from the short name. On edit the
                // stored full name is left as it is.
                kontrahent.PelnaNazwa = btbNazwa.FieldValue;
            }
            kontrahent.NIP = btbNip.FieldValue;
            kontrahent.PESEL = btbPESEL.FieldValue;
            kontrahent.Ulica = btbUlica.FieldValue;
            kontrahent.NrDomu = btbNrDomu.FieldValue;
            kontrahent.NrLokalu = btbLokal.FieldValue;
            kontrahent.Miejscowosc = btbMiejscowosc.FieldValue;
            kontrahent.KodPocztowy = btbKod.FieldValue;
            kontrahent.Panstwo = SubiektGTMobile.localDB.LocalDatabase.Slowniki.Panstwa_getID(btbPanstwo.FieldValue);
            kontrahent.Wojewodztwo = SubiektGTMobile.localDB.LocalDatabase.Slowniki.Wojewodztwa_getID(btbWojewodztwo.FieldValue);
            kontrahent.Email = btbEmail.FieldValue;
            kontrahent.WWW = btbWWW.FieldValue;
            kontrahent.RodzajKontaktu = SubiektGTMobile.localDB.LocalDatabase.Slowniki.RodzajKontaktu_getID(btbKontakt.FieldValue);
            // An employee is added only when both names are present, which the XOR check in
            // btZapisz_Click has already made certain unless both are empty.
            if (!string.IsNullOrEmpty(btbPracImie.FieldValue) && !string.IsNullOrEmpty(btbPracNAzw.FieldValue)) {
                kontrahent.NowyPracownik = true;
                kontrahent.PodstawowyPracownikImie = btbPracImie.FieldValue;
                kontrahent.PodstawowyPracownikNazwisko = btbPracNAzw.FieldValue;
            }
            // Time stamp in DateTime ticks, set on every save attempt.
            kontrahent.UpdateTimeStamp = DateTime.Now.Ticks;
            // Notes live in a MobilnyTextBox, so they are read from Text and not FieldValue.
            kontrahent.Uwagi = btbUwagi.Text;

            if (mode == EditebleFormMode.NOWY) {
                kontrahent.Cechy = null;
                // For a new contractor the list becomes the non-empty slots in order. Slots [A,
                // null, C] give [A, C].
                kontrahent.Telefony.Clear();
                if (noweTelefony[0] != null) kontrahent.Telefony.Add(noweTelefony[0]);
                if (noweTelefony[1] != null) kontrahent.Telefony.Add(noweTelefony[1]);
                if (noweTelefony[2] != null) kontrahent.Telefony.Add(noweTelefony[2]);
                kontrahent.PoziomCenPrzySprzedazyId = SubiektGTMobile.localDB.LocalDatabase.Slowniki.PoziomyCen_getID(btbCena.FieldValue);
                kontrahent.RabatPrzySprzedazyId = SubiektGTMobile.localDB.LocalDatabase.Slowniki.Rabaty_getID_bezNawiasu(btbRabat.FieldValue);
                kontrahent.Grupa = SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_getID(btbGrupa.FieldValue);
                kontrahent.KredytKupiecki = parametry.ZezwalajNaPlatnosciOdroczone;
                kontrahent.KredytMaksLiczbaDokumentow = parametry.MaksymalnaLiczbaKredytowanychDokumentow;
                kontrahent.KredytMaksWartosc = parametry.MaksymalnaWartoscKredytu;
                kontrahent.KredytMaksWartoscDokumentu = parametry.MaksymalnaWartoscKredytowanegoDokumentu;
                kontrahent.KredytMaksLiczbaDniSpoznienia = parametry.MaksymalnaLiczbaDniSpoznienia;
                kontrahent.KredytMaksWartoscSpoznionegoKredytu = parametry.MaksymalnaWartoscSpoznionegoKredytu;
                // The return keeps new contractors out of the edit-only phone merge below.
                return;
            }

            // Records whether any shown slot is a default phone or a default fax, to clear the
            // same default on hidden phones.
            bool domyslnyTelefon = false;
            bool domyslnyFaks = false;
            for (int i = 0; i < 3; i++) {
                Obiekty.Telefon telefon = noweTelefony[i];
                if (telefon != null && telefon.Domyslny) {
                    if (telefon.TelefonCzyFaks) {
                        domyslnyFaks = true;
                    } else {
                        domyslnyTelefon = true;
                    }
                }
            }

            if (domyslnyFaks) {
                // Starts at index 3 because indexes 0 to 2 are replaced by the slots below. This
                // leaves only one default of each kind in the whole list.
                for (int i = 3; i < kontrahent.Telefony.Count; i++) {
                    Obiekty.Telefon telefon = (Obiekty.Telefon)kontrahent.Telefony[i];
                    if (telefon != null && telefon.TelefonCzyFaks) {
                        telefon.Domyslny = false;
                    }
                }
            }

            if (domyslnyTelefon) {
                for (int i = 3; i < kontrahent.Telefony.Count; i++) {
                    Obiekty.Telefon telefon = (Obiekty.Telefon)kontrahent.Telefony[i];
                    if (telefon != null && !telefon.TelefonCzyFaks) {
                        telefon.Domyslny = false;
                    }
                }
            }

            // Pads short lists so the three indexed writes below cannot go out of range. A list
            // [p0] becomes [p0, null, null].
            while (kontrahent.Telefony.Count < 3) {
                kontrahent.Telefony.Add(null);
            }
            kontrahent.Telefony[0] = noweTelefony[0];
            kontrahent.Telefony[1] = noweTelefony[1];
            kontrahent.Telefony[2] = noweTelefony[2];
            // Removes every null, including empty slots and padding. Slots [p0, null, p2] over
            // list [p0, p1, p2, p3] give [p0, p2, p3], so p3 moves to index 2 and is shown in slot
            // 3 the next time the form opens.
            while (kontrahent.Telefony.Contains(null)) {
                kontrahent.Telefony.Remove(null);
            }
        }

        /// <summary>
        /// Empties every BitmapTextBox on all four panels plus the notes box, and sets the phone
        /// labels to their text without a colon.
        /// </summary>
        protected void clean() {
            kontrahent = null;
            btbUwagi.Text = string.Empty;
            foreach (Control control in panelInne.Controls) {
                if (control is BitmapTextBox) {
                    ((BitmapTextBox)control).FieldValue = null;
                }
            }
            foreach (Control control in panelKontakt.Controls) {
                if (control is BitmapTextBox) {
                    ((BitmapTextBox)control).FieldValue = null;
                }
            }
            foreach (Control control in panelDane.Controls) {
                if (control is BitmapTextBox) {
                    ((BitmapTextBox)control).FieldValue = null;
                }
            }
            foreach (Control control in panelAdres.Controls) {
                if (control is BitmapTextBox) {
                    ((BitmapTextBox)control).FieldValue = null;
                }
            }
            btbTel1.FieldName = "Telefon/Faks";
            btbTel2.FieldName = "Telefon/Faks";
            btbTel3.FieldName = "Telefon/Faks";
        }

        /// <summary>
        /// Fills the fields from k, converting stored IDs into display names through the
        /// dictionaries.
        /// </summary>
        protected void ShowKontrahent(Obiekty.Kontrahent k) {
            btbSymbol.FieldValue = k.Symbol;
            btbNazwa.FieldValue = k.Nazwa;
            btbNip.FieldValue = k.NIP;
            btbPESEL.FieldValue = k.PESEL;
            btbUlica.FieldValue = k.Ulica;
            btbNrDomu.FieldValue = k.NrDomu;
            btbLokal.FieldValue = k.NrLokalu;
            btbMiejscowosc.FieldValue = k.Miejscowosc;
            btbKod.FieldValue = k.KodPocztowy;
            btbPanstwo.FieldValue = SubiektGTMobile.localDB.LocalDatabase.Slowniki.Panstwa_getName(k.Panstwo);
            btbWojewodztwo.FieldValue = SubiektGTMobile.localDB.LocalDatabase.Slowniki.Wojewodztwa_getName(k.Wojewodztwo);
            btbEmail.FieldValue = k.Email;
            btbWWW.FieldValue = k.WWW;
            btbKontakt.FieldValue = SubiektGTMobile.localDB.LocalDatabase.Slowniki.RodzajKontaktu_getName(k.RodzajKontaktu);
            btbTel1.FieldName = "Telefon/Faks:";
            btbTel2.FieldName = "Telefon/Faks:";
            btbTel3.FieldName = "Telefon/Faks:";
            btbUwagi.Text = k.Uwagi;

            // The slot is checked, but the phone is read from k.Telefony. This works because
            // ShowDialog filled each slot from that same index.
            if (noweTelefony[0] != null) {
                SetTelefon(btbTel1, (Obiekty.Telefon)k.Telefony[0]);
            }
            if (noweTelefony[1] != null) {
                SetTelefon(btbTel2, (Obiekty.Telefon)k.Telefony[1]);
            }
            if (noweTelefony[2] != null) {
                SetTelefon(btbTel3, (Obiekty.Telefon)k.Telefony[2]);
            }
        }

        /// <summary>
        /// Opens the shared list picker for dictionary fields. The field keeps the chosen display
        /// name only when the picker returns OK, and the name becomes an ID at save time.
        /// </summary>
        private void comboBox_MouseDown(object sender, MouseEventArgs e) {
            GetFocus();
            GridComboBox comboBox = Forms.ComboBox;
            comboBox.Owner = this;
            if (sender == btbWojewodztwo) {
                comboBox.ShowDialog("Województwo", SubiektGTMobile.localDB.LocalDatabase.Slowniki.Wojewodztwa_List());
                if (comboBox.DialogResult == DialogResult.OK) {
                    btbWojewodztwo.FieldValue = comboBox.Value;
                }
            } else if (sender == btbPanstwo) {
                comboBox.ShowDialog("Państwo", SubiektGTMobile.localDB.LocalDatabase.Slowniki.Panstwa_List());
                if (comboBox.DialogResult == DialogResult.OK) {
                    btbPanstwo.FieldValue = comboBox.Value;
                }
            } else if (sender == btbKontakt) {
                comboBox.ShowDialog("Preferowany kontakt", SubiektGTMobile.localDB.LocalDatabase.Slowniki.RodzajKontaktu_List());
                if (comboBox.DialogResult == DialogResult.OK) {
                    btbKontakt.FieldValue = comboBox.Value;
                }
            } else if (sender == btbGrupa) {
                comboBox.ShowDialog("Grupa", SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_List());
                if (comboBox.DialogResult == DialogResult.OK) {
                    btbGrupa.FieldValue = comboBox.Value;
                }
            } else if (sender == btbCena) {
                comboBox.ShowDialog("Cena domyślna", SubiektGTMobile.localDB.LocalDatabase.Slowniki.PoziomyCen_List());
                if (comboBox.DialogResult == DialogResult.OK) {
                    btbCena.FieldValue = comboBox.Value;
                }
            } else if (sender == btbRabat) {
                comboBox.ShowDialog("Rabat domyślny", SubiektGTMobile.localDB.LocalDatabase.Slowniki.Rabaty_List());
                if (comboBox.DialogResult == DialogResult.OK) {
                    btbRabat.FieldValue = comboBox.Value;
                }
            }
        }

        private void btPowrot_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Input length limits for the keyboard. Fields not listed, such as e-mail or WWW, allow
        /// 200 characters.
        /// </summary>
        private int MaxLength(Control control) {
            if (control == btbKod) return 8;
            if (control == btbMiejscowosc) return 40;
            if (control == btbNazwa) return 50;
            if (control == btbNip) return 17;
            if (control == btbPESEL) return 11;
            if (control == btbNrDomu) return 10;
            if (control == btbLokal) return 10;
            if (control == btbSymbol) return 20;
            if (control == btbUlica) return 60;
            if (control == btbPracImie) return 20;
            if (control == btbPracNAzw) return 30;
            return 200;
        }

        /// <summary>
        /// Opens the keyboard for the tapped field with its title and length limit. The notes
        /// branch runs only when the sender is neither a TextBox nor a BitmapTextBox, and it limits
        /// notes to 255 characters.
        /// </summary>
        private void btb_MouseDown(object sender, MouseEventArgs e) {
            if (sender is TextBox) {
                SetTextBox((TextBox)sender, GetName((TextBox)sender), MaxLength((Control)sender), ResultType.mString);
                return;
            }
            if (sender is BitmapTextBox) {
                SetBitmapTextBox((BitmapTextBox)sender, GetName((BitmapTextBox)sender), MaxLength((Control)sender), ResultType.mString, null);
                return;
            }
            if (sender == btbUwagi) {
                Keyboard keyboard = Forms.Keyboard;
                keyboard.ShowDialogString("Uwagi", btbUwagi.Text, 255, KeyboardType.LETTERS, false);
                if (keyboard.DialogResult == DialogResult.OK) {
                    btbUwagi.Text = keyboard.result;
                }
            }
        }

        /// <summary>
        /// The panels share one position, so bringing one to the front is what switches tabs.
        /// </summary>
        private void tabs_MouseDown(object sender, MouseEventArgs e) {
            if (sender == tabA) {
                panelDane.BringToFront();
            } else if (sender == tabB) {
                panelAdres.BringToFront();
            } else if (sender == tabC) {
                panelKontakt.BringToFront();
            }
        }

        /// <summary>
        /// Builds the field label from the phone's flags. A default mobile fax named "Biuro" shows
        /// "[*] Faks (komórkowy): Biuro". A Rodzaj other than 1, 2 or 3 leaves rodzaj null, which
        /// concatenates as empty.
        /// </summary>
        private void SetTelefon(BitmapTextBox tb, Obiekty.Telefon t) {
            string prefix = (t.Domyslny ? "[*] " : "") + (t.TelefonCzyFaks ? "Faks " : "Telefon ");
            string rodzaj = null;
            switch (t.Rodzaj) {
                case 2:
                    rodzaj = "(domowy): ";
                    break;
                case 3:
                    rodzaj = "(komórkowy): ";
                    break;
                case 1:
                    rodzaj = "(służbowy): ";
                    break;
            }
            tb.FieldName = prefix + rodzaj + t.Nazwa;
            tb.FieldValue = t.Numer;
        }

        /// <summary>
        /// A click edits a slot's phone, or a blank one for an empty slot, through the phone
        /// dialog. Tap-and-hold empties the slot. Changes reach kontrahent only when the user
        /// saves.
        /// </summary>
        private void btbTel_GestureEvent(object sender, SubiektGTMobile.GesturePlugin.GestureEnum eGesture) {
            BitmapTextBox pole = (BitmapTextBox)sender;
            PhoneNumber okno = Forms.phoneNumberForm;
            okno.Owner = this;

            int indeks;
            if (sender == btbTel1) {
                indeks = 0;
            } else if (sender == btbTel2) {
                indeks = 1;
            } else {
                indeks = 2;
            }

            if (eGesture == SubiektGTMobile.GesturePlugin.GestureEnum.gestClick) {
                Obiekty.Telefon telefon = noweTelefony[indeks];
                if (telefon == null) {
                    // A blank phone used only for this dialog. If the dialog is not accepted, it
                    // is dropped and the slot stays null.
                    telefon = new Obiekty.Telefon(false, 1, "", "", false);
                }
                okno.ShowDialog(telefon);
                if (okno.DialogResult == DialogResult.OK) {
                    // A new default clears the default flag on other slots of the same kind and
                    // redraws them. A default fax leaves a default phone untouched.
                    if (telefon.Domyslny) {
                        for (int i = 0; i < noweTelefony.Length; i++) {
                            if (i == indeks) {
                                continue;
                            }
                            Obiekty.Telefon inny = noweTelefony[i];
                            if (inny != null && inny.TelefonCzyFaks == telefon.TelefonCzyFaks && inny.Domyslny) {
                                inny.Domyslny = false;
                                BitmapTextBox innePole = i == 0 ? btbTel1 : (i == 1 ? btbTel2 : btbTel3);
                                SetTelefon(innePole, inny);
                            }
                        }
                    }
                    SetTelefon(pole, telefon);
                    // The slot is set only after OK, so a cancelled dialog on an empty slot leaves
                    // it empty.
                    noweTelefony[indeks] = telefon;
                }
            } else if (eGesture == SubiektGTMobile.GesturePlugin.GestureEnum.gestTapAndHold) {
                // Clearing the slot removes this phone on save: in edit mode the null is written
                // into the list and then removed.
                noweTelefony[indeks] = null;
                pole.FieldName = "Telefon/Faks:";
                pole.FieldValue = null;
            }
        }
    }
}
