/*
 * A modal settings screen for one document lets the user change its type, request a discount
 * recalculation, or pick a price level and net/gross basis, and reports the choice through public
 * properties. ShowDialog(dok) loads the document's values into the fields and controls and clears
 * the result flags. Each action button checks a permission through LocalDatabase.Uprawnienia and
 * then sets DialogResult to OK, which closes the modal form, so one session ends with at most one
 * of ZmienionyTyp, ZmienionaCenaLubNettoBrutto or PrzeliczRabat set. Back first hides the price
 * panel and only cancels on a second press.
 */
using System;
using System.Windows.Forms;
using EVNENIX;
using SubiektGTMobile;
using SubiektGTMobile.localDB;

namespace EVNENIX
{
    /// <summary>
    /// Settings dialog for an open document; the caller reads the outcome from the public
    /// properties after ShowDialog returns, and nothing here writes back to the document.
    /// </summary>
    public class TransakcjaUstawienia : MasterForm
    {
        /// <summary>
        /// Kept so btTyp_Click can read Realizowany; it is replaced on every ShowDialog call.
        /// </summary>
        private Obiekty.Dokument dokument;

        /// <summary>
        /// Set only by the discount button, and reset on every ShowDialog, so a reused form does
        /// not carry a previous request.
        /// </summary>
        private bool przeliczRabat;

        /// <summary>
        /// Starts as the document's own type and is overwritten in btTyp_Click with the chosen
        /// type, even when that type is the same.
        /// </summary>
        private Obiekty.DokumentEnum dokEnum;
        /// <summary>
        /// Starts as the document's price level ID; Zapisz replaces it with the ID looked up from
        /// the name shown in btbCenaDom.
        /// </summary>
        private int poziomCen;
        /// <summary>
        /// Starts as the document's LiczonyOdCenNetto; Zapisz replaces it from rbCeny.
        /// </summary>
        private bool netto;

        /// <summary>
        /// True only when the user picked a type different from the current one; picking the same
        /// type still closes with OK.
        /// </summary>
        private bool zmienionyTyp;

        /// <summary>
        /// Set whenever the price panel is confirmed, even if the level and net/gross are
        /// unchanged.
        /// </summary>
        private bool zmienionaCenaLubNettoBrutto;

        private System.ComponentModel.IContainer components = null;
        private ColorButton btExit;
        private InsLabel lbLiczonyOdNetto;
        private InsLabel label3;
        private ColorButton btTyp;
        private InsLabel lbTyp;
        private ColorButton btRabat;
        /// <summary>
        /// Sized 240x280 at y=40 and brought to the front last, so when visible it covers every
        /// main-screen button; btPowrot_Click uses its visibility to decide what Back does.
        /// </summary>
        private System.Windows.Forms.Panel panelCeny;
        private ColorButton cbCeny;
        private BitmapTextBox btbCenaDom;
        private ColorButton tbtOK;
        private BitmapIGORadioButton rbCeny;
        private InsLabel lbNettoBruttoParagon;
        private InsLabel lbStrategiaSp;
        private InsLabel label4;

        public bool ZmienionyTyp
        {
            get { return zmienionyTyp; }
            set { zmienionyTyp = value; }
        }

        public bool ZmienionaCenaLubNettoBrutto
        {
            get { return zmienionaCenaLubNettoBrutto; }
            set { zmienionaCenaLubNettoBrutto = value; }
        }
        
        #region getters/setters
        /// <summary>
        /// After a cancel, a type change or a discount request this still holds the document's own
        /// flag, because only Zapisz changes it.
        /// </summary>
        public bool Netto
        {
            get { return netto; }
            set { netto = value; }
        }

        /// <summary>
        /// Holds a price level ID, not the name shown on screen.
        /// </summary>
        public int PoziomCen
        {
            get { return poziomCen; }
            set { poziomCen = value; }
        }

        public Obiekty.DokumentEnum DokEnum
        {
            get { return dokEnum; }
            set { dokEnum = value; }
        }

        public bool PrzeliczRabat
        {
            get { return przeliczRabat; }
            set { przeliczRabat = value; }
        }
        #endregion getters/setters

