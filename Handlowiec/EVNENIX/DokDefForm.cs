/*
 * Shows a dialog in which the user picks, for each of seven document kinds, a default user-defined
 * template from the local dictionary, and stores the chosen Id in Settings.DefiniowalneId under
 * that kind. ShowDialog must run before any box is pressed, because it fills dokDef, which
 * btb_MouseDown reads. ShowDialog also resets stale Ids to 0 and puts the current template name in
 * each box. Pressing a box opens the combo box with that kind's names, and an OK choice there
 * updates both the box text and the stored Id. Settings reach the file only in btPowrot_Click.
 */
using System;
using System.Windows.Forms;
using Obiekty;
using System.Collections;
using EVNENIX.AppCode;
using System.Collections.Generic;
using SubiektGTMobile.localDB;

namespace EVNENIX
{

    /// <summary>
    /// Lets the user pick, for each document kind, a default user-defined template; choices go into
    /// Settings.DefiniowalneId.
    /// </summary>
    public class DokDefForm : MasterForm
    {

        // Lista tupli (Id,nazwa) dokumetów definiowalnych danego typu
        private Dictionary<DokumentEnum, Dictionary<int, string>> dokDef;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each box stands for one document kind; all seven share btb_MouseDown, which tells them
        /// apart by comparing the sender reference.
        /// </summary>
        private BitmapTextBox btbFS;
        private ColorButton colorButton1;
        private BitmapTextBox btbRS;
        private BitmapTextBox btbPAi;
        private BitmapTextBox btbPA;
        private BitmapTextBox btbWZ;
        private BitmapTextBox btbPZ;
        private BitmapTextBox btbZK;
        private InsLabel label1;

        public DokDefForm()
        {
            InitializeComponent();

            // Each box takes half the form width; RS, PAi and WZ move to the right half, and ZK
            // starts at a quarter width so it sits centered on its own row.
            btbFS.Width = this.Width / 2;
            btbRS.Width = this.Width / 2;
            btbPA.Width = this.Width / 2;
            btbPAi.Width = this.Width / 2;
            btbZK.Width = this.Width / 2;
            btbPZ.Width = this.Width / 2;
            btbWZ.Width = this.Width / 2;
            // On a 240-pixel-wide form each box is 120 wide, RS, PAi and WZ start at x=120 and ZK
            // at x=60, the same values the designer sets; on a wider form the split scales with
            // it.
            btbRS.Location = new System.Drawing.Point(this.Width / 2, btbRS.Location.Y);
            btbPAi.Location = new System.Drawing.Point(this.Width / 2, btbPAi.Location.Y);
            btbWZ.Location = new System.Drawing.Point(this.Width / 2, btbWZ.Location.Y);
            btbZK.Location = new System.Drawing.Point(this.Width / 4, btbZK.Location.Y);

            SetTitle("Dokumenty definiowalne");
        }

        public new DialogResult ShowDialog()
        {
            // The dictionary is loaded fresh on each opening, so adding key 0 below never meets a
            // key that is already there from an earlier opening.
            dokDef = LocalDatabase.Slowniki.DokumentyDefiniowalne();
            foreach (KeyValuePair<DokumentEnum, Dictionary<int, string>> item in dokDef)
            {
                // Key 0 stands for no template. Adding it to every kind lets a stored Id of 0 be
                // looked up and lets the user pick none.
                item.Value.Add(0, "(brak)");
                // A stored Id that is no longer among the loaded templates goes back to none, as
                // the dictionary sync does for a template the server no longer sends.
                if (!item.Value.ContainsKey(Settings.DefiniowalneId[item.Key]))
                    Settings.DefiniowalneId[item.Key] = 0;
            }

            // Throws if a kind is absent from the dictionary.
            btbFS.FieldValue = dokDef[DokumentEnum.FS][Settings.DefiniowalneId[DokumentEnum.FS]];
            btbRS.FieldValue = dokDef[DokumentEnum.RS][Settings.DefiniowalneId[DokumentEnum.RS]];
            btbPA.FieldValue = dokDef[DokumentEnum.PA][Settings.DefiniowalneId[DokumentEnum.PA]];
            btbPAi.FieldValue = dokDef[DokumentEnum.PAi][Settings.DefiniowalneId[DokumentEnum.PAi]];
            btbZK.FieldValue = dokDef[DokumentEnum.ZK][Settings.DefiniowalneId[DokumentEnum.ZK]];
            btbPZ.FieldValue = dokDef[DokumentEnum.PZ][Settings.DefiniowalneId[DokumentEnum.PZ]];
            btbWZ.FieldValue = dokDef[DokumentEnum.WZ][Settings.DefiniowalneId[DokumentEnum.WZ]];

            // base.ShowDialog blocks until DialogResult is set, which btPowrot_Click does for both
            // buttons.
            return base.ShowDialog();
        }

