using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using EVNENIX;
using EVNENIX.AppCode;

namespace SubiektGTMobile
{
    public partial class GridSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ColorButton btOK;
        private BitmapRadioButton tabB;
        private BitmapRadioButton tabA;
        protected System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Panel panel1;
        private InsLabel label3;
        private BitmapIGORadioButton bitmapIGORadioButton2;
        private BitmapIGORadioButton bitmapIGORadioButton1;
        private InsLabel label1;
        private InsLabel lbDrugi;
        private InsLabel lbPierwszy;
        private BitmapIGORadioButton rbPierwszyWiersz;
        private InsLabel label2;
        private BitmapIGORadioButton rbCeny;
        private BitmapTextBox btbCenaDom;
        private InsLabel label4;
        private BitmapCheckBox cbMiniaturki;
        private BitmapTextBox cbTrybyGrida;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btOK = new EVNENIX.ColorButton();
            this.tabB = new BitmapRadioButton();
            this.tabA = new BitmapRadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbTrybyGrida = new EVNENIX.BitmapTextBox();
            this.cbMiniaturki = new BitmapCheckBox();
            this.rbCeny = new BitmapIGORadioButton();
            this.btbCenaDom = new EVNENIX.BitmapTextBox();
            this.label4 = new EVNENIX.InsLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new EVNENIX.InsLabel();
            this.bitmapIGORadioButton2 = new BitmapIGORadioButton();
            this.bitmapIGORadioButton1 = new BitmapIGORadioButton();
            this.label1 = new EVNENIX.InsLabel();
            this.lbDrugi = new EVNENIX.InsLabel();
            this.lbPierwszy = new EVNENIX.InsLabel();
            this.rbPierwszyWiersz = new BitmapIGORadioButton();
            this.label2 = new EVNENIX.InsLabel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // btPowrot
            //
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            //
            // btOK
            //
            this.btOK.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.btOK.BackColor = Color.White;
            this.btOK.ButtonText = "OK";
            this.btOK.ButtonTextSecondLine = "";
            this.btOK.Location = new System.Drawing.Point(0, 280);
            this.btOK.Name = "btOK";
            this.btOK.NotPressed = 64;
            this.btOK.Pressed = 65;
            this.btOK.Size = new System.Drawing.Size(120, 40);
            this.btOK.TabIndex = 217;
            this.btOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btOK_MouseDown);
            // 
            // tabB
            // 
            this.tabB.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.tabB.Location = new System.Drawing.Point(180, 280);
            this.tabB.Name = "tabB";
            this.tabB.RadioButtonText = "B";
            this.tabB.RadioChecked = ((uint)(68u));
            this.tabB.RadioNotChecked = ((uint)(69u));
            this.tabB.Size = new System.Drawing.Size(60, 40);
            this.tabB.TabIndex = 229;
            this.tabB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // tabA
            // 
            this.tabA.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.tabA.Location = new System.Drawing.Point(120, 280);
            this.tabA.Name = "tabA";
            this.tabA.RadioButtonText = "A";
            this.tabA.RadioChecked = ((uint)(68u));
            this.tabA.RadioNotChecked = ((uint)(69u));
            this.tabA.Size = new System.Drawing.Size(60, 40);
            this.tabA.TabIndex = 228;
            this.tabA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.panel2.Controls.Add(this.cbTrybyGrida);
            this.panel2.Controls.Add(this.cbMiniaturki);
            this.panel2.Controls.Add(this.rbCeny);
            this.panel2.Controls.Add(this.btbCenaDom);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 240);
            // 
            // cbTrybyGrida
            // 
            this.cbTrybyGrida.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.cbTrybyGrida.BackColor = System.Drawing.Color.LightSteelBlue;
            this.cbTrybyGrida.FieldName = "Tryb listy towarów:";
            this.cbTrybyGrida.FieldValue = "";
            this.cbTrybyGrida.InitValue = "<kliknij, aby ustawić>";
            this.cbTrybyGrida.Location = new System.Drawing.Point(0, 120);
            this.cbTrybyGrida.Name = "cbTrybyGrida";
            this.cbTrybyGrida.NameFont = new System.Drawing.Font("Tahoma", 8F);
            this.cbTrybyGrida.NameWidth = 100;
            this.cbTrybyGrida.NotPressed = 15;
            this.cbTrybyGrida.Pressed = 14;
            this.cbTrybyGrida.Scrollable = true;
            this.cbTrybyGrida.Size = new System.Drawing.Size(240, 40);
            this.cbTrybyGrida.StringAlignment = System.Drawing.StringAlignment.Near;
            this.cbTrybyGrida.TabIndex = 172;
            this.cbTrybyGrida.TwoRows = true;
            this.cbTrybyGrida.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbTrybyGrida.ValueLeftArrow = 0;
            this.cbTrybyGrida.ValueRightArrow = 0;
            this.cbTrybyGrida.Click += new System.EventHandler(this.btbTrybListy_Click);
            // 
            // cbMiniaturki
            // 
            this.cbMiniaturki.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.cbMiniaturki.CheckBoxText = "Pokaż miniaturki towarów";
            this.cbMiniaturki.CheckChecked = ((uint)(5u));
            this.cbMiniaturki.CheckNotChecked = ((uint)(4u));
            this.cbMiniaturki.Location = new System.Drawing.Point(0, 160);
            this.cbMiniaturki.Name = "cbMiniaturki";
            this.cbMiniaturki.Size = new System.Drawing.Size(240, 40);
            this.cbMiniaturki.TabIndex = 170;
            // 
            // rbCeny
            // 
            this.rbCeny.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.rbCeny.CurrentItem = "0";
            this.rbCeny.Items = new string[] {
        "Netto",
        "Brutto"};
            this.rbCeny.LeftNotPressed = ((uint)(0u));
            this.rbCeny.LeftPressed = ((uint)(2u));
            this.rbCeny.Location = new System.Drawing.Point(0, 40);
            this.rbCeny.Name = "rbCeny";
            this.rbCeny.RightNotPressed = ((uint)(1u));
            this.rbCeny.RightPressed = ((uint)(3u));
            this.rbCeny.Size = new System.Drawing.Size(240, 40);
            this.rbCeny.TabIndex = 153;
            // 
            // btbCenaDom
            // 
            this.btbCenaDom.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.btbCenaDom.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbCenaDom.FieldName = "Poziom ceny:";
            this.btbCenaDom.FieldValue = "";
            this.btbCenaDom.InitValue = "<kliknij, aby ustawić>";
            this.btbCenaDom.Location = new System.Drawing.Point(0, 80);
            this.btbCenaDom.Name = "btbCenaDom";
            this.btbCenaDom.NameFont = new System.Drawing.Font("Tahoma", 8F);
            this.btbCenaDom.NameWidth = 100;
            this.btbCenaDom.NotPressed = 15;
            this.btbCenaDom.Pressed = 14;
            this.btbCenaDom.Scrollable = true;
            this.btbCenaDom.Size = new System.Drawing.Size(240, 40);
            this.btbCenaDom.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbCenaDom.TabIndex = 152;
            this.btbCenaDom.TwoRows = true;
            this.btbCenaDom.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbCenaDom.ValueLeftArrow = 0;
            this.btbCenaDom.ValueRightArrow = 0;
            this.btbCenaDom.Click += new System.EventHandler(this.btbCenaDom_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(199, 29);
            this.label4.Text = "Na liście towarów, w trybie pokazywania ceny, pokaż ceny:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right))));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.bitmapIGORadioButton2);
            this.panel1.Controls.Add(this.bitmapIGORadioButton1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbDrugi);
            this.panel1.Controls.Add(this.lbPierwszy);
            this.panel1.Controls.Add(this.rbPierwszyWiersz);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 240);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.label3.Location = new System.Drawing.Point(6, 204);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 20);
            this.label3.Text = "Test:";
            // 
            // bitmapIGORadioButton2
            // 
            this.bitmapIGORadioButton2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.bitmapIGORadioButton2.CurrentItem = "0";
            this.bitmapIGORadioButton2.ForeColor = System.Drawing.Color.Black;
            this.bitmapIGORadioButton2.Items = new string[] {
        "6",
        "7",
        "8",
        "9",
        "10",
        "11",
        "12"};
            this.bitmapIGORadioButton2.LeftNotPressed = ((uint)(0u));
            this.bitmapIGORadioButton2.LeftPressed = ((uint)(2u));
            this.bitmapIGORadioButton2.Location = new System.Drawing.Point(0, 140);
            this.bitmapIGORadioButton2.Name = "bitmapIGORadioButton2";
            this.bitmapIGORadioButton2.RightNotPressed = ((uint)(1u));
            this.bitmapIGORadioButton2.RightPressed = ((uint)(3u));
            this.bitmapIGORadioButton2.Size = new System.Drawing.Size(240, 40);
            this.bitmapIGORadioButton2.TabIndex = 231;
            this.bitmapIGORadioButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bitmapIGORadioButton_MouseDown);
            // 
            // bitmapIGORadioButton1
            // 
            this.bitmapIGORadioButton1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.bitmapIGORadioButton1.CurrentItem = "0";
            this.bitmapIGORadioButton1.ForeColor = System.Drawing.Color.Black;
            this.bitmapIGORadioButton1.Items = new string[] {
        "6",
        "7",
        "8",
        "9",
        "10",
        "11",
        "12"};
            this.bitmapIGORadioButton1.LeftNotPressed = ((uint)(0u));
            this.bitmapIGORadioButton1.LeftPressed = ((uint)(2u));
            this.bitmapIGORadioButton1.Location = new System.Drawing.Point(0, 100);
            this.bitmapIGORadioButton1.Name = "bitmapIGORadioButton1";
            this.bitmapIGORadioButton1.RightNotPressed = ((uint)(1u));
            this.bitmapIGORadioButton1.RightPressed = ((uint)(3u));
            this.bitmapIGORadioButton1.Size = new System.Drawing.Size(240, 40);
            this.bitmapIGORadioButton1.TabIndex = 230;
            this.bitmapIGORadioButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bitmapIGORadioButton_MouseDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
            this.label1.Location = new System.Drawing.Point(5, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 20);
            this.label1.Text = "Czcionka - pierwszy i drugi wiersz:";
            // 
            // lbDrugi
            // 
            this.lbDrugi.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbDrugi.BackColor = System.Drawing.Color.White;
            this.lbDrugi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbDrugi.Location = new System.Drawing.Point(52, 213);
            this.lbDrugi.Name = "lbDrugi";
            this.lbDrugi.Size = new System.Drawing.Size(180, 20);
            this.lbDrugi.Text = "Drugi wiersz:";
            // 
            // lbPierwszy
            // 
            this.lbPierwszy.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbPierwszy.BackColor = System.Drawing.Color.White;
            this.lbPierwszy.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbPierwszy.Location = new System.Drawing.Point(52, 193);
            this.lbPierwszy.Name = "lbPierwszy";
            this.lbPierwszy.Size = new System.Drawing.Size(180, 20);
            this.lbPierwszy.Text = "Pierwszy wiersz:";
            // 
            // rbPierwszyWiersz
            // 
            this.rbPierwszyWiersz.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.rbPierwszyWiersz.CurrentItem = "0";
            this.rbPierwszyWiersz.ForeColor = System.Drawing.Color.Black;
            this.rbPierwszyWiersz.Items = new string[] {
        "symbol",
        "nazwę"};
            this.rbPierwszyWiersz.LeftNotPressed = ((uint)(0u));
            this.rbPierwszyWiersz.LeftPressed = ((uint)(2u));
            this.rbPierwszyWiersz.Location = new System.Drawing.Point(0, 37);
            this.rbPierwszyWiersz.Name = "rbPierwszyWiersz";
            this.rbPierwszyWiersz.RightNotPressed = ((uint)(1u));
            this.rbPierwszyWiersz.RightPressed = ((uint)(3u));
            this.rbPierwszyWiersz.Size = new System.Drawing.Size(240, 40);
            this.rbPierwszyWiersz.TabIndex = 229;
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(201, 207, 212);
            this.label2.Location = new System.Drawing.Point(5, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(220, 30);
            this.label2.Text = "Pokaż w pierwszym wierszu (tylko lista kontrahentów i towarów):";
            // 
            // GridSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.tabB);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GridSettings";
            this.Text = "FontSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.btOK, 0);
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
