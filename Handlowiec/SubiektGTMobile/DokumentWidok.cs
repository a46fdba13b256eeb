/*
 * ShowDialog loads the Settings values into the working fields (odData, doData, khId, khSymbol)
 * and into the controls. The calendar, the customer picker and Wszyscy change only those fields
 * and controls. btOK_Click writes them back and saves, and Cancel drops them. The constructor
 * fills rbTyp from typy, so item index i always means typy[i].
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using Obiekty;

namespace SubiektGTMobile
{
    /// <summary>
    /// Search parameters of the document list: the Settings.DokumentFind_* values that
    /// DokumentyList reads. They are written, and saved to file, only on OK.
    /// </summary>
    public class DokumentWidok : MasterForm
    {
        /// <summary>
        /// The types offered by rbTyp, in its order; Undefined stands for any type.
        /// </summary>
        private DokumentEnum[] typy = new DokumentEnum[] { DokumentEnum.Undefined, DokumentEnum.FS, DokumentEnum.RS,
            DokumentEnum.PA, DokumentEnum.PAi, DokumentEnum.ZK, DokumentEnum.PZ, DokumentEnum.WZ };

        /// <summary>
        /// True when the caller fixed the customer; khId and khSymbol are then loaded but never
        /// written back.
        /// </summary>
        private bool kontrahentStaly;
        /// <summary>
        /// The dates are kept even while their bound is switched off, so the calendar has a
        /// starting day.
        /// </summary>
        private DateTime odData;
        private DateTime doData;
        /// <summary>
        /// -1 means all customers, for both PokazKontrahenta and btOK_Click.
        /// </summary>
        private int khId;
        private string khSymbol;

        public DokumentWidok()
        {
            InitializeComponent();
            string[] nazwy = new string[typy.Length];
            // Index 0 is Undefined and gets its own label; the other items are named through
            // Dokument.TypDokumentuToString.
            nazwy[0] = "Wszystkie typy";
            for (int i = 1; i < typy.Length; i++)
                nazwy[i] = Dokument.TypDokumentuToString(typy[i]);
            rbTyp.Items = nazwy;
            // The value boxes take the width left beside their checkbox or button, e.g. 240 - 100
            // = 140 for btbOd.
            btbOd.Width = Width - cbOd.Width;
            btbDo.Width = Width - cbDo.Width;
            btbKontrahent.Width = Width - btWszyscy.Width;
            btWszyscy.Location = new Point(btbKontrahent.Width, btWszyscy.Location.Y);
            cbNierozliczone.Width = Width / 2;
            cbPrzeterminowane.Width = Width / 2;
            cbPrzeterminowane.Location = new Point(Width / 2, cbPrzeterminowane.Location.Y);
        }

        /// <summary>
        /// A non-empty khNazwa means the list is tied to that customer, so it is shown and cannot
        /// be changed. With rozliczenia (the KP list) only the dates and the customer apply.
        /// </summary>
        public DialogResult ShowDialog(string khNazwa, bool rozliczenia)
        {
            SetTitle("Dokumenty", rozliczenia ? "Parametry rozliczeń" : "Parametry wyszukiwania");

            // A bound that is switched off starts from today instead of the saved date.
            odData = Settings.DokumentFind_okresOd ? Settings.DokumentFind_odData : DateTime.Today;
            doData = Settings.DokumentFind_okresDo ? Settings.DokumentFind_doData : DateTime.Today;
            cbOd.Checked = Settings.DokumentFind_okresOd;
            cbDo.Checked = Settings.DokumentFind_okresDo;
            btbOd.FieldValue = odData.ToString("dd-MM-yyyy");
            btbDo.FieldValue = doData.ToString("dd-MM-yyyy");

            // Null and empty both mean no fixed customer.
            kontrahentStaly = khNazwa != null && khNazwa.Length > 0;
            khId = Settings.DokumentFind_khId;
            khSymbol = Settings.DokumentFind_khSymbol;
            btbKontrahent.Enabled = !kontrahentStaly;
            btWszyscy.Visible = !kontrahentStaly;
            if (kontrahentStaly)
                btbKontrahent.FieldValue = khNazwa;
            else
                PokazKontrahenta();

            // The KP parameters hide the type, sort and unsettled filters; overdue is hidden too,
            // just below.
            rbTyp.Visible = !rozliczenia;
            rbSortuj.Visible = !rozliczenia;
            cbNierozliczone.Visible = !rozliczenia;
            DokumentEnum typ = Settings.DokumentFind_dokTyp < 0 ? DokumentEnum.Undefined
                : Dokument.GetDokEnum(Settings.DokumentFind_dokTyp, Settings.DokumentFind_dokPodtyp);
            // IndexOf returns -1 for a type not in typy, and Math.Max turns that into item 0,
            // "Wszystkie typy".
            rbTyp.CurrentItemId = Math.Max(0, Array.IndexOf(typy, typ));
            rbSortuj.CurrentItemId = Settings.DokumentFind_sortujWg;
            cbNierozliczone.Checked = Settings.DokumentFind_nierozliczone;
            cbPrzeterminowane.Checked = Settings.DokumentFind_przeterminowane;
            // Overdue narrows the unsettled documents, so it is offered only with them.
            cbPrzeterminowane.Visible = !rozliczenia && cbNierozliczone.Checked;

            return base.ShowDialog();
        }

        private void PokazKontrahenta()
        {
            btbKontrahent.FieldValue = khId == -1 ? "(wszyscy)" : khSymbol;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Settings.DokumentFind_okresOd = cbOd.Checked;
            Settings.DokumentFind_okresDo = cbDo.Checked;
            Settings.DokumentFind_odData = odData;
            Settings.DokumentFind_doData = doData;
            // A customer fixed by the caller is passed to the search by DokumentyList itself.
            if (!kontrahentStaly)
            {
                Settings.DokumentFind_khId = khId;
                // With all customers chosen the saved symbol is cleared, so no stale name is kept.
                Settings.DokumentFind_khSymbol = khId == -1 ? "" : khSymbol;
            }
            // The document filters are left as they were when only the KP parameters are shown.
            if (rbTyp.Visible)
            {
                // The item index maps back to the enum through typy, the same array that named the
                // items.
                DokumentEnum typ = typy[rbTyp.CurrentItemId];
                Settings.DokumentFind_dokTyp = Dokument.GetTyp(typ);
                Settings.DokumentFind_dokPodtyp = Dokument.GetPodtyp(typ);
                Settings.DokumentFind_sortujWg = rbSortuj.CurrentItemId;
                Settings.DokumentFind_nierozliczone = cbNierozliczone.Checked;
                // Overdue is stored only together with unsettled: unsettled off and overdue ticked
                // saves false.
                Settings.DokumentFind_przeterminowane = cbNierozliczone.Checked && cbPrzeterminowane.Checked;
            }
            // Settings and the file change only here, so Cancel leaves both as they were.
            Settings.SaveToFile();
            DialogResult = DialogResult.OK;
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// A chosen date also switches its bound on.
        /// </summary>
        private void btbData_MouseDown(object sender, MouseEventArgs e)
        {
            Kalendarz kalendarz = Forms.kalendarz;
            kalendarz.Owner = this;
            // The calendar opens on the bound that was tapped; any result but OK leaves it
            // unchanged.
            if (kalendarz.ShowDialog(sender == btbOd ? odData : doData) != DialogResult.OK)
                return;
            if (sender == btbOd)
            {
                odData = kalendarz.Date;
                btbOd.FieldValue = odData.ToString("dd-MM-yyyy");
                cbOd.Checked = true;
            }
            else
            {
                doData = kalendarz.Date;
                btbDo.FieldValue = doData.ToString("dd-MM-yyyy");
                cbDo.Checked = true;
            }
        }

        private void btbKontrahent_MouseDown(object sender, MouseEventArgs e)
        {
            KontrahenciMain kontrahenci = Forms.kontrahenciMain;
            kontrahenci.Owner = this;
            kontrahenci.ShowDialog(true, null);
            // A picker closed without OK, or without a customer, keeps the previous choice.
            if (kontrahenci.DialogResult == DialogResult.OK && kontrahenci.Kontrahent != null)
            {
                khId = kontrahenci.Kontrahent.id;
                khSymbol = kontrahenci.Kontrahent.Symbol;
                PokazKontrahenta();
            }
        }

        private void btWszyscy_Click(object sender, EventArgs e)
        {
            // khSymbol is left as it was; the display shows "(wszyscy)", and btOK_Click clears the
            // symbol.
            khId = -1;
            PokazKontrahenta();
        }

        /// <summary>
        /// Hiding the overdue box keeps its checked state, but btOK_Click ignores it while
        /// unsettled is off.
        /// </summary>
        private void cbNierozliczone_Click(object sender, EventArgs e)
        {
            // Click comes after the checkbox has toggled.
            cbPrzeterminowane.Visible = cbNierozliczone.Checked;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private BitmapCheckBox cbOd;
        private BitmapTextBox btbOd;
        private BitmapCheckBox cbDo;
        private BitmapTextBox btbDo;
        private BitmapTextBox btbKontrahent;
        private ColorButton btWszyscy;
        private BitmapIGORadioButton rbTyp;
        private BitmapIGORadioButton rbSortuj;
        private BitmapCheckBox cbNierozliczone;
        private BitmapCheckBox cbPrzeterminowane;
        private ColorButton btOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            cbOd = new BitmapCheckBox();
            btbOd = new BitmapTextBox();
            cbDo = new BitmapCheckBox();
            btbDo = new BitmapTextBox();
            btbKontrahent = new BitmapTextBox();
            btWszyscy = new ColorButton();
            rbTyp = new BitmapIGORadioButton();
            rbSortuj = new BitmapIGORadioButton();
            cbNierozliczone = new BitmapCheckBox();
            cbPrzeterminowane = new BitmapCheckBox();
            btOK = new ColorButton();
            panel1.SuspendLayout();
            SuspendLayout();
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btPowrot_Click);
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BackColor = Color.FromArgb(201, 208, 212);
            panel1.Controls.Add(cbOd);
            panel1.Controls.Add(btbOd);
            panel1.Controls.Add(cbDo);
            panel1.Controls.Add(btbDo);
            panel1.Controls.Add(btbKontrahent);
            panel1.Controls.Add(btWszyscy);
            panel1.Controls.Add(rbTyp);
            panel1.Controls.Add(rbSortuj);
            panel1.Controls.Add(cbNierozliczone);
            panel1.Controls.Add(cbPrzeterminowane);
            panel1.Location = new Point(0, 40);
            panel1.Name = "panel1";
            panel1.Size = new Size(240, 240);
            cbOd.CheckBoxText = "Od dnia";
            cbOd.CheckChecked = 5u;
            cbOd.CheckNotChecked = 4u;
            cbOd.Location = new Point(0, 0);
            cbOd.Name = "cbOd";
            cbOd.Size = new Size(100, 40);
            cbOd.TabIndex = 1;
            btbOd.BackColor = Color.LightSteelBlue;
            btbOd.FieldName = "Data:";
            btbOd.FieldValue = "";
            btbOd.InitValue = "<kliknij, aby ustawić>";
            btbOd.Location = new Point(100, 0);
            btbOd.Name = "btbOd";
            btbOd.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbOd.NameWidth = 50;
            btbOd.NotPressed = 15u;
            btbOd.Pressed = 14u;
            btbOd.Scrollable = false;
            btbOd.Size = new Size(140, 40);
            btbOd.StringAlignment = StringAlignment.Near;
            btbOd.TabIndex = 2;
            btbOd.TwoRows = true;
            btbOd.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbOd.MouseDown += new MouseEventHandler(btbData_MouseDown);
            cbDo.CheckBoxText = "Do dnia";
            cbDo.CheckChecked = 5u;
            cbDo.CheckNotChecked = 4u;
            cbDo.Location = new Point(0, 40);
            cbDo.Name = "cbDo";
            cbDo.Size = new Size(100, 40);
            cbDo.TabIndex = 3;
            btbDo.BackColor = Color.LightSteelBlue;
            btbDo.FieldName = "Data:";
            btbDo.FieldValue = "";
            btbDo.InitValue = "<kliknij, aby ustawić>";
            btbDo.Location = new Point(100, 40);
            btbDo.Name = "btbDo";
            btbDo.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbDo.NameWidth = 50;
            btbDo.NotPressed = 15u;
            btbDo.Pressed = 14u;
            btbDo.Scrollable = false;
            btbDo.Size = new Size(140, 40);
            btbDo.StringAlignment = StringAlignment.Near;
            btbDo.TabIndex = 4;
            btbDo.TwoRows = true;
            btbDo.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbDo.MouseDown += new MouseEventHandler(btbData_MouseDown);
            btbKontrahent.BackColor = Color.LightSteelBlue;
            btbKontrahent.FieldName = "Kontrahent:";
            btbKontrahent.FieldValue = "";
            btbKontrahent.InitValue = "<kliknij, aby wybrać>";
            btbKontrahent.Location = new Point(0, 80);
            btbKontrahent.Name = "btbKontrahent";
            btbKontrahent.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbKontrahent.NameWidth = 80;
            btbKontrahent.NotPressed = 15u;
            btbKontrahent.Pressed = 14u;
            btbKontrahent.Scrollable = true;
            btbKontrahent.Size = new Size(180, 40);
            btbKontrahent.StringAlignment = StringAlignment.Near;
            btbKontrahent.TabIndex = 5;
            btbKontrahent.TwoRows = true;
            btbKontrahent.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbKontrahent.MouseDown += new MouseEventHandler(btbKontrahent_MouseDown);
            btWszyscy.BackColor = Color.White;
            btWszyscy.ButtonText = "Wszyscy";
            btWszyscy.ButtonTextSecondLine = "";
            btWszyscy.Location = new Point(180, 80);
            btWszyscy.Name = "btWszyscy";
            btWszyscy.NotPressed = 18u;
            btWszyscy.Pressed = 19u;
            btWszyscy.Size = new Size(60, 40);
            btWszyscy.TabIndex = 6;
            btWszyscy.Click += new EventHandler(btWszyscy_Click);
            rbTyp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rbTyp.LeftNotPressed = 0u;
            rbTyp.LeftPressed = 2u;
            rbTyp.Location = new Point(0, 120);
            rbTyp.Name = "rbTyp";
            rbTyp.RightNotPressed = 1u;
            rbTyp.RightPressed = 3u;
            rbTyp.Size = new Size(240, 40);
            rbTyp.TabIndex = 7;
            // Item index = Settings.DokumentFind_sortujWg.
            rbSortuj.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rbSortuj.Items = new string[] { "Data wystawienia malejąco", "Data wystawienia rosnąco",
                "Termin płatności malejąco", "Termin płatności rosnąco" };
            rbSortuj.LeftNotPressed = 0u;
            rbSortuj.LeftPressed = 2u;
            rbSortuj.Location = new Point(0, 160);
            rbSortuj.Name = "rbSortuj";
            rbSortuj.RightNotPressed = 1u;
            rbSortuj.RightPressed = 3u;
            rbSortuj.Size = new Size(240, 40);
            rbSortuj.TabIndex = 8;
            cbNierozliczone.CheckBoxText = "Nierozliczone";
            cbNierozliczone.CheckChecked = 5u;
            cbNierozliczone.CheckNotChecked = 4u;
            cbNierozliczone.Location = new Point(0, 200);
            cbNierozliczone.Name = "cbNierozliczone";
            cbNierozliczone.Size = new Size(120, 40);
            cbNierozliczone.TabIndex = 9;
            cbNierozliczone.Click += new EventHandler(cbNierozliczone_Click);
            cbPrzeterminowane.CheckBoxText = "Przeterminowane";
            cbPrzeterminowane.CheckChecked = 5u;
            cbPrzeterminowane.CheckNotChecked = 4u;
            cbPrzeterminowane.Location = new Point(120, 200);
            cbPrzeterminowane.Name = "cbPrzeterminowane";
            cbPrzeterminowane.Size = new Size(120, 40);
            cbPrzeterminowane.TabIndex = 10;
            btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btOK.BackColor = Color.White;
            btOK.ButtonText = "OK";
            btOK.ButtonTextSecondLine = "";
            btOK.Location = new Point(0, 280);
            btOK.Name = "btOK";
            btOK.NotPressed = 9u;
            btOK.Pressed = 8u;
            btOK.Size = new Size(240, 40);
            btOK.TabIndex = 11;
            btOK.Click += new EventHandler(btOK_Click);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(240, 320);
            Controls.Add(panel1);
            Controls.Add(btOK);
            Location = new Point(0, 0);
            Name = "DokumentWidok";
            Text = "DokumentWidok";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(btOK, 0);
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