        /// <summary>
        /// Used by both the back button and OK, so either one saves every choice made so far;
        /// choices are never rolled back on cancel.
        /// </summary>
        protected void btPowrot_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, so the caller gets Cancel even after OK
            // is pressed.
            DialogResult = DialogResult.Cancel;
            // Writes all of Settings, including any Ids that ShowDialog reset to 0 for templates
            // that were no longer loaded.
            Settings.SaveToFile();
        }

        private void btb_MouseDown(object sender, MouseEventArgs e)
        {
            // Typ aktualnie wybranego dokumentu
            DokumentEnum wybranieDok = DokumentEnum.FS;

            // Finds which document kind the pressed box stands for; a sender not listed here falls
            // back to FS.
            if (sender == btbFS)
                wybranieDok = DokumentEnum.FS;
            else if (sender == btbRS)
                wybranieDok = DokumentEnum.RS;
            else if (sender == btbPA)
                wybranieDok = DokumentEnum.PA;
            else if(sender == btbPAi)
                wybranieDok = DokumentEnum.PAi;
            else if (sender == btbZK)
                wybranieDok = DokumentEnum.ZK;
            else if (sender == btbPZ)
                wybranieDok = DokumentEnum.PZ;
            else if (sender == btbWZ)
                wybranieDok = DokumentEnum.WZ;
            
            GridComboBox comboBox = Forms.ComboBox;
            comboBox.Owner = this;
            ArrayList opcje_al = new ArrayList();
            // The combo box is given names only, so the chosen name has to be mapped back to its
            // Id below.
            foreach (string nazwa in dokDef[wybranieDok].Values)
            {
                opcje_al.Add(nazwa);
            }
            // The title names the kind, for example "Dokument definiowalny ZK" for the order box.
            comboBox.ShowDialog("Dokument definiowalny " + wybranieDok.ToString(), opcje_al.ToArray(), false);
            // On any other result, the box text and the stored Id stay as they were.
            if (comboBox.DialogResult == DialogResult.OK)
            {
                (sender as BitmapTextBox).FieldValue = comboBox.Value;
                // The first Id whose name equals the chosen text wins; if two templates of the
                // same kind share a name, the later one can never be stored.
                foreach (int key in dokDef[wybranieDok].Keys)
                {
                    // Names are compared as strings, so picking "(brak)" maps back to key 0 and
                    // clears the default for that kind.
                    if (dokDef[wybranieDok][key].Equals(comboBox.Value))
                    {
                        Settings.DefiniowalneId[wybranieDok] = key;
                        break;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout assumes a 240x320 client area: the text boxes sit in rows at y=100,
        /// 140, 180 (ZK alone) and 220, and the OK button sits at y=280; the constructor replaces
        /// the 120-pixel widths and the right-hand x positions at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.btbFS = new EVNENIX.BitmapTextBox();
            this.colorButton1 = new EVNENIX.ColorButton();
            this.btbRS = new EVNENIX.BitmapTextBox();
            this.btbPAi = new EVNENIX.BitmapTextBox();
            this.btbPA = new EVNENIX.BitmapTextBox();
            this.btbWZ = new EVNENIX.BitmapTextBox();
            this.btbPZ = new EVNENIX.BitmapTextBox();
            this.btbZK = new EVNENIX.BitmapTextBox();
            this.label1 = new EVNENIX.InsLabel();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // btbFS
            // 
            this.btbFS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbFS.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbFS.FieldName = "Faktura sprzedaży";
            this.btbFS.FieldValue = "";
            this.btbFS.InitValue = "<kliknij, aby ustawić>";
            this.btbFS.Location = new System.Drawing.Point(0, 100);
            this.btbFS.Name = "btbFS";
            this.btbFS.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbFS.NameWidth = 100;
            this.btbFS.NotPressed = ((uint)(15U));
            this.btbFS.Pressed = ((uint)(14U));
            this.btbFS.Scrollable = true;
            this.btbFS.Size = new System.Drawing.Size(120, 40);
            this.btbFS.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbFS.TabIndex = 159;
            this.btbFS.TwoRows = true;
            this.btbFS.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbFS.ValueLeftArrow = ((uint)(0U));
            this.btbFS.ValueRightArrow = ((uint)(0U));
            this.btbFS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // colorButton1
            // 
            this.colorButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorButton1.BackColor = System.Drawing.Color.White;
            this.colorButton1.ButtonText = "OK";
            this.colorButton1.ButtonTextSecondLine = "";
            this.colorButton1.Location = new System.Drawing.Point(0, 280);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.NotPressed = ((uint)(9U));
            this.colorButton1.Pressed = ((uint)(8U));
            this.colorButton1.Size = new System.Drawing.Size(240, 40);
            this.colorButton1.TabIndex = 148;
            this.colorButton1.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // btbRS
            // 
            this.btbRS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbRS.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbRS.FieldName = "Rachunek sprzedaży";
            this.btbRS.FieldValue = "";
            this.btbRS.InitValue = "<kliknij, aby ustawić>";
            this.btbRS.Location = new System.Drawing.Point(120, 100);
            this.btbRS.Name = "btbRS";
            this.btbRS.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbRS.NameWidth = 100;
            this.btbRS.NotPressed = ((uint)(15U));
            this.btbRS.Pressed = ((uint)(14U));
            this.btbRS.Scrollable = true;
            this.btbRS.Size = new System.Drawing.Size(120, 40);
            this.btbRS.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbRS.TabIndex = 160;
            this.btbRS.TwoRows = true;
            this.btbRS.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbRS.ValueLeftArrow = ((uint)(0U));
            this.btbRS.ValueRightArrow = ((uint)(0U));
            this.btbRS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbPAi
            // 
            this.btbPAi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPAi.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPAi.FieldName = "Paragon imienny";
            this.btbPAi.FieldValue = "";
            this.btbPAi.InitValue = "<kliknij, aby ustawić>";
            this.btbPAi.Location = new System.Drawing.Point(120, 140);
            this.btbPAi.Name = "btbPAi";
            this.btbPAi.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPAi.NameWidth = 100;
            this.btbPAi.NotPressed = ((uint)(15U));
            this.btbPAi.Pressed = ((uint)(14U));
            this.btbPAi.Scrollable = true;
            this.btbPAi.Size = new System.Drawing.Size(120, 40);
            this.btbPAi.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPAi.TabIndex = 162;
            this.btbPAi.TwoRows = true;
            this.btbPAi.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPAi.ValueLeftArrow = ((uint)(0U));
            this.btbPAi.ValueRightArrow = ((uint)(0U));
            this.btbPAi.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbPA
            // 
            this.btbPA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPA.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPA.FieldName = "Paragon";
            this.btbPA.FieldValue = "";
            this.btbPA.InitValue = "<kliknij, aby ustawić>";
            this.btbPA.Location = new System.Drawing.Point(0, 140);
            this.btbPA.Name = "btbPA";
            this.btbPA.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPA.NameWidth = 100;
            this.btbPA.NotPressed = ((uint)(15U));
            this.btbPA.Pressed = ((uint)(14U));
            this.btbPA.Scrollable = true;
            this.btbPA.Size = new System.Drawing.Size(120, 40);
            this.btbPA.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPA.TabIndex = 161;
            this.btbPA.TwoRows = true;
            this.btbPA.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPA.ValueLeftArrow = ((uint)(0U));
            this.btbPA.ValueRightArrow = ((uint)(0U));
            this.btbPA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbWZ
            // 
            this.btbWZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbWZ.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbWZ.FieldName = "Wydanie zewnętrzne";
            this.btbWZ.FieldValue = "";
            this.btbWZ.InitValue = "<kliknij, aby ustawić>";
            this.btbWZ.Location = new System.Drawing.Point(120, 220);
            this.btbWZ.Name = "btbWZ";
            this.btbWZ.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbWZ.NameWidth = 100;
            this.btbWZ.NotPressed = ((uint)(15U));
            this.btbWZ.Pressed = ((uint)(14U));
            this.btbWZ.Scrollable = true;
            this.btbWZ.Size = new System.Drawing.Size(120, 40);
            this.btbWZ.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbWZ.TabIndex = 164;
            this.btbWZ.TwoRows = true;
            this.btbWZ.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbWZ.ValueLeftArrow = ((uint)(0U));
            this.btbWZ.ValueRightArrow = ((uint)(0U));
            this.btbWZ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbPZ
            // 
            this.btbPZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPZ.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPZ.FieldName = "Przyjęcie zewnętrzne:";
            this.btbPZ.FieldValue = "";
            this.btbPZ.InitValue = "<kliknij, aby ustawić>";
            this.btbPZ.Location = new System.Drawing.Point(0, 220);
            this.btbPZ.Name = "btbPZ";
            this.btbPZ.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPZ.NameWidth = 100;
            this.btbPZ.NotPressed = ((uint)(15U));
            this.btbPZ.Pressed = ((uint)(14U));
            this.btbPZ.Scrollable = true;
            this.btbPZ.Size = new System.Drawing.Size(120, 40);
            this.btbPZ.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPZ.TabIndex = 163;
            this.btbPZ.TwoRows = true;
            this.btbPZ.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPZ.ValueLeftArrow = ((uint)(0U));
            this.btbPZ.ValueRightArrow = ((uint)(0U));
            this.btbPZ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // btbZK
            // 
            this.btbZK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbZK.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbZK.FieldName = "Zamówienie od klienta";
            this.btbZK.FieldValue = "";
            this.btbZK.InitValue = "<kliknij, aby ustawić>";
            this.btbZK.Location = new System.Drawing.Point(60, 180);
            this.btbZK.Name = "btbZK";
            this.btbZK.NameFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.btbZK.NameWidth = 100;
            this.btbZK.NotPressed = ((uint)(15U));
            this.btbZK.Pressed = ((uint)(14U));
            this.btbZK.Scrollable = true;
            this.btbZK.Size = new System.Drawing.Size(120, 40);
            this.btbZK.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbZK.TabIndex = 165;
            this.btbZK.TwoRows = true;
            this.btbZK.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbZK.ValueLeftArrow = ((uint)(0U));
            this.btbZK.ValueRightArrow = ((uint)(0U));
            this.btbZK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.label1.Location = new System.Drawing.Point(3, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 42);
            this.label1.Text = "Ustawienia domyślnych dokumentów definiowalnych dla różnych typów dokumentów:";
            // 
            // DokDefForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btbZK);
            this.Controls.Add(this.btbWZ);
            this.Controls.Add(this.btbPZ);
            this.Controls.Add(this.btbPAi);
            this.Controls.Add(this.btbPA);
            this.Controls.Add(this.btbRS);
            this.Controls.Add(this.colorButton1);
            this.Controls.Add(this.btbFS);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DokDefForm";
            this.Text = "KontrahentFindSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.btbFS, 0);
            this.Controls.SetChildIndex(this.colorButton1, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.btbRS, 0);
            this.Controls.SetChildIndex(this.btbPA, 0);
            this.Controls.SetChildIndex(this.btbPAi, 0);
            this.Controls.SetChildIndex(this.btbPZ, 0);
            this.Controls.SetChildIndex(this.btbWZ, 0);
            this.Controls.SetChildIndex(this.btbZK, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
        }
    }
}
