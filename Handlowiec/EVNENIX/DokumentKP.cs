/*
 * Runs a mobile settlement form that builds one KP document for a customer. The document is either
 * started fresh from debt totals passed in by the caller or loaded from an existing KP for
 * editing, and both ShowDialog overloads refill the visible fields and show the form modally. Tab
 * A holds the settlement choice and amount; tab B holds the date, payer, title, description and
 * category. On Finalizuj or Zapisz, PrzygotujDok copies the fields into kp, then the finalize
 * dialog sends it to Zapisz (central save with a buffer fallback) or Bufor (buffer only). Both
 * paths print through the shared print form and set DialogResult, after which callers read
 * Pozostalo, Rozliczenia and toBufor.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using EVNENIX.AppCode;
using Obiekty;

using SubiektGTMobile.localDB;
using static EVNENIX.Forms;

namespace EVNENIX
{
    /// <summary>
    /// Each ShowDialog call overwrites most of the fields below, but the edit overload leaves
    /// kwotaPoz, razemDlug and razemPrzeterm as they were from any earlier call on this instance.
    /// </summary>
    public class DokumentKP : MasterForm {
        /// <summary>
        /// PrzygotujDok reads the address, NIP, PESEL and id from this object, so a ShowDialog
        /// overload must have set it before saving.
        /// </summary>
        private Kontrahent kh;
        /// <summary>
        /// Created fresh by the first ShowDialog overload and taken from the caller by the second;
        /// the save and buffer calls receive this same object.
        /// </summary>
        private KP kp;
        /// <summary>
        /// The id and symbol of the single document are written into kp only when the selected
        /// option starts with "Wskazany".
        /// </summary>
        private int dokId;
        private string dokSymbol;
        /// <summary>
        /// Amount due on that document; it is the default amount and the base for Pozostalo.
        /// </summary>
        private decimal kwotaPoz;
        /// <summary>
        /// Totals shown in the amount field when rbCo_MouseDown selects all debts or only overdue
        /// ones.
        /// </summary>
        private decimal razemDlug;
        /// <summary>
        /// Assigned only by a successful central save in Zapisz; otherwise it keeps its previous
        /// value, which is 0 on a new instance.
        /// </summary>
        private decimal pozostaloPoWystawieniu;
        private decimal razemPrzeterm;
        /// <summary>
        /// Set to true after any buffer save and false after a central save; a failed save leaves
        /// it unchanged.
        /// </summary>
        public bool toBufor;
        
        private System.ComponentModel.IContainer components;
        private ColorButton buttonHidden;
        private ColorButton btZapisz;
        private BitmapTextBox btbKwota;
        protected System.Windows.Forms.Panel panel2;
        private BitmapTextBox btbOpis;
        private BitmapTextBox btbKat;
        private BitmapTextBox btbTytulem;
        private BitmapTextBox btbWplacil;
        private BitmapTextBox btbDataW;
        private InsLabel label5;
        private InsLabel lbCo;
        private InsLabel lbKwota;
        private SubiektGTMobile.BitmapIGORadioButton rbCo;
        private InsLabel lbRazem;
        private InsLabel label3;
        private InsLabel lbKontrahent;
        private InsLabel label1;
        protected System.Windows.Forms.Panel panel1;
        private SubiektGTMobile.BitmapRadioButton tabA;
        private SubiektGTMobile.BitmapRadioButton tabB;
        private ColorButton btRozlicz;
        /// <summary>
        /// Assigned from the central save result, so it stays null until a central save succeeds on
        /// this instance.
        /// </summary>
        private Hashtable rozliczenia;
        private InsLabel lbNrSys;

        /// <summary>
        /// Checks kh and kp separately and replaces a customer id that still equals stareId with
        /// noweId; a null object is skipped.
        /// </summary>
        public void AktualizujIdKontrahenta(int stareId, int noweId) {
            if (kh != null && kh.id == stareId)
                kh.id = noweId;
            if (kp != null && kp.KontrahentId == stareId)
                kp.KontrahentId = noweId;
        }

        /// <summary>
        /// Amount left after the last central save; Zapisz shows how it is computed.
        /// </summary>
        public decimal Pozostalo {
            get { return pozostaloPoWystawieniu; }
        }

        /// <summary>
        /// Settlement table returned by the last central save, or null if none has run.
        /// </summary>
        public Hashtable Rozliczenia {
            get { return rozliczenia; }
        }

        /// <summary>
        /// PrzygotujDok and rbCo_MouseDown branch on the first letters of these strings
        /// ("Wskazany", "Wszy", "Należ"), so each entry must keep a distinct prefix.
        /// </summary>
        private string[] rbCoItemsDok = new string[] { "Wskazany dokument", "Wszystkie należności", "Należności przeterminowane" };
        /// <summary>
        /// Offered when there is no single document to settle, so the document option is left out.
        /// </summary>
        private string[] rbCoItemsAll = new string[] { "Wszystkie należności", "Należności przeterminowane" };  

        /// <summary>
        /// The tab buttons are placed on the right half of the screen, each a quarter of the width,
        /// and the save button takes the left half.
        /// </summary>
        public DokumentKP() {
            InitializeComponent();
            SetTitle("Rozliczenie", "");
            // These lines run after InitializeComponent and replace the designer positions with
            // values from the real form width. At a width of 240, tabA starts at 120 and tabB at
            // 180, each is 60 wide, and btZapisz is 120 wide.
            tabA.Location = new Point(this.Width / 2, tabA.Location.Y);
            tabB.Location = new Point((this.Width / 4) * 3, tabB.Location.Y);
            tabA.Width = this.Width / 4;
            tabB.Width = this.Width / 4;
            btZapisz.Width = this.Width / 2;
        }

        /// <summary>
        /// Starts a new document for kh. The debt totals come from the caller, and kp is created
        /// with today's date plus the default category and title from the KP document parameters.
        /// The call returns whatever DialogResult the save or back handlers set.
        /// </summary>
        public DialogResult ShowDialog(Kontrahent kh, string khNazwa, string dokSymbol, int dokId, 
            decimal kwotaPoz, decimal razemDlug, decimal przeterm) {
            // Resets the view to tab A, because tab_MouseDown can leave panel2 on top from an
            // earlier showing.
            panel1.BringToFront();
            tabA.Checked = true;

            this.kh = kh;
            this.dokSymbol = dokSymbol;
            this.dokId = dokId;
            this.kwotaPoz = kwotaPoz;       
            this.razemDlug = razemDlug;
            this.razemPrzeterm = przeterm;
            rbCo.Enabled = true;

            lbRazem.Text = string.Format(Globals.ci, "{0,0:N2}", razemDlug);
            lbKontrahent.Text = khNazwa;

            // Without a document symbol or with a zero document amount there is nothing to settle
            // individually, so only the collective options are offered and the amount defaults to
            // the total debt.
            if (dokSymbol == null || kwotaPoz == 0) {
                rbCo.Items = rbCoItemsAll;
                btbKwota.FieldValue = string.Format(Globals.ci, "{0,0:N2}", razemDlug);
                lbCo.Text = "Do zapłaty:";
            } else {
                rbCo.Items = rbCoItemsDok;
                btbKwota.FieldValue = string.Format(Globals.ci, "{0,0:N2}", kwotaPoz);
                lbCo.Text = dokSymbol + ":";
            }
            // lbKwota mirrors the starting amount; rbCo_MouseDown is the other place that sets it.
            lbKwota.Text = btbKwota.FieldValue;
            kp = new KP();
            kp.Data = DateTime.Today;
            // The system number combines the user identifier and the current time to the second,
            // e.g. "[U1/2024-01-05 14:03:22]"; two receipts created by one user within the same
            // second get the same number.
            kp.NrSystemowy = string.Format("[{0}/{1:yyyy-MM-dd HH:mm:ss}]", LocalDatabase.Slowniki.DanePodmiotu_get()["uzytkownikIdent"], DateTime.Now);
            // The KP document parameters supply the default category id and the title copied into
            // kp and into the title field.
            ParametryDokumentu parametry = LocalDatabase.Slowniki.ZwrocParametryDokumentu(Obiekty.DokumentEnum.KP, 0);
            // -1 stands for no default category configured.
            kp.KategoriaId = parametry.KategoriaId.HasValue ? parametry.KategoriaId.Value : -1;
            kp.Tytulem = parametry.Tytul;
            // The date is written as day-month-year with '-', the layout btbDataW_MouseDown splits
            // back into parts.
            btbDataW.FieldValue = DateTime.Today.ToString("dd-MM-yyyy");
            btbOpis.FieldValue = null;
            btbWplacil.FieldValue = null;
            btbTytulem.FieldValue = kp.Tytulem;
            lbNrSys.Text = string.Format("Nr sys: {0}", kp.NrSystemowy);
            // The category name is looked up from the id here, and PrzygotujDok later looks the id
            // up again from this name, so the name must map back to a single category.
            btbKat.FieldValue = LocalDatabase.Slowniki.Kategorie_getName(kp.KategoriaId);
            label3.Text = "Razem:";
            rbCo.Enabled = true;
            // Blocks until a handler sets DialogResult; Zapisz, Bufor and btPowrot_Click each do
            // so.
            return base.ShowDialog();
        }

        /// <summary>
        /// Opens an existing receipt for editing: the settlement mode is fixed to the stored
        /// document and cannot be changed, and totals are blanked because no debt figures are
        /// passed in.
        /// </summary>
        public DialogResult ShowDialog(Obiekty.KP kp, Kontrahent kh) {
            panel1.BringToFront();
            tabA.Checked = true;
            
            this.kh = kh;
            dokSymbol = kp.NumerNaleznosci;
            dokId = kp.IdNaleznosci;
            lbKontrahent.Text = kp.NazwaPelnaKontrahenta;
            label3.Text = "";
            lbRazem.Text = "";
            
            rbCo.Enabled = false;
            rbCo.Items = rbCoItemsDok;
            // Taken from WartoscPoczatkowaWaluta, the property PrzygotujDok writes the edited
            // amount back into.
            btbKwota.FieldValue = string.Format(Globals.ci, "{0,0:N2}", kp.WartoscPoczatkowaWaluta);
            lbCo.Text = dokSymbol;
            lbKwota.Text = "";
            // Uses "d-MM-yyyy" while the other overload uses "dd-MM-yyyy"; btbDataW_MouseDown
            // splits on '-' and accepts both.
            btbDataW.FieldValue = kp.Data.ToString("d-MM-yyyy");
            btbTytulem.FieldValue = kp.Tytulem;
            btbWplacil.FieldValue = kp.Wplacil;
            btbOpis.FieldValue = kp.Opis;
            btbKat.FieldValue = LocalDatabase.Slowniki.Kategorie_getName(kp.KategoriaId);
            // kp is replaced after the fields are filled from the passed object, so PrzygotujDok
            // writes the edits back into that same object and keeps its Id and GUID.
            this.kp = kp;
            return base.ShowDialog();
        }

        /// <summary>
        /// Copies the form fields and customer data into kp before saving. Returns false, after
        /// showing a message, when the amount is zero; decimal.Parse throws if the amount field
        /// does not hold a number.
        /// </summary>
        private bool PrzygotujDok() {
            // Customer details come from the kh passed to ShowDialog, not from a fresh lookup;
            // Bufor later reloads them from the data provider.
            kp.AdresKh = kh.GetAdres();
            kp.MiastoKodKh = string.Format("{0} {1}", kh.KodPocztowy, kh.Miejscowosc);
            kp.NipKh = kh.NIP;
            kp.PeselKh = kh.PESEL;
            kp.NazwaPelnaKontrahenta = kh.PelnaNazwa;
            // A GUID is assigned once and kept on later saves, so re-saving an edited receipt
            // keeps its identity.
            if (kp.GUID == null || kp.GUID.Length == 0)
                kp.GUID = Guid.NewGuid().ToString();
            // The id is resolved from the displayed category name, which replaces any id set
            // earlier by ShowDialog or btbKat_MouseDown.
            kp.KategoriaId = LocalDatabase.Slowniki.Kategorie_getID(btbKat.FieldValue);
            kp.KontrahentId = kh.id;
            kp.Opis = btbOpis.FieldValue;
            // The branch is chosen by the prefix of the selected item text: "Wskazany" is the
            // single-document option, "Należ" the overdue-only option, anything else the all-debts
            // option. Renaming an entry in rbCoItemsDok or rbCoItemsAll without updating these
            // prefixes silently changes which settlement is stored.
            if (rbCo.CurrentItem.StartsWith("Wskazany")) {
                kp.IdNaleznosci = dokId;
                kp.NumerNaleznosci = dokSymbol;
            } else if (rbCo.CurrentItem.StartsWith("Należ")) {
                // -2 marks a collective settlement of overdue debts and -1 a collective settlement
                // of all debts, in place of a real document id.
                kp.IdNaleznosci = -2;
                kp.NumerNaleznosci = "Rozliczenie zbiorcze - przeterminowane";
            } else {
                kp.IdNaleznosci = -1;
                kp.NumerNaleznosci = "Rozliczenie zbiorcze";
            }
            kp.Tytulem = btbTytulem.FieldValue;
            // Parsed with the same culture used to format the amount fields, so grouping and
            // decimal separators round-trip.
            kp.WartoscPoczatkowaWaluta = decimal.Parse(btbKwota.FieldValue, Globals.ci);
            kp.Wplacil = btbWplacil.FieldValue;
            // The zero check runs after every field is copied, so a rejected kp already holds the
            // edited values.
            if (kp.WartoscPoczatkowaWaluta == 0) {         
                TransparentMessageBox.ShowDialogMessageBox(this, "Nie można zapisać dokumentu - kwota musi być większa niż 0 zł.", 1, "Ok", null, StringAlignment.Near);
                return false;
            }        
            return true;
        }

        /// <summary>
        /// Reads the email of the customer kp points to through KhAPI. Any exception from the
        /// lookup yields an empty string, so a failed lookup does not stop printing.
        /// </summary>
        private string GetKhEmail(int khId) {
            try {
                return DataProvider.KhAPI.ZwrocDaneKontrahenta(kp.KontrahentId).Email;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Saves to the central system, then prints. DialogResult is set before printing, so the
        /// form counts as accepted even if printing fails afterwards.
        /// </summary>
        private void Zapisz() {
            try {
                TransparentMessageBox.ShowMessageBox(this, "Trwa zapisywanie dokumentu...", false, null);
                // A NotAvaibleOfflineException from this call sends kp to the local buffer in the
                // first catch. Any other exception only shows its message and leaves DialogResult
                // unset, so the form stays open.
                Obiekty.KPResult wynikRozliczen = DataProvider.DokAPI.ZapiszKP(kp);
                rozliczenia = wynikRozliczen.Rozliczenia;
                // Remaining amount on the chosen document after this receipt, e.g. kwotaPoz 150.00
                // minus a 100.00 receipt gives 50.00. It is computed against kwotaPoz even for
                // collective settlements, and only on a successful central save.
                pozostaloPoWystawieniu = kwotaPoz - kp.WartoscPoczatkowaWaluta;
                toBufor = false;
                this.DialogResult = DialogResult.OK;
                TransparentMessageBox.HideMessageBox();
                string email = GetKhEmail(kp.KontrahentId);
                Forms.drukujForm.Owner = this;
                Forms.drukujForm.ShowDialogKP(kp.Id, email);
            } catch (NotAvaibleOfflineException) {
                try {
                    DataProvider.DokAPI.ZapiszDoBufora(kp);
                    toBufor = true;
                    TransparentMessageBox.ShowDialogMessageBox(this,
                        "Wystąpił problem z połączeniem. Dokument został zapisany do bufora.\nUwaga: Kwota pozostała do zapłaty zostanie zmieniona dopiero po zapisaniu rozliczenia z bufora.", 1, "Ok", null, StringAlignment.Near);
                    // This lookup is not wrapped the way GetKhEmail is, so a failure here goes to
                    // the inner catch after the buffer save has happened.
                    Kontrahent kh = DataProvider.KhAPI.ZwrocDaneKontrahenta(kp.KontrahentId);
                    string email = kh.Email;
                    Forms.drukujForm.Owner = this;
                    Forms.drukujForm.ShowDialogKP(kp.Id, email);
                    this.DialogResult = DialogResult.OK;
                } catch(Exception ex) {
                    TransparentMessageBox.ShowDialogMessageBox(this,
                        ex.Message, 1, "Ok", null);
                }
            } catch(Exception ex) {
                TransparentMessageBox.ShowDialogMessageBox(this,
                    ex.Message, 1, "Ok", null);
            }finally{
                // Runs after every save attempt: if the device went online only for this save and
                // the setting does not keep it online, the connection is dropped again.
                if (DataProvider.ConnProvider.ConnectionState != ConnectionStateEnum.OFFLINE && !Settings.Online_PoWlaczeniu){
                    TransparentMessageBox.ShowMessageBox(this, "Trwa przechodzenie do trybu off-line...", false, null);
                    DataProvider.ConnProvider.Rozlacz();
                    TransparentMessageBox.HideMessageBox();
                }
            }
        }

        /// <summary>
        /// Saves only to the local buffer. Customer details are reloaded from the data provider and
        /// copied onto kp so the printout reflects the current customer record.
        /// </summary>
        private void Bufor() {
            try {
                TransparentMessageBox.ShowMessageBox(this, "Trwa zapisywanie dokumentu...", false, null);
                // The notice shown next tells the user that the remaining amount changes only
                // after the buffered settlement is saved from the buffer, so Pozostalo and
                // Rozliczenia are not updated on this path.
                EVNENIX.AppCode.DataProvider.DokAPI.ZapiszDoBufora(kp);
                toBufor = true;
                TransparentMessageBox.ShowDialogMessageBox(this, 
                    "Uwaga: Kwota pozostała do zapłaty na rozliczonym/rozliczonych dokumentach zostanie zmieniona dopiero po zapisaniu rozliczenia z bufora.", 1, "Ok", null, StringAlignment.Near);
                Obiekty.Kontrahent kh = EVNENIX.AppCode.DataProvider.KhAPI.ZwrocDaneKontrahenta(kp.KontrahentId);
                kp.AdresKh = kh.GetAdres();
                kp.MiastoKodKh = string.Format("{0} {1}", kh.KodPocztowy, kh.Miejscowosc);
                kp.NipKh = kh.NIP;
                kp.PeselKh = kh.PESEL;
                kp.NazwaPelnaKontrahenta = kh.PelnaNazwa;
                string email = kh.Email;     
                Forms.drukujForm.Owner = this;
                Forms.drukujForm.ShowDialogKP(kp.Id, email);
                // DialogResult is set only after printing returns, so an exception from the lookup
                // or print keeps the form open although the buffer save succeeded.
                this.DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        #region Obsługa kontrolek
        /// <summary>
        /// Both btZapisz and btRozlicz use this handler. The user chooses in the finalize dialog
        /// whether the receipt goes to the central system or to the buffer; a cancelled dialog
        /// saves nothing.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e) {
            // When PrzygotujDok returns false it has already shown its own message, so nothing
            // more happens here.
            if (PrzygotujDok()) {
                // Forms.transFin is a shared form instance; its ZapiszDoGT choice is read only
                // after it closes with OK.
                SubiektGTMobile.TransFinalizujForm transFinalizuj = Forms.transFin;
                transFinalizuj.ShowDialog();
                if (transFinalizuj.DialogResult == DialogResult.OK) {
                    if (transFinalizuj.ZapiszDoGT)
                        Zapisz();
                    else
                        Bufor();
                }
            }
        }

        private void btPowrot_Click(object sender, EventArgs e) {
            // Closes the modal form without saving; kp keeps whatever state it had.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btbKwota_MouseDown(object sender, MouseEventArgs e) {
            // Hands btbKwota to SetBitmapTextBox for decimal entry; the text left in the field is
            // what PrzygotujDok parses with Globals.ci.
            SetBitmapTextBox(btbKwota, "Kwota", 200, ResultType.mDecimal);
        }

        /// <summary>
        /// The field holds the date as day-month-year separated by '-', so parts 2, 1 and 0 give
        /// year, month and day.
        /// </summary>
        private void btbDataW_MouseDown(object sender, MouseEventArgs e) {
            // For "05-01-2024" the parts are "05", "01" and "2024", so the calendar opens on 5
            // January 2024. A value without three numeric parts makes int.Parse or the index
            // throw.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("-");
            string[] dateFromString = r.Split(btbDataW.FieldValue);
            Kalendarz kalendarz = Forms.kalendarz;
            kalendarz.Owner = this;
            kalendarz.ShowDialog(new DateTime(int.Parse(dateFromString[2]), int.Parse(dateFromString[1]), int.Parse(dateFromString[0])));
            if (kalendarz.DialogResult == DialogResult.OK) {
                // kp.Data is set here directly because PrzygotujDok does not read the date field.
                kp.Data = kalendarz.Date;
                btbDataW.FieldValue = kalendarz.Date.ToString("d-MM-yyyy");
            }
        }

        private void btb_MouseDown(object sender, MouseEventArgs e) {
            // Shared by the title, payer and description fields; each passes its own FieldName as
            // the editor caption.
            SetBitmapTextBox((BitmapTextBox)sender, ((BitmapTextBox)sender).FieldName, 150, ResultType.mString);
        }

        private void btbKat_MouseDown(object sender, MouseEventArgs e) {
            // Shows the category list from the local dictionaries. On OK both the shown name and
            // kp.KategoriaId change; a cancel leaves both as they were.
            GridComboBox kat = Forms.ComboBox;
            kat.Owner = this;
            kat.ShowDialog("Kategoria", LocalDatabase.Slowniki.Kategorie_List());
            if (kat.DialogResult == DialogResult.OK) {
                btbKat.FieldValue = kat.Value;
                kp.KategoriaId = LocalDatabase.Slowniki.Kategorie_getID(kat.Value);
            }
        }

        /// <summary>
        /// Shows the amount matching the current option (all debts, overdue or the chosen document)
        /// and overwrites any amount the user typed.
        /// </summary>
        private void rbCo_MouseDown(object sender, MouseEventArgs e) {
            if (rbCo.CurrentItem.StartsWith("Wszy")) {
                btbKwota.FieldValue = string.Format(Globals.ci, "{0,0:N2}", razemDlug);
                lbCo.Text = "Do zapłaty:";
            } else if (rbCo.CurrentItem.StartsWith("Należ")) {
                btbKwota.FieldValue = string.Format(Globals.ci, "{0,0:N2}", razemPrzeterm);
                lbCo.Text = "Przeterminowane:";
            } else {
                btbKwota.FieldValue = string.Format(Globals.ci, "{0,0:N2}", kwotaPoz);
                lbCo.Text = dokSymbol + ":";
            }
            // Keeps lbKwota equal to the amount field; for example, a razemDlug of 1234.5 is
            // formatted by N2 with two decimal places.
            lbKwota.Text = btbKwota.FieldValue;
        }

        private void tab_MouseDown(object sender, MouseEventArgs e) {
            // tabA brings panel1 with the settlement options to the front; any other sender, which
            // in the designer wiring is tabB, brings panel2 with the document details.
            if (sender == tabA) { 
                panel1.BringToFront();
            } else {
                panel2.BringToFront();
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonHidden = new ColorButton();
            this.btZapisz = new ColorButton();
            this.btbKwota = new BitmapTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btbOpis = new BitmapTextBox();
            this.btbKat = new BitmapTextBox();
            this.btbTytulem = new BitmapTextBox();
            this.btbWplacil = new BitmapTextBox();
            this.btbDataW = new BitmapTextBox();
            this.lbNrSys = new InsLabel();
            this.label5 = new InsLabel();
            this.lbCo = new InsLabel();
            this.lbKwota = new InsLabel();
            this.rbCo = new SubiektGTMobile.BitmapIGORadioButton();
            this.lbRazem = new InsLabel();
            this.label3 = new InsLabel();
            this.lbKontrahent = new InsLabel();
            this.label1 = new InsLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabA = new SubiektGTMobile.BitmapRadioButton();
            this.tabB = new SubiektGTMobile.BitmapRadioButton();
            this.btRozlicz = new ColorButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // buttonHidden
            // 
            this.buttonHidden.ButtonText = "";
            this.buttonHidden.ButtonTextSecondLine = "";
            this.buttonHidden.Location = new System.Drawing.Point(91, 13);
            this.buttonHidden.Name = "buttonHidden";
            this.buttonHidden.NotPressed = ((uint)(9u));
            this.buttonHidden.Pressed = ((uint)(8u));
            this.buttonHidden.Size = new System.Drawing.Size(10, 10);
            this.buttonHidden.TabIndex = 60;
            this.buttonHidden.Visible = false;
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "Finalizuj";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btZapisz.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btZapisz.Location = new System.Drawing.Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = ((uint)(64u));
            this.btZapisz.Pressed = ((uint)(65u));
            this.btZapisz.Size = new System.Drawing.Size(120, 40);
            this.btZapisz.TabIndex = 58;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btbKwota
            // 
            this.btbKwota.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbKwota.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbKwota.FieldName = "Kwota";
            this.btbKwota.FieldValue = "";
            this.btbKwota.InitValue = "<kliknij, aby ustawić>";
            this.btbKwota.Location = new System.Drawing.Point(0, 200);
            this.btbKwota.Name = "btbKwota";
            this.btbKwota.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbKwota.NameWidth = 100;
            this.btbKwota.NotPressed = ((uint)(15u));
            this.btbKwota.Pressed = ((uint)(14u));
            this.btbKwota.Scrollable = false;
            this.btbKwota.Size = new System.Drawing.Size(240, 40);
            this.btbKwota.StringAlignment = System.Drawing.StringAlignment.Far;
            this.btbKwota.TabIndex = 195;
            this.btbKwota.TwoRows = true;
            this.btbKwota.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbKwota.ValueLeftArrow = ((uint)(0u));
            this.btbKwota.ValueRightArrow = ((uint)(0u));
            this.btbKwota.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbKwota_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btbOpis);
            this.panel2.Controls.Add(this.btbKat);
            this.panel2.Controls.Add(this.btbTytulem);
            this.panel2.Controls.Add(this.btbWplacil);
            this.panel2.Controls.Add(this.btbDataW);
            this.panel2.Controls.Add(this.lbNrSys);
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 240);
            // 
            // btbOpis
            // 
            this.btbOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbOpis.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbOpis.FieldName = "Opis:";
            this.btbOpis.FieldValue = "";
            this.btbOpis.InitValue = "<kliknij, aby ustawić>";
            this.btbOpis.Location = new System.Drawing.Point(0, 120);
            this.btbOpis.Name = "btbOpis";
            this.btbOpis.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbOpis.NameWidth = 100;
            this.btbOpis.NotPressed = ((uint)(15u));
            this.btbOpis.Pressed = ((uint)(14u));
            this.btbOpis.Scrollable = true;
            this.btbOpis.Size = new System.Drawing.Size(240, 40);
            this.btbOpis.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbOpis.TabIndex = 195;
            this.btbOpis.TwoRows = true;
            this.btbOpis.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbOpis.ValueLeftArrow = ((uint)(0u));
            this.btbOpis.ValueRightArrow = ((uint)(0u));
            this.btbOpis.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbKat
            // 
            this.btbKat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbKat.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbKat.FieldName = "Kategoria:";
            this.btbKat.FieldValue = "";
            this.btbKat.InitValue = "<kliknij, aby ustawić>";
            this.btbKat.Location = new System.Drawing.Point(0, 160);
            this.btbKat.Name = "btbKat";
            this.btbKat.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbKat.NameWidth = 100;
            this.btbKat.NotPressed = ((uint)(15u));
            this.btbKat.Pressed = ((uint)(14u));
            this.btbKat.Scrollable = true;
            this.btbKat.Size = new System.Drawing.Size(240, 40);
            this.btbKat.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbKat.TabIndex = 194;
            this.btbKat.TwoRows = true;
            this.btbKat.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbKat.ValueLeftArrow = ((uint)(0u));
            this.btbKat.ValueRightArrow = ((uint)(0u));
            this.btbKat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbKat_MouseDown);
            // 
            // btbTytulem
            // 
            this.btbTytulem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTytulem.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTytulem.FieldName = "Tytułem:";
            this.btbTytulem.FieldValue = "";
            this.btbTytulem.InitValue = "<kliknij, aby ustawić>";
            this.btbTytulem.Location = new System.Drawing.Point(0, 40);
            this.btbTytulem.Name = "btbTytulem";
            this.btbTytulem.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTytulem.NameWidth = 100;
            this.btbTytulem.NotPressed = ((uint)(15u));
            this.btbTytulem.Pressed = ((uint)(14u));
            this.btbTytulem.Scrollable = true;
            this.btbTytulem.Size = new System.Drawing.Size(240, 40);
            this.btbTytulem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbTytulem.TabIndex = 193;
            this.btbTytulem.TwoRows = true;
            this.btbTytulem.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTytulem.ValueLeftArrow = ((uint)(0u));
            this.btbTytulem.ValueRightArrow = ((uint)(0u));
            this.btbTytulem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbWplacil
            // 
            this.btbWplacil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbWplacil.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbWplacil.FieldName = "Wpłacił:";
            this.btbWplacil.FieldValue = "";
            this.btbWplacil.InitValue = "<kliknij, aby ustawić>";
            this.btbWplacil.Location = new System.Drawing.Point(0, 80);
            this.btbWplacil.Name = "btbWplacil";
            this.btbWplacil.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbWplacil.NameWidth = 100;
            this.btbWplacil.NotPressed = ((uint)(15u));
            this.btbWplacil.Pressed = ((uint)(14u));
            this.btbWplacil.Scrollable = true;
            this.btbWplacil.Size = new System.Drawing.Size(240, 40);
            this.btbWplacil.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbWplacil.TabIndex = 192;
            this.btbWplacil.TwoRows = true;
            this.btbWplacil.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbWplacil.ValueLeftArrow = ((uint)(0u));
            this.btbWplacil.ValueRightArrow = ((uint)(0u));
            this.btbWplacil.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbDataW
            // 
            this.btbDataW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbDataW.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbDataW.FieldName = "Data:";
            this.btbDataW.FieldValue = "Wrocław";
            this.btbDataW.InitValue = "<kliknij, aby ustawić>";
            this.btbDataW.Location = new System.Drawing.Point(0, 0);
            this.btbDataW.Name = "btbDataW";
            this.btbDataW.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbDataW.NameWidth = 100;
            this.btbDataW.NotPressed = ((uint)(15u));
            this.btbDataW.Pressed = ((uint)(14u));
            this.btbDataW.Scrollable = true;
            this.btbDataW.Size = new System.Drawing.Size(240, 40);
            this.btbDataW.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbDataW.TabIndex = 191;
            this.btbDataW.TwoRows = true;
            this.btbDataW.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbDataW.ValueLeftArrow = ((uint)(0u));
            this.btbDataW.ValueRightArrow = ((uint)(0u));
            this.btbDataW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbDataW_MouseDown);
            // 
            // lbNrSys
            // 
            this.lbNrSys.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNrSys.BackColor = System.Drawing.Color.White;
            this.lbNrSys.Location = new System.Drawing.Point(7, 217);
            this.lbNrSys.Name = "lbNrSys";
            this.lbNrSys.Size = new System.Drawing.Size(223, 19);
            this.lbNrSys.Text = "Nr sys:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(223, 20);
            this.label5.Text = "Rozliczanie:";
            // 
            // lbCo
            // 
            this.lbCo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCo.Location = new System.Drawing.Point(6, 151);
            this.lbCo.Name = "lbCo";
            this.lbCo.Size = new System.Drawing.Size(220, 20);
            this.lbCo.Text = "Rozliczanie:";
            // 
            // lbKwota
            // 
            this.lbKwota.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKwota.Location = new System.Drawing.Point(10, 174);
            this.lbKwota.Name = "lbKwota";
            this.lbKwota.Size = new System.Drawing.Size(220, 20);
            this.lbKwota.Text = "Rozliczanie:";
            this.lbKwota.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rbCo
            // 
            this.rbCo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbCo.CurrentItem = "0";
            this.rbCo.ForeColor = System.Drawing.Color.Black;
            this.rbCo.Items = new string[] {
        "Wskazany dokument"};
            this.rbCo.LeftNotPressed = ((uint)(0u));
            this.rbCo.LeftPressed = ((uint)(2u));
            this.rbCo.Location = new System.Drawing.Point(0, 105);
            this.rbCo.Name = "rbCo";
            this.rbCo.RightNotPressed = ((uint)(1u));
            this.rbCo.RightPressed = ((uint)(3u));
            this.rbCo.Size = new System.Drawing.Size(240, 40);
            this.rbCo.TabIndex = 200;
            this.rbCo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbCo_MouseDown);
            // 
            // lbRazem
            // 
            this.lbRazem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRazem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbRazem.Location = new System.Drawing.Point(52, 68);
            this.lbRazem.Name = "lbRazem";
            this.lbRazem.Size = new System.Drawing.Size(184, 20);
            this.lbRazem.Text = "Rozliczanie:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(223, 20);
            this.label3.Text = "Razem:";
            // 
            // lbKontrahent
            // 
            this.lbKontrahent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKontrahent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKontrahent.Location = new System.Drawing.Point(5, 25);
            this.lbKontrahent.Name = "lbKontrahent";
            this.lbKontrahent.Size = new System.Drawing.Size(223, 40);
            this.lbKontrahent.Text = "Rozliczanie:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(223, 20);
            this.label1.Text = "Kontrahent:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panel1.Controls.Add(this.rbCo);
            this.panel1.Controls.Add(this.btbKwota);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lbCo);
            this.panel1.Controls.Add(this.lbKwota);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbRazem);
            this.panel1.Controls.Add(this.lbKontrahent);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 240);
            // 
            // tabA
            // 
            this.tabA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabA.Location = new System.Drawing.Point(120, 280);
            this.tabA.Name = "tabA";
            this.tabA.RadioButtonText = "A";
            this.tabA.RadioChecked = ((uint)(68u));
            this.tabA.RadioNotChecked = ((uint)(69u));
            this.tabA.Size = new System.Drawing.Size(60, 40);
            this.tabA.TabIndex = 208;
            this.tabA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // tabB
            // 
            this.tabB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabB.Location = new System.Drawing.Point(180, 280);
            this.tabB.Name = "tabB";
            this.tabB.RadioButtonText = "B";
            this.tabB.RadioChecked = ((uint)(68u));
            this.tabB.RadioNotChecked = ((uint)(69u));
            this.tabB.Size = new System.Drawing.Size(60, 40);
            this.tabB.TabIndex = 209;
            this.tabB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // btRozlicz
            // 
            this.btRozlicz.BackColor = System.Drawing.Color.White;
            this.btRozlicz.ButtonText = "Zapisz";
            this.btRozlicz.ButtonTextSecondLine = "";
            this.btRozlicz.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btRozlicz.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btRozlicz.Location = new System.Drawing.Point(0, 280);
            this.btRozlicz.Name = "btRozlicz";
            this.btRozlicz.NotPressed = ((uint)(18u));
            this.btRozlicz.Pressed = ((uint)(19u));
            this.btRozlicz.Size = new System.Drawing.Size(60, 40);
            this.btRozlicz.TabIndex = 58;
            this.btRozlicz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // DokumentKP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.tabB);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.buttonHidden);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DokumentKP";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.buttonHidden, 0);
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.tabA, 0);
            this.Controls.SetChildIndex(this.tabB, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