        /// <summary>
        /// Controls are built once here; ShowDialog refreshes them for each document, so one
        /// instance can serve many documents.
        /// </summary>
        public TransakcjaUstawienia()
        {
            InitializeComponent();
            SetTitle("Transakcja");
        }

        /// <summary>
        /// Otwiera ekran ustawien transakcji
        /// </summary>        
        /// <param name="dok">Dokument, ktorego parametry sa ustawiane</param>
        public DialogResult ShowDialog(Obiekty.Dokument dok)
        {
            // The form is reused, so every result field is reset here before the dialog is shown.
            dokument = dok;

            przeliczRabat = false;
            
            // The field shows a name, and Zapisz maps it back with PoziomyCen_getID, so the level
            // survives only if getName and getID agree for it.
            btbCenaDom.FieldValue = LocalDatabase.Slowniki.PoziomyCen_getName(dok.PoziomCenyId);
            // These strings must match rbCeny.Items exactly, since Zapisz compares CurrentItem
            // with "Netto".
            rbCeny.CurrentItem = dok.LiczonyOdCenNetto ? "Netto" : "Brutto";
            lbTyp.Text = dok.TypDokumentuToString();

            // The panel may still be open from an earlier session; hiding it and restoring the
            // subtitle starts each session on the main view.
            panelCeny.Visible = false;
            SetTitle("Transakcja", "Parametry dokumentu");

            // Loading the results from the document means a caller that reads them after Cancel
            // gets the document's own values back.
            dokEnum = dok.GetDokEnum();
            poziomCen = dok.PoziomCenyId;
            netto = dok.LiczonyOdCenNetto;
            zmienionaCenaLubNettoBrutto = false;
            zmienionyTyp = false;

            // Receipts are shown as always net; the net/gross choice is hidden, but Zapisz still
            // reads rbCeny, which keeps the document's own value.
            if (dokEnum == Obiekty.DokumentEnum.PZ || dokEnum == Obiekty.DokumentEnum.WZ)
            {
                lbLiczonyOdNetto.Visible = false;
                rbCeny.Visible = false;
                lbNettoBruttoParagon.Visible = true;
                lbNettoBruttoParagon.Text = "Dokument liczony według cen netto.";
            }
            else
            {
                rbCeny.Visible = true;
                lbLiczonyOdNetto.Visible = true;
                lbNettoBruttoParagon.Visible = false;
            }

            // Only -1 to 2 have a description; any other strategy value leaves the label empty.
            switch (LocalDatabase.Slowniki.DanePodmiotu_GetStrategiaSprzedazy())
            {
                case -1: lbStrategiaSp.Text = "(nie stosowana)"; break;
                case 0: lbStrategiaSp.Text = "stosowany rabat dla kontrahenta"; break;
                case 1: lbStrategiaSp.Text = "stosowany rabat dla towaru"; break;
                case 2: lbStrategiaSp.Text = "stosowana promocja"; break;
                default: lbStrategiaSp.Text = ""; break;
            }

            // Blocks until a handler sets DialogResult, so the return value is OK from one of the
            // three actions or Cancel from Back or a refused type permission.
            return base.ShowDialog();
        }

        /// <summary>
        /// Only the displayed name changes here; nothing is stored until tbtOK confirms the panel.
        /// </summary>
        private void tbDomyslnaCena_Click(object sender, EventArgs e)
        {
            // The same permission 1015 guards both picking the price level and confirming the
            // panel.
            if (!LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { 1015 }))
                return;

            // A shared picker instance; setting Owner on each use keeps it above this form.
            GridComboBox dialog = Forms.ComboBox;
            dialog.Owner = this;

            dialog.ShowDialog("Domyślna cena", LocalDatabase.Slowniki.PoziomyCen_List());

