/*
 * Edits how documents are shown. ShowDialog(dokEnum) remembers the document type, copies that
 * type's netto/brutto flags and the shared options from Settings into the controls, and opens on
 * tab A. The OK handler writes every control back to Settings and returns OK, while the back
 * button returns Cancel and writes nothing. Tabs A and B switch between two panels that sit in the
 * same place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using static EVNENIX.Forms;
using EVNENIX.AppCode;


namespace SubiektGTMobile
{
    /// <summary>
    /// Options screen for how a document of one type is shown; ShowDialog(dokEnum) loads the
    /// current settings first.
    /// </summary>
    public class TransakcjaWidok : MasterForm
    {
        #region Selfmade fields

        /// <summary>
        /// Set by ShowDialog(dokEnum) and read by the OK handler to choose which
        /// TransakcjaSettings_Widok entry to write. If OK ran before ShowDialog(dokEnum), it would
        /// write the entry for the enum's default value.
        /// </summary>
        private Obiekty.DokumentEnum dokEnum;
        
        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components = null;
        private BitmapIGORadioButton rbCena;
        private BitmapIGORadioButton rbWartosc;
        private BitmapIGORadioButton rbOgolem;
        private BitmapRadioButton tabB;
        private BitmapRadioButton tabA;
        private ColorButton btOK;
        /// <summary>
        /// Both panels have the same location and size, so only the one brought to the front is
        /// visible.
        /// </summary>
        protected Panel panelA;
        protected Panel panelB;
        private BitmapCheckBox cbStan;
        private BitmapCheckBox cbPoz;
        private BitmapCheckBox cbSzybka;
        private InsLabel label1;
        private BitmapCheckBox cbRabaty;
        private BitmapIGORadioButton rbNazwa;

        #endregion
    
        #region Constructors

        public TransakcjaWidok()
        {
            InitializeComponent();
            // Re-lay the bottom row for the actual screen width: OK takes the left half, tabs A
            // and B a quarter each. On 240 px: OK 0–120, A 120–180, B 180–240.
            tabA.Location = new Point(Width / 2, tabA.Location.Y);
            tabB.Location = new Point((Width/4)*3, tabB.Location.Y);
            tabA.Width = Width / 4;
            tabB.Width = Width / 4;
            btOK.Width = Width / 2;
        }

        #endregion

        #region Public Methods

        public DialogResult ShowDialog(Obiekty.DokumentEnum dokEnum)
        {
            // Every opening starts on tab A, whatever tab was showing when the form last closed.
            panelA.BringToFront();
            tabA.Checked = true;

            this.dokEnum = dokEnum;
            // The title shows the enum member's name as it is.
            SetTitle("Transakcja", "Widok dokumentu " + dokEnum.ToString());

            // The view flags are stored per document type, while the checkboxes below are shared
            // by every type; the radio texts must match the Items strings exactly or the saved
            // flag reads as netto.
            rbCena.CurrentItem = Settings.TransakcjaSettings_Widok[dokEnum].cenaBrutto ? "Cena brutto" : "Cena netto";
            rbOgolem.CurrentItem = Settings.TransakcjaSettings_Widok[dokEnum].ogolemBrutto ? "Razem brutto" : "Razem netto";
            rbWartosc.CurrentItem = Settings.TransakcjaSettings_Widok[dokEnum].wartoscBrutto ? "Wartość brutto" : "Wartość netto";
            cbSzybka.Checked = Settings.TransakcjaSettings_szybkaSprzedaz;
            cbRabaty.Checked = Settings.TransakcjaSettings_pytajORabat;
            // The discount prompt only applies to quick sale, so it is shown only while quick sale
            // is on.
            cbRabaty.Visible = cbSzybka.Checked;
            cbStan.Checked = Settings.Transakcja_Ostrzegaj_Ilosc;
            cbPoz.Checked = Settings.Transakcja_Ostrzegaj_Poz;
            // The item label choice is stored as the selected index, so the order of rbNazwa.Items
            // must match PozycjaWidokEnum.
            rbNazwa.CurrentItemId = (int)Settings.TransakcjaSettings_PozycjaWidok;
            

            // Calls the inherited parameterless ShowDialog, which blocks until a handler sets
            // DialogResult.
            return ShowDialog();
        }

        #endregion
  
        #region Private Events

        /// <summary>
        /// Only sets the result, so any changes made on screen are discarded.
        /// </summary>
        private void btPowrot_Click(object sender, EventArgs e)
        {
            //klikniecie na przycisk przejscia do poprzednej kontrolki
               this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wired to btOK.MouseDown, so it saves as soon as the button is pressed, not when it is
        /// released.
        /// </summary>
        private void colorButton1_MouseDown_1(object sender, MouseEventArgs e)
        {
            // Settings are written only on OK; going back leaves them untouched. Each flag is true
            // only for the exact "brutto" text.
            Settings.TransakcjaSettings_Widok[dokEnum].cenaBrutto = rbCena.CurrentItem.Equals("Cena brutto");
            Settings.TransakcjaSettings_Widok[dokEnum].ogolemBrutto = rbOgolem.CurrentItem.Equals("Razem brutto");
            Settings.TransakcjaSettings_Widok[dokEnum].wartoscBrutto = rbWartosc.CurrentItem.Equals("Wartość brutto");
            Settings.TransakcjaSettings_szybkaSprzedaz = cbSzybka.Checked;
            Settings.TransakcjaSettings_pytajORabat = cbRabaty.Checked;
            Settings.Transakcja_Ostrzegaj_Ilosc = cbStan.Checked;
            Settings.Transakcja_Ostrzegaj_Poz = cbPoz.Checked;
            // The index maps back to the enum: 0 is Nazwa, 1 is Symbol, 2 is Nazwa i symbol.
            Settings.TransakcjaSettings_PozycjaWidok = (Settings.PozycjaWidokEnum)rbNazwa.CurrentItemId;

            // Setting DialogResult ends the modal loop started in ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void cbSzybka_MouseDown(object sender, MouseEventArgs e)
        {
            // Runs on MouseDown, which may come before the checkbox toggles its own state; the
            // visibility then follows the value before the tap.
            cbRabaty.Visible = cbSzybka.Checked;
        }

        /// <summary>
        /// Only the panel order changes here; no setting is read or written.
        /// </summary>
        private void tabB_Click(object sender, EventArgs e)
        {
            panelB.BringToFront();
        }

        private void tabA_Click(object sender, EventArgs e)
        {
            panelA.BringToFront();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tabs use Click while OK uses MouseDown. rbNazwa sits at the top of panelA, and
        /// cbSzybka, cbRabaty, cbStan and cbPoz follow at 40 px steps in panelB under label1.
        /// </summary>
        private void InitializeComponent()
        {
            rbCena = new BitmapIGORadioButton();
            rbWartosc = new BitmapIGORadioButton();
            rbOgolem = new BitmapIGORadioButton();
            tabB = new BitmapRadioButton();
            tabA = new BitmapRadioButton();
            btOK = new ColorButton();
            panelA = new Panel();
            panelB = new Panel();
            cbSzybka = new BitmapCheckBox();
            label1 = new InsLabel();
            cbRabaty = new BitmapCheckBox();
            cbStan = new BitmapCheckBox();
            cbPoz = new BitmapCheckBox();
            rbNazwa = new BitmapIGORadioButton();
            panelA.SuspendLayout();
            panelB.SuspendLayout();
            SuspendLayout();
            // 
            // btPowrot
            // 
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btPowrot_Click);
            // 
            // rbCena
            // 
            rbCena.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rbCena.Items = new string[] { "Cena netto", "Cena brutto" };
            rbCena.LeftNotPressed = 0u;
            rbCena.LeftPressed = 2u;
            rbCena.Location = new Point(0, 40);
            rbCena.Name = "rbCena";
            rbCena.RightNotPressed = 1u;
            rbCena.RightPressed = 3u;
            rbCena.Size = new Size(240, 40);
            rbCena.TabIndex = 154;
            // 
            // rbWartosc
            // 
            rbWartosc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rbWartosc.Items = new string[] { "Wartość netto", "Wartość brutto" };
            rbWartosc.LeftNotPressed = 0u;
            rbWartosc.LeftPressed = 2u;
            rbWartosc.Location = new Point(0, 80);
            rbWartosc.Name = "rbWartosc";
            rbWartosc.RightNotPressed = 1u;
            rbWartosc.RightPressed = 3u;
            rbWartosc.Size = new Size(240, 40);
            rbWartosc.TabIndex = 155;
            // 
            // rbOgolem
            // 
            rbOgolem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rbOgolem.Items = new string[] { "Razem netto", "Razem brutto" };
            rbOgolem.LeftNotPressed = 0u;
            rbOgolem.LeftPressed = 2u;
            rbOgolem.Location = new Point(0, 120);
            rbOgolem.Name = "rbOgolem";
            rbOgolem.RightNotPressed = 1u;
            rbOgolem.RightPressed = 3u;
            rbOgolem.Size = new Size(240, 40);
            rbOgolem.TabIndex = 156;
            // 
            // tabB
            // 
            tabB.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tabB.Location = new Point(180, 280);
            tabB.Name = "tabB";
            tabB.RadioButtonText = "B";
            tabB.RadioChecked = 68u;
            tabB.RadioNotChecked = 69u;
            tabB.Size = new Size(60, 40);
            tabB.TabIndex = 232;
            tabB.Click += new EventHandler(tabB_Click);
            // 
            // tabA
            // 
            tabA.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tabA.Location = new Point(120, 280);
            tabA.Name = "tabA";
            tabA.RadioButtonText = "A";
            tabA.RadioChecked = 68u;
            tabA.RadioNotChecked = 69u;
            tabA.Size = new Size(60, 40);
            tabA.TabIndex = 231;
            tabA.Click += new EventHandler(tabA_Click);
            // 
            // btOK
            // 
            btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btOK.BackColor = Color.White;
            btOK.ButtonText = "OK";
            btOK.ButtonTextSecondLine = "";
            btOK.Location = new Point(0, 280);
            btOK.Name = "btOK";
            btOK.NotPressed = 64u;
            btOK.Pressed = 65u;
            btOK.Size = new Size(120, 40);
            btOK.TabIndex = 230;
            btOK.MouseDown += new MouseEventHandler(colorButton1_MouseDown_1);
            // 
            // panelA
            // 
            panelA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelA.BackColor = Color.FromArgb(201, 208, 212);
            panelA.Controls.Add(rbNazwa);
            panelA.Controls.Add(rbWartosc);
            panelA.Controls.Add(rbCena);
            panelA.Controls.Add(rbOgolem);
            panelA.Location = new Point(0, 40);
            panelA.Name = "panelA";
            panelA.Size = new Size(240, 240);
            // 
            // panelB
            // 
            panelB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelB.BackColor = Color.FromArgb(201, 208, 212);
            panelB.Controls.Add(cbSzybka);
            panelB.Controls.Add(label1);
            panelB.Controls.Add(cbRabaty);
            panelB.Controls.Add(cbStan);
            panelB.Controls.Add(cbPoz);
            panelB.Location = new Point(0, 40);
            panelB.Name = "panelB";
            panelB.Size = new Size(240, 240);
            // 
            // cbSzybka
            // 
            cbSzybka.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbSzybka.CheckBoxText = "Szybka sprzedaż";
            cbSzybka.CheckChecked = 5u;
            cbSzybka.CheckNotChecked = 4u;
            cbSzybka.Location = new Point(0, 40);
            cbSzybka.Name = "cbSzybka";
            cbSzybka.Size = new Size(240, 40);
            cbSzybka.TabIndex = 160;
            cbSzybka.MouseDown += new MouseEventHandler(cbSzybka_MouseDown);
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.BackColor = Color.FromArgb(201, 208, 212);
            label1.Location = new Point(7, 6);
            label1.Name = "label1";
            label1.Size = new Size(215, 40);
            label1.Text = "Ustawienia wspólne dla wszystkich typów dokumentów:";
            // 
            // cbRabaty
            // 
            cbRabaty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbRabaty.CheckBoxText = "Pytaj o rabaty";
            cbRabaty.CheckChecked = 5u;
            cbRabaty.CheckNotChecked = 4u;
            cbRabaty.Location = new Point(0, 80);
            cbRabaty.Name = "cbRabaty";
            cbRabaty.Size = new Size(240, 40);
            cbRabaty.TabIndex = 161;
            // 
            // cbStan
            // 
            cbStan.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbStan.CheckBoxText = "Ostrzegaj o przekroczeniu stanu";
            cbStan.CheckChecked = 5u;
            cbStan.CheckNotChecked = 4u;
            cbStan.Location = new Point(0, 120);
            cbStan.Name = "cbStan";
            cbStan.Size = new Size(240, 40);
            cbStan.TabIndex = 157;
            // 
            // cbPoz
            // 
            cbPoz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbPoz.CheckBoxText = "Ostrzegaj o powtórzeniu pozycji";
            cbPoz.CheckChecked = 5u;
            cbPoz.CheckNotChecked = 4u;
            cbPoz.Location = new Point(0, 160);
            cbPoz.Name = "cbPoz";
            cbPoz.Size = new Size(240, 40);
            cbPoz.TabIndex = 158;
            // 
            // rbNazwa
            // 
            rbNazwa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rbNazwa.Items = new string[] { "Nazwa", "Symbol", "Nazwa i symbol" };
            rbNazwa.LeftNotPressed = 0u;
            rbNazwa.LeftPressed = 2u;
            rbNazwa.Location = new Point(0, 0);
            rbNazwa.Name = "rbNazwa";
            rbNazwa.RightNotPressed = 1u;
            rbNazwa.RightPressed = 3u;
            rbNazwa.Size = new Size(240, 40);
            rbNazwa.TabIndex = 157;
            // 
            // TransakcjaWidok
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Lavender;
            ClientSize = new Size(240, 320);
            Controls.Add(tabB);
            Controls.Add(tabA);
            Controls.Add(btOK);
            Controls.Add(panelA);
            Controls.Add(panelB);
            Location = new Point(0, 0);
            Name = "TransakcjaWidok";
            Text = "TransakcjaWidok";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panelB, 0);
            Controls.SetChildIndex(panelA, 0);
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            Controls.SetChildIndex(btOK, 0);
            Controls.SetChildIndex(tabA, 0);
            Controls.SetChildIndex(tabB, 0);
            panelA.ResumeLayout(false);
            panelB.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
