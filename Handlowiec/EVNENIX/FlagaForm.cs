/*
 * Lets a user edit a document's custom field values and its own flag.
 * FlagaForm.ShowDialog(Dokument) stores the document, reads its flag into fw and loads its custom
 * fields into a grid. Tabs A and B bring the fields panel or the flag panel to the front. Choosing
 * a field opens a calendar or keyboard and writes the result straight into the matching PoleWlasne
 * and its grid row. Choosing a flag opens FlagiGridForm, which turns the tapped row into a new
 * FlagaWlasna; FlagaForm keeps it in fw until Zapisz writes it to the document.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using EVNENIX.AppCode;
using System.Data;
using SubiektGTMobile.localDB;
using Obiekty;

namespace EVNENIX
{
    /// <summary>
    /// Flag picker dialog. Flaga stays null unless a row was selected and the result is OK.
    /// </summary>
    public class FlagiGridForm : MasterForm
    {
        /// <summary>
        /// Set only in grid_Select, which builds a fresh object on each selection, so the caller
        /// never gets an object filled from an earlier row.
        /// </summary>
        private Obiekty.FlagaWlasna fw;

        public Obiekty.FlagaWlasna Flaga
        {
            get { return fw; }
        }

        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components;

/// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public FlagiGridForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            SetTitle("Flagi");
        }

        private Grid grid;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new EVNENIX.Grid();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // grid
            // 
            this.grid.Alpha = 1;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.grid.BackColor = System.Drawing.Color.Lavender;
            this.grid.Combobox = false;
            this.grid.EmptyText = "";
            this.grid.HeaderHeight = 0;
            this.grid.Location = new System.Drawing.Point(0, 40);
            this.grid.Name = "grid";
            this.grid.Page = 1;
            this.grid.RowHeight = 40;
            this.grid.Size = new System.Drawing.Size(240, 280);
            this.grid.TabIndex = 133;
            this.grid.Typ = EVNENIX.GridType.Flagi;
            this.grid.UnderlineSelected = true;
            this.grid.Visible1Fun = 0;
            this.grid.Visible2Fun = 0;
            this.grid.VisibleColumn = 1;
            this.grid.Select += new EVNENIX.Grid.SelectDelegate(this.grid_Select);
            // 
            // FlagiGridForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.grid);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FlagiGridForm";
            this.Text = "KontrahentFindSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.grid, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the given flag rows into the grid and shows the form modally. The table must use
        /// the column layout that grid_Select reads by index. The result is OK only after a row is
        /// selected, and Cancel through the back button.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(DataTable flagi)
        {
            this.grid.SetRows(flagi, 2);

            return base.ShowDialog();
        }

        #region Buttony

        protected void btPowrot_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so Flaga is left as it was.
            this.DialogResult = DialogResult.Cancel;
            // Leaving the picker also saves the settings file.
            EVNENIX.AppCode.Settings.SaveToFile();
        }

        #endregion

        /// <summary>
        /// Runs when a flag row is tapped. Assigning OK closes the modal dialog, and the caller
        /// then reads Flaga.
        /// </summary>
        private void grid_Select(object sender, Grid.SelectEventArgs e)
        {
            fw = new FlagaWlasna();
            // Column order of the flag rows is assumed: 0 text, 1 id, 2 icon, 5 comment. The
            // direct casts throw if a column holds another type or DBNull.
            fw.Id = (Int32)e.Row[1]; fw.Ikona = (Int32)e.Row[2]; fw.Komentarz = (String)e.Row[5]; fw.Tekst = (String)e.Row[0];
            this.DialogResult = DialogResult.OK;
        }
    }
    /// <summary>
    /// Edits a document's custom fields (tab A) and its own flag with comment (tab B).
    /// </summary>
    public class FlagaForm : EVNENIX.MasterForm
    {
        /// <summary>
        /// Working flag shown on the B panel; null means no flag. Picking, clearing or editing the
        /// comment changes it, and it reaches dok only in btOK_Click.
        /// </summary>
        private Obiekty.FlagaWlasna fw;
        /// <summary>
        /// Document being edited, set by ShowDialog(Dokument). Every handler below reads it, so
        /// none of them may run before that call.
        /// </summary>
        private Obiekty.Dokument dok;

        /// <summary>
        /// Static, so the static constructor fills it once and every FlagaForm shares it.
        /// PokazFlage reads it to colour panelKolor.
        /// </summary>
        static Dictionary<int, Color> flagaBrush;

        /// <summary>
        /// Colours for flag icons, keyed by FlagaWlasna.Ikona.
        /// </summary>
        static FlagaForm()
        {
            flagaBrush = new Dictionary<int, Color>();
            flagaBrush.Add(1, Color.White);
            flagaBrush.Add(2, Color.Gray);
            flagaBrush.Add(3, Color.Red);
            flagaBrush.Add(4, Color.Yellow);
            flagaBrush.Add(5, Color.Green);
            flagaBrush.Add(6, Color.LightBlue);
            flagaBrush.Add(7, Color.Blue);
            flagaBrush.Add(8, Color.Pink);
            flagaBrush.Add(9, Color.Black);
            flagaBrush.Add(10, Color.Brown);
        }

        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ColorButton btOK;
        private SubiektGTMobile.BitmapRadioButton tabB;
        private SubiektGTMobile.BitmapRadioButton tabA;
        private System.Windows.Forms.Panel panelflagi;
        private System.Windows.Forms.Panel panelpola;
        private ColorButton colorButton1;
        private System.Windows.Forms.Panel panelKolor;
        private SubiektGTMobile.MobilnyTextBox btbKomentarz;
        private BitmapTextBox btbFlaga;
        private Grid gridPolaWlasne;

/// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public FlagaForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            SetTitle("Pola i flagi własne");

            //Przesunięcie kafelków
            tabA.Location = new Point(this.Width / 2, tabA.Location.Y);
            // Integer division keeps the tiles on whole pixels. At Width 240, btOK spans 0–120,
            // tabA 120–180 and tabB 180–240.
            tabB.Location = new Point(this.Width / 4 * 3, tabB.Location.Y);
            tabA.Width = this.Width / 4;
            tabB.Width = this.Width / 4;
            btOK.Width = this.Width / 2;

            //Inicjalizacja gridu
            gridPolaWlasne.UnderlineSelected = true;
            // Zero width hides Id and Typ but keeps them in the row for gridPolaWlasne_Select.
            gridPolaWlasne.AddColumn("Id", 0, StringAlignment.Near);
            gridPolaWlasne.AddColumn("Typ", 0, StringAlignment.Near);
            // Nazwa and Wartość split what remains after W. For example, at Width 240, with
            // PDA.Przeskaluj(20) returning 20, each gets 110.
            gridPolaWlasne.AddColumn("Nazwa", (this.Width - PDA.Przeskaluj(20)) / 2, StringAlignment.Near);
            gridPolaWlasne.AddColumn("Wartość", (this.Width - PDA.Przeskaluj(20)) / 2, StringAlignment.Near);
            // Narrow last column shows the "+" that ShowDialog puts in for required fields.
            gridPolaWlasne.AddColumn("W", PDA.Przeskaluj(20), StringAlignment.Center);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btOK = new ColorButton();
            this.tabB = new SubiektGTMobile.BitmapRadioButton();
            this.tabA = new SubiektGTMobile.BitmapRadioButton();
            this.panelflagi = new System.Windows.Forms.Panel();
            this.colorButton1 = new ColorButton();
            this.panelKolor = new System.Windows.Forms.Panel();
            this.btbKomentarz = new SubiektGTMobile.MobilnyTextBox();
            this.btbFlaga = new EVNENIX.BitmapTextBox();
            this.panelpola = new System.Windows.Forms.Panel();
            this.gridPolaWlasne = new EVNENIX.Grid();
            this.panelflagi.SuspendLayout();
            this.panelpola.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.BackColor = System.Drawing.Color.White;
            this.btOK.ButtonText = "Zapisz";
            this.btOK.ButtonTextSecondLine = "";
            this.btOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btOK.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btOK.Location = new System.Drawing.Point(0, 280);
            this.btOK.Name = "btOK";
            this.btOK.NotPressed = ((uint)(9u));
            this.btOK.Pressed = ((uint)(8u));
            this.btOK.Size = new System.Drawing.Size(120, 40);
            this.btOK.TabIndex = 161;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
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
            this.tabB.TabIndex = 211;
            this.tabB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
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
            this.tabA.TabIndex = 210;
            this.tabA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // panelflagi
            // 
            this.panelflagi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panelflagi.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(201)), ((System.Byte)(208)), ((System.Byte)(212)));
            this.panelflagi.Controls.Add(this.colorButton1);
            this.panelflagi.Controls.Add(this.panelKolor);
            this.panelflagi.Controls.Add(this.btbKomentarz);
            this.panelflagi.Controls.Add(this.btbFlaga);
            this.panelflagi.Location = new System.Drawing.Point(0, 40);
            this.panelflagi.Name = "panelflagi";
            this.panelflagi.Size = new System.Drawing.Size(240, 240);
            // 
            // colorButton1
            // 
            this.colorButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorButton1.BackColor = System.Drawing.Color.White;
            this.colorButton1.ButtonText = "X";
            this.colorButton1.ButtonTextSecondLine = "";
            this.colorButton1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.colorButton1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.colorButton1.Location = new System.Drawing.Point(200, 0);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.NotPressed = ((uint)(7u));
            this.colorButton1.Pressed = ((uint)(6u));
            this.colorButton1.Size = new System.Drawing.Size(40, 40);
            this.colorButton1.TabIndex = 166;
            this.colorButton1.Click += new System.EventHandler(this.colorButton1_Click);
            // 
            // panelKolor
            // 
            this.panelKolor.BackColor = System.Drawing.Color.Transparent;
            this.panelKolor.Location = new System.Drawing.Point(0, 0);
            this.panelKolor.Name = "panelKolor";
            this.panelKolor.Size = new System.Drawing.Size(10, 40);
            // 
            // btbKomentarz
            // 
            this.btbKomentarz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbKomentarz.BackColor = System.Drawing.Color.White;
            this.btbKomentarz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbKomentarz.Location = new System.Drawing.Point(0, 40);
            this.btbKomentarz.Naglowek = "Uwagi: (kliknij aby zmienić)";
            this.btbKomentarz.Name = "btbKomentarz";
            this.btbKomentarz.Size = new System.Drawing.Size(240, 80);
            this.btbKomentarz.TabIndex = 165;
            this.btbKomentarz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbKomentarz_MouseDown);
            // 
            // btbFlaga
            // 
            this.btbFlaga.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbFlaga.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbFlaga.FieldName = "Flaga:";
            this.btbFlaga.FieldValue = "";
            this.btbFlaga.InitValue = "<kliknij, aby ustawić>";
            this.btbFlaga.Location = new System.Drawing.Point(10, 0);
            this.btbFlaga.Name = "btbFlaga";
            this.btbFlaga.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbFlaga.NameWidth = 100;
            this.btbFlaga.NotPressed = ((uint)(15u));
            this.btbFlaga.Pressed = ((uint)(14u));
            this.btbFlaga.Scrollable = true;
            this.btbFlaga.Size = new System.Drawing.Size(190, 40);
            this.btbFlaga.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbFlaga.TabIndex = 164;
            this.btbFlaga.TwoRows = true;
            this.btbFlaga.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbFlaga.ValueLeftArrow = ((uint)(0u));
            this.btbFlaga.ValueRightArrow = ((uint)(0u));
            this.btbFlaga.Click += new System.EventHandler(this.btbFlaga_Click);
            // 
            // panelpola
            // 
            this.panelpola.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panelpola.BackColor = System.Drawing.Color.Transparent;
            this.panelpola.Controls.Add(this.gridPolaWlasne);
            this.panelpola.Location = new System.Drawing.Point(0, 40);
            this.panelpola.Name = "panelpola";
            this.panelpola.Size = new System.Drawing.Size(240, 240);
            // 
            // gridPolaWlasne
            // 
            this.gridPolaWlasne.Alpha = 2;
            this.gridPolaWlasne.BackColor = System.Drawing.Color.White;
            this.gridPolaWlasne.Combobox = false;
            this.gridPolaWlasne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPolaWlasne.EmptyText = "";
            this.gridPolaWlasne.HeaderHeight = 21;
            this.gridPolaWlasne.Location = new System.Drawing.Point(0, 0);
            this.gridPolaWlasne.Name = "gridPolaWlasne";
            this.gridPolaWlasne.Page = 1;
            this.gridPolaWlasne.RowHeight = 37;
            this.gridPolaWlasne.Size = new System.Drawing.Size(240, 240);
            this.gridPolaWlasne.TabIndex = 120;
            this.gridPolaWlasne.Typ = EVNENIX.GridType.Common;
            this.gridPolaWlasne.UnderlineSelected = true;
            this.gridPolaWlasne.Visible1Fun = -1;
            this.gridPolaWlasne.Visible2Fun = -1;
            this.gridPolaWlasne.VisibleColumn = 1;
            this.gridPolaWlasne.Select += new EVNENIX.Grid.SelectDelegate(this.gridPolaWlasne_Select);
            // 
            // FlagaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.tabB);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.panelpola);
            this.Controls.Add(this.panelflagi);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FlagaForm";
            this.Text = "KontrahentFindSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelflagi, 0);
            this.Controls.SetChildIndex(this.panelpola, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.btOK, 0);
            this.Controls.SetChildIndex(this.tabA, 0);
            this.Controls.SetChildIndex(this.tabB, 0);
            this.panelflagi.ResumeLayout(false);
            this.panelpola.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Redraws the flag panel from fw and must be called after every change to fw. When fw is
        /// null, the old comment text and colour stay in the controls but are hidden, and the flag
        /// box shows a fixed note instead.
        /// </summary>
        private void PokazFlage()
        {
            // The comment box and colour bar are shown only while a flag is set. This keeps
            // btbKomentarz_MouseDown from running with fw null.
            btbKomentarz.Visible = fw != null;
            this.panelKolor.Visible = (fw != null);
            if (fw != null)
            {
                this.btbFlaga.FieldValue = fw.Tekst;
                this.btbKomentarz.Text = fw.Komentarz;
                // Ikona must be one of the keys 1 to 10 in flagaBrush. Any other value throws
                // KeyNotFoundException.
                this.panelKolor.BackColor = flagaBrush[fw.Ikona];
            }
            else
            {
                this.btbFlaga.FieldValue = "(nie ustawiono)";
            }
        }

        /// <summary>
        /// Loads the document into the form and shows it modally. dok and fw must be set before
        /// PokazFlage, which reads fw.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(Dokument dok)
        {
            this.dok = dok;
            fw = dok.FlagaWlasna;
            PokazFlage();
            // Tab A (fields) is the opening page. tab_MouseDown maps A to panelpola and B to
            // panelflagi.
            tabA.Checked = true; panelpola.BringToFront();

            this.dok = dok;
            // Column names and order match the grid columns added in the constructor and the
            // indexes gridPolaWlasne_Select reads: 0 Id, 1 Typ, 3 Wartość.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("Typ");
            dt.Columns.Add("Nazwa");
            dt.Columns.Add("Wartość");
            dt.Columns.Add("W");
            foreach (PoleWlasne pw in dok.PolaWlasne)
            {
                object obj = pw.ZwrocWartosc();
                string wartosc = string.Empty;
                // A null value leaves the cell empty. The edit handlers then choose their own
                // starting value.
                if (obj != null)
                    if (obj is DateTime)
                    {
                        // This format is read back by DateTime.Parse when the field is edited, so
                        // both places must stay in step.
                        DateTime datetime = (DateTime)obj; wartosc = datetime.ToString("yyyy-MM-dd");
                    }
                    else if (obj is decimal)
                        wartosc = string.Format(Globals.ci, "{0,0:N2}", obj);
                    else wartosc = obj.ToString();
                // Values must follow the column order above. "+" marks a required field.
                dt.Rows.Add(new object[] { pw.Id, pw.TypInt, pw.Nazwa, wartosc, pw.Wymagane ? "+" : string.Empty });
            }

            // Refresh forces a repaint so the new rows show at once.
            gridPolaWlasne.SetRows(dt, 2);
            this.gridPolaWlasne.Refresh();

            return base.ShowDialog();
        }

		#region Buttony

		protected void btPowrot_Click(object sender, EventArgs e)
		{
			// Cancel leaves dok.FlagaWlasna as it was and drops any flag change held in fw. Custom
			// field values already edited stay in the document.
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion

        private void btbFlaga_Click(object sender, EventArgs e)
        {
            // The picker's rows come from LocalDatabase.Slowniki.Flagi for this document's
            // dok.GetDokEnum(). If the picker is cancelled, fw and the panel stay unchanged.
            FlagiGridForm ffg = new FlagiGridForm();
            ffg.Owner = this;
            if (ffg.ShowDialog(LocalDatabase.Slowniki.Flagi(dok.GetDokEnum())) == System.Windows.Forms.DialogResult.OK)
            {
                // Flaga is not null here. FlagiGridForm sets OK only in grid_Select, which also
                // fills it.
                this.fw = ffg.Flaga;
                // A newly picked flag always starts with an empty comment, whatever the picked row
                // carried.
                fw.Komentarz = string.Empty;
                PokazFlage();
            }
        }

        private void btbKomentarz_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Keyboard klawiatura = Forms.Keyboard;
            // Only the text box changes here. fw.Komentarz takes this text when Zapisz is pressed,
            // so cancelling the form discards it.
            klawiatura.ShowDialogString("Komentarz", btbKomentarz.Text, 1000, KeyboardType.LETTERS);
            if (klawiatura.DialogResult == DialogResult.OK)
            {
                btbKomentarz.Text = klawiatura.result;
            }
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // The flag reaches the document only here. Custom field edits, by contrast, are
            // written straight into dok.PolaWlasne as they are made.
            if (fw != null) fw.Komentarz = btbKomentarz.Text;
            dok.FlagaWlasna = fw;
            this.DialogResult = DialogResult.OK;
        }

        private void colorButton1_Click(object sender, EventArgs e)
        {
            // Clearing only resets the form. The document loses its flag only when Zapisz is
            // pressed.
            fw = null; PokazFlage();
        }

        private void tab_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any sender other than tabA shows the flag panel. Only tabA and tabB are wired to
            // this handler.
            if (sender == this.tabA) panelpola.BringToFront(); else panelflagi.BringToFront();
        }

        private void gridPolaWlasne_Select(object sender, Grid.SelectEventArgs e)
        {
            // The DataTable columns were added without a type, so cells come back as strings and
            // are parsed.
            int id = int.Parse(e.Row[0].ToString());
            int typ = int.Parse(e.Row[1].ToString());
            string wartosc = e.Row[3].ToString();

            // Typ holds pw.TypInt as text, so casting the parsed number back gives the field's
            // type.
            switch ((PoleWlasne.TypPolaWlasnego)typ)
            {
                // Field types without an editor are ignored.
                default:
                    return;
                case PoleWlasne.TypPolaWlasnego.Data:
                    Kalendarz k = Forms.kalendarz;
                    // An empty date opens the calendar on today. An empty amount or number starts
                    // at "1".
                    if (k.ShowDialog(wartosc.Length == 0 ? DateTime.Now : DateTime.Parse(wartosc)) == DialogResult.OK)
                    {
                        // When no field has this id, nothing is changed, including the grid.
                        foreach (PoleWlasne pw in dok.PolaWlasne) if (pw.Id == id)
                            {
                                // Updates the grid cell so the list shows the new date without
                                // rebuilding the table. It uses the same yyyy-MM-dd text that
                                // ShowDialog writes.
                                this.gridPolaWlasne.EditRow(k.Date.ToString("yyyy-MM-dd"), 3, id, 0);
                                // A date counts as set as soon as one is chosen.
                                pw.WartoscCzas = k.Date; pw.Ustawione = true; break;
                            }
                    }
                    break;
                case PoleWlasne.TypPolaWlasnego.Kwota:
                    Keyboard kd = Forms.Keyboard;
                    if (kd.ShowDialogDecimal("Kwota:", wartosc.Length == 0 ? "1" : wartosc, 2) == DialogResult.OK)
                    {
                        // An amount over the limit is rejected and the field keeps its old value.
                        if (kd.resultDecimal > 999999999999.99M)
                        {
                            // For example, 1000000000000 is over the limit. The message shows and
                            // the method returns before any field or grid change.
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this,
                                    "Kwota nie może być większa niż 999 999 999 999,99.", 1);
                            return;
                        }
                        // Only the first field with this id is changed, since each case breaks
                        // after it.
                        foreach (PoleWlasne pw in dok.PolaWlasne) if (pw.Id == id)
                            {
                                pw.WartoscKwota = kd.resultDecimal;
                                // The grid gets the amount in the same N2 format that ShowDialog
                                // uses, so a later edit starts from matching text.
                                this.gridPolaWlasne.EditRow(string.Format(Globals.ci, "{0,0:N2}", pw.WartoscKwota), 3, id, 0);
                                // Zero is stored but counts as not set. The number and text fields
                                // follow the same rule for 0 and "".
                                pw.Ustawione = !pw.WartoscKwota.Equals(0M);
                                break;
                            }
                    }
                    break;
                case PoleWlasne.TypPolaWlasnego.Liczba:
                    Keyboard kl = Forms.Keyboard;
                    if (kl.ShowDialogInt("Liczba:", wartosc.Length == 0 ? "1" : wartosc.ToString(), 9) == DialogResult.OK)
                    {
                        foreach (PoleWlasne pw in dok.PolaWlasne) if (pw.Id == id)
                            {
                                this.gridPolaWlasne.EditRow(kl.resultInt.ToString(), 3, id, 0);
                                pw.WartoscLiczba = kl.resultInt; pw.Ustawione = pw.WartoscLiczba != 0;
                                break;
                            }
                    }
                    break;
                case PoleWlasne.TypPolaWlasnego.Teskt:
                    Keyboard kt = Forms.Keyboard;
                    // Unlike the other editors, an empty text field opens the keyboard with no
                    // starting text.
                    if (kt.ShowDialogString("Tekst:", wartosc.Length == 0 ? string.Empty : wartosc.ToString(), 255, KeyboardType.LETTERS) == DialogResult.OK)
                    {
                        foreach (PoleWlasne pw in dok.PolaWlasne) if (pw.Id == id)
                            {
                                this.gridPolaWlasne.EditRow(kt.result, 3, pw.Id, 0);
                                pw.WartoscTekst = kt.result;
                                pw.Ustawione = pw.WartoscTekst.Length > 0;
                                break;
                            }
                    }
                    break;
            }
        }
    }
}