            // A cancelled picker leaves the field as it was.
            if (dialog.DialogResult == DialogResult.OK)
            {
                String wynik = dialog.Value;

                // "(brak)" cannot be mapped to a price level, so it is rejected and the previous
                // value stays.
                if (wynik != "(brak)")
                    btbCenaDom.FieldValue = wynik;
                else
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "(brak) nie jest poprawną wartością", 1u, "Ok", null);
            }
        }

        /// <summary>
        /// Zwraca wartosci wybrane przez uzytkownika poprzez pola this.poziomCen, this.netto
        /// </summary>
        private void Zapisz()
        {
            // The level is stored by ID, looked up from the name shown in the field; the field
            // must therefore hold a name known to PoziomyCen_getID.
            zmienionaCenaLubNettoBrutto = true;
            // Any item other than "Netto" counts as gross, e.g. "Brutto" gives netto = false.
            netto = rbCeny.CurrentItem.Equals("Netto");
            poziomCen = LocalDatabase.Slowniki.PoziomyCen_getID(btbCenaDom.FieldValue);
        }

        /// <summary>
        /// btPowrot belongs to the base form and is wired to this handler in InitializeComponent.
        /// </summary>
        private void btPowrot_Click(object sender, EventArgs e)
        {
            // With the price panel open, Back only closes the panel; a second Back cancels the
            // whole dialog.
            if (panelCeny.Visible)
            {
                panelCeny.Visible = false;
                SetTitle("Transakcja", "Parametry dokumentu");
            }
            else
                DialogResult = DialogResult.Cancel;
        }

        private void btTyp_Click(object sender, EventArgs e)
        {
            // A shared form instance; its DokEnum still holds the last choice, so it is read only
            // after an OK result.
            RodzajDokForm rodzajDok = Forms.rodzajDok;
            // Passes true when the document has a Realizowany value other than -1.
            rodzajDok.ShowDialog(!(dokument.Realizowany == -1));

            // If the type picker is cancelled, this dialog stays open with nothing changed.
            if (rodzajDok.DialogResult == DialogResult.OK)
            {
                int idUprawnienia = -1;
                
                // Types with no case here need no extra permission and fall through to -1.
                switch (rodzajDok.DokEnum)
                {
                    // Each listed type has its own permission ID, checked only after the user has
                    // picked that type.
                    case Obiekty.DokumentEnum.FS: idUprawnienia = 1102; break;
                    case Obiekty.DokumentEnum.WZ: idUprawnienia = 1155; break;
                    case Obiekty.DokumentEnum.PZ: idUprawnienia = 1165; break;
                    case Obiekty.DokumentEnum.PA: idUprawnienia = 1116; break;
                    case Obiekty.DokumentEnum.PAi: idUprawnienia = 1117; break;
                    case Obiekty.DokumentEnum.RS: idUprawnienia = 1104; break;
                    case Obiekty.DokumentEnum.ZK: idUprawnienia = 1142; break;
                }

                if (idUprawnienia != -1)
                {
                    // A refused permission cancels the whole dialog, not just the type choice, so
                    // earlier settings in this session are discarded too.
                    if (!LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { idUprawnienia }))
                    {
                        zmienionyTyp = false;
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }

                // Compare before overwriting dokEnum, or the change would never be detected.
                zmienionyTyp = dokEnum != rodzajDok.DokEnum;
                // Example: document FS, user picks FS; zmienionyTyp is false, dokEnum stays FS,
                // and the dialog still closes with OK.
                dokEnum = rodzajDok.DokEnum;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Only raises the PrzeliczRabat flag and closes; no discount is computed on this form.
        /// </summary>
        private void btRabat_Click(object sender, EventArgs e)
        {
            // A refused permission leaves the dialog open, unlike a refused type permission, which
            // cancels it.
            if (!LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { 1017 }))
                return;

            przeliczRabat = true;
            DialogResult = DialogResult.OK;
        }

        private void cbCeny_Click(object sender, EventArgs e)
        {
            // Opens the price panel without changing any value; its contents were already loaded
            // by ShowDialog.
            panelCeny.Visible = true;
            SetTitle("Transakcja", "Parametry cen");
        }

        /// <summary>
        /// Wired to MouseDown, not Click, so the dialog closes on press.
        /// </summary>
        private void tbtOK_MouseDown(object sender, MouseEventArgs e)
        {
            if (!SubiektGTMobile.localDB.LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { 1015 }))
                return;

            // Zapisz must run before DialogResult is set, because setting it closes the form and
            // the caller then reads the properties.
            Zapisz();
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here; the controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout for a 240x320 screen; SetChildIndex(…, 0) is called last for panelCeny, so the
        /// panel is drawn above all other controls when shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.btExit = new ColorButton();
            this.lbLiczonyOdNetto = new InsLabel();
            this.label3 = new InsLabel();
            this.btTyp = new ColorButton();
            this.lbTyp = new InsLabel();
            this.btRabat = new ColorButton();
            this.panelCeny = new System.Windows.Forms.Panel();
            this.lbNettoBruttoParagon = new InsLabel();
            this.rbCeny = new BitmapIGORadioButton();
            this.tbtOK = new ColorButton();
            this.btbCenaDom = new BitmapTextBox();
            this.cbCeny = new ColorButton();
            this.lbStrategiaSp = new InsLabel();
            this.label4 = new InsLabel();
            this.panelCeny.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // btExit
            // 
            this.btExit.BackColor = System.Drawing.Color.White;
            this.btExit.ButtonText = "X";
            this.btExit.ButtonTextSecondLine = "";
            this.btExit.Location = new System.Drawing.Point(198, 0);
            this.btExit.Name = "btExit";
            this.btExit.NotPressed = 9u;
            this.btExit.Pressed = 8u;
            this.btExit.Size = new System.Drawing.Size(42, 35);
            this.btExit.TabIndex = 115;
            // 
            // lbLiczonyOdNetto
            // 
            this.lbLiczonyOdNetto.Location = new System.Drawing.Point(11, 15);
            this.lbLiczonyOdNetto.Name = "label1";
            this.lbLiczonyOdNetto.Size = new System.Drawing.Size(199, 22);
            this.lbLiczonyOdNetto.Text = "Dokument liczony według cen:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.label3.Location = new System.Drawing.Point(14, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 22);
            this.label3.Text = "Typ dokumentu:";
            // 
            // btTyp
            // 
            this.btTyp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btTyp.BackColor = System.Drawing.Color.White;
            this.btTyp.ButtonText = "Zmień typ dokumentu";
            this.btTyp.ButtonTextSecondLine = "";
            this.btTyp.Location = new System.Drawing.Point(0, 93);
            this.btTyp.Name = "btTyp";
            this.btTyp.NotPressed = 20u;
            this.btTyp.Pressed = 21u;
            this.btTyp.Size = new System.Drawing.Size(240, 48);
            this.btTyp.TabIndex = 173;
            this.btTyp.Click += new System.EventHandler(this.btTyp_Click);
            // 
            // lbTyp
            // 
            this.lbTyp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTyp.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.lbTyp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbTyp.Location = new System.Drawing.Point(14, 66);
            this.lbTyp.Name = "lbTyp";
            this.lbTyp.Size = new System.Drawing.Size(220, 22);
            this.lbTyp.Text = "Faktura";
            // 
            // btRabat
            // 
            this.btRabat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btRabat.BackColor = System.Drawing.Color.White;
            this.btRabat.ButtonText = "Przelicz rabat dla dokumentu";
            this.btRabat.ButtonTextSecondLine = "";
            this.btRabat.Location = new System.Drawing.Point(0, 257);
            this.btRabat.Name = "btRabat";
            this.btRabat.NotPressed = 20u;
            this.btRabat.Pressed = 21u;
            this.btRabat.Size = new System.Drawing.Size(240, 48);
            this.btRabat.TabIndex = 178;
            this.btRabat.Click += new System.EventHandler(this.btRabat_Click);
            // 
            // panelCeny
            // 
            this.panelCeny.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCeny.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.panelCeny.Controls.Add(this.lbNettoBruttoParagon);
            this.panelCeny.Controls.Add(this.rbCeny);
            this.panelCeny.Controls.Add(this.tbtOK);
            this.panelCeny.Controls.Add(this.btbCenaDom);
            this.panelCeny.Controls.Add(this.lbLiczonyOdNetto);
            this.panelCeny.Location = new System.Drawing.Point(0, 40);
            this.panelCeny.Name = "panelCeny";
            this.panelCeny.Size = new System.Drawing.Size(240, 280);
            // 
            // lbNettoBruttoParagon
            // 
            this.lbNettoBruttoParagon.Location = new System.Drawing.Point(11, 53);
            this.lbNettoBruttoParagon.Name = "lbNettoBruttoParagon";
            this.lbNettoBruttoParagon.Size = new System.Drawing.Size(220, 22);
            this.lbNettoBruttoParagon.Text = "Dokument liczony według cen ";
            this.lbNettoBruttoParagon.Visible = false;
            // 
            // rbCeny
            // 
            this.rbCeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbCeny.CurrentItem = "0";
            this.rbCeny.Items = new string[] {
        "Netto",
        "Brutto"};
            this.rbCeny.LeftNotPressed = 0u;
            this.rbCeny.LeftPressed = 2u;
            this.rbCeny.Location = new System.Drawing.Point(0, 40);
            this.rbCeny.Name = "rbCeny";
            this.rbCeny.RightNotPressed = 1u;
            this.rbCeny.RightPressed = 3u;
            this.rbCeny.Size = new System.Drawing.Size(240, 40);
            this.rbCeny.TabIndex = 150;
            // 
            // tbtOK
            // 
            this.tbtOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbtOK.BackColor = System.Drawing.Color.White;
            this.tbtOK.ButtonText = "OK";
            this.tbtOK.ButtonTextSecondLine = "";
            this.tbtOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tbtOK.Location = new System.Drawing.Point(0, 240);
            this.tbtOK.Name = "tbtOK";
            this.tbtOK.NotPressed = 9u;
            this.tbtOK.Pressed = 8u;
            this.tbtOK.Size = new System.Drawing.Size(240, 40);
            this.tbtOK.TabIndex = 148;
            this.tbtOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtOK_MouseDown);
            // 
            // btbCenaDom
            // 
            this.btbCenaDom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbCenaDom.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbCenaDom.FieldName = "Domyślna cena:";
            this.btbCenaDom.InitValue = "<kliknij, aby ustawić>";
            this.btbCenaDom.Location = new System.Drawing.Point(0, 79);
            this.btbCenaDom.Name = "btbCenaDom";
            this.btbCenaDom.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbCenaDom.NameWidth = 100;
            this.btbCenaDom.NotPressed = 15u;
            this.btbCenaDom.Pressed = 14u;
            this.btbCenaDom.Scrollable = true;
            this.btbCenaDom.Size = new System.Drawing.Size(240, 40);
            this.btbCenaDom.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbCenaDom.TabIndex = 146;
            this.btbCenaDom.TwoRows = true;
            this.btbCenaDom.FieldValue = "";
            this.btbCenaDom.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbCenaDom.ValueLeftArrow = 0u;
            this.btbCenaDom.ValueRightArrow = 0u;
            this.btbCenaDom.Click += new System.EventHandler(this.tbDomyslnaCena_Click);
            // 
            // cbCeny
            // 
            this.cbCeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCeny.BackColor = System.Drawing.Color.White;
            this.cbCeny.ButtonText = "Zmień ceny na dokumencie";
            this.cbCeny.ButtonTextSecondLine = "";
            this.cbCeny.Location = new System.Drawing.Point(0, 151);
            this.cbCeny.Name = "cbCeny";
            this.cbCeny.NotPressed = 20u;
            this.cbCeny.Pressed = 21u;
            this.cbCeny.Size = new System.Drawing.Size(240, 48);
            this.cbCeny.TabIndex = 185;
            this.cbCeny.Click += new System.EventHandler(this.cbCeny_Click);
            // 
            // lbStrategiaSp
            // 
            this.lbStrategiaSp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStrategiaSp.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.lbStrategiaSp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbStrategiaSp.Location = new System.Drawing.Point(10, 230);
            this.lbStrategiaSp.Name = "lbStrategiaSp";
            this.lbStrategiaSp.Size = new System.Drawing.Size(220, 22);
            this.lbStrategiaSp.Text = "Faktura";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.label4.Location = new System.Drawing.Point(10, 210);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 22);
            this.label4.Text = "Obecna strategia sprzedaży:";
            // 
            // TransakcjaUstawienia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panelCeny);
            this.Controls.Add(this.lbStrategiaSp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbCeny);
            this.Controls.Add(this.btRabat);
            this.Controls.Add(this.lbTyp);
            this.Controls.Add(this.btTyp);
            this.Controls.Add(this.label3);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TransakcjaUstawienia";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.btTyp, 0);
            this.Controls.SetChildIndex(this.lbTyp, 0);
            this.Controls.SetChildIndex(this.btRabat, 0);
            this.Controls.SetChildIndex(this.cbCeny, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.lbStrategiaSp, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.panelCeny, 0);
            this.panelCeny.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
