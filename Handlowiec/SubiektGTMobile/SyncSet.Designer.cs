using System.Drawing;
using System.Windows.Forms;
using EVNENIX;

namespace SubiektGTMobile
{
    partial class SyncSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelA = new Panel();
            this.label1 = new InsLabel();
            this.rbTowary = new BitmapIGORadioButton();
            this.label2 = new InsLabel();
            this.rbKontrahenci = new BitmapIGORadioButton();
            this.cbStany = new BitmapCheckBox();
            this.cbZdjecia = new BitmapCheckBox();
            this.btbPozycje = new BitmapTextBox();
            this.panelB = new Panel();
            this.cbDokumenty = new BitmapCheckBox();
            this.cbNaleznosci = new BitmapCheckBox();
            this.btbDataOd = new BitmapTextBox();
            this.label3 = new InsLabel();
            this.rbKhMode = new BitmapIGORadioButton();
            this.btWybierz = new ColorButton();
            this.btZapisz = new ColorButton();
            this.tabA = new BitmapRadioButton();
            this.tabB = new BitmapRadioButton();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.btPowrot.MouseDown += new MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // panelA
            // 
            this.panelA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelA.BackColor = Color.FromArgb(201, 207, 212);
            this.panelA.Controls.Add(this.label1);
            this.panelA.Controls.Add(this.rbTowary);
            this.panelA.Controls.Add(this.label2);
            this.panelA.Controls.Add(this.rbKontrahenci);
            this.panelA.Controls.Add(this.cbStany);
            this.panelA.Controls.Add(this.cbZdjecia);
            this.panelA.Controls.Add(this.btbPozycje);
            this.panelA.Location = new Point(0, 40);
            this.panelA.Name = "panelA";
            this.panelA.Size = new Size(240, 240);
            // 
            // label1
            // 
            this.label1.Location = new Point(5, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(220, 18);
            this.label1.Text = "Towary:";
            // 
            // rbTowary
            // 
            this.rbTowary.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rbTowary.ForeColor = Color.Black;
            this.rbTowary.Items = new string[] {
        "Pobieraj zmiany",
        "Raz pobierz wszystko",
        "Zawsze pobieraj wszystko"};
            this.rbTowary.LeftNotPressed = 0u;
            this.rbTowary.LeftPressed = 2u;
            this.rbTowary.Location = new Point(0, 20);
            this.rbTowary.Name = "rbTowary";
            this.rbTowary.RightNotPressed = 1u;
            this.rbTowary.RightPressed = 3u;
            this.rbTowary.Size = new Size(240, 40);
            this.rbTowary.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new Point(5, 62);
            this.label2.Name = "label2";
            this.label2.Size = new Size(220, 18);
            this.label2.Text = "Kontrahenci:";
            // 
            // rbKontrahenci
            // 
            this.rbKontrahenci.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rbKontrahenci.ForeColor = Color.Black;
            this.rbKontrahenci.Items = new string[] {
        "Pobieraj zmiany",
        "Raz pobierz wszystko",
        "Zawsze pobieraj wszystko"};
            this.rbKontrahenci.LeftNotPressed = 0u;
            this.rbKontrahenci.LeftPressed = 2u;
            this.rbKontrahenci.Location = new Point(0, 80);
            this.rbKontrahenci.Name = "rbKontrahenci";
            this.rbKontrahenci.RightNotPressed = 1u;
            this.rbKontrahenci.RightPressed = 3u;
            this.rbKontrahenci.Size = new Size(240, 40);
            this.rbKontrahenci.TabIndex = 2;
            // 
            // cbStany
            // 
            this.cbStany.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbStany.CheckBoxText = "Pobieraj stany osobno";
            this.cbStany.CheckChecked = 5u;
            this.cbStany.CheckNotChecked = 4u;
            this.cbStany.Location = new Point(0, 120);
            this.cbStany.Name = "cbStany";
            this.cbStany.Size = new Size(240, 40);
            this.cbStany.TabIndex = 3;
            // 
            // cbZdjecia
            // 
            this.cbZdjecia.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbZdjecia.CheckBoxText = "Pobieraj zdjęcia towarów";
            this.cbZdjecia.CheckChecked = 5u;
            this.cbZdjecia.CheckNotChecked = 4u;
            this.cbZdjecia.Location = new Point(0, 160);
            this.cbZdjecia.Name = "cbZdjecia";
            this.cbZdjecia.Size = new Size(240, 40);
            this.cbZdjecia.TabIndex = 4;
            // 
            // btbPozycje
            // 
            this.btbPozycje.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btbPozycje.BackColor = Color.LightSteelBlue;
            this.btbPozycje.FieldName = "Pozycji w paczce:";
            this.btbPozycje.FieldValue = "";
            this.btbPozycje.InitValue = "<kliknij, aby ustawić>";
            this.btbPozycje.Location = new Point(0, 200);
            this.btbPozycje.Name = "btbPozycje";
            this.btbPozycje.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            this.btbPozycje.NameWidth = 100;
            this.btbPozycje.NotPressed = 15u;
            this.btbPozycje.Pressed = 14u;
            this.btbPozycje.Scrollable = false;
            this.btbPozycje.Size = new Size(240, 40);
            this.btbPozycje.StringAlignment = StringAlignment.Near;
            this.btbPozycje.TabIndex = 5;
            this.btbPozycje.TwoRows = true;
            this.btbPozycje.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btbPozycje.MouseDown += new MouseEventHandler(this.btbPozycje_MouseDown);
            // 
            // panelB
            // 
            this.panelB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelB.BackColor = Color.FromArgb(201, 207, 212);
            this.panelB.Controls.Add(this.cbDokumenty);
            this.panelB.Controls.Add(this.cbNaleznosci);
            this.panelB.Controls.Add(this.btbDataOd);
            this.panelB.Controls.Add(this.label3);
            this.panelB.Controls.Add(this.rbKhMode);
            this.panelB.Controls.Add(this.btWybierz);
            this.panelB.Location = new Point(0, 40);
            this.panelB.Name = "panelB";
            this.panelB.Size = new Size(240, 240);
            // 
            // cbDokumenty
            // 
            this.cbDokumenty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbDokumenty.CheckBoxText = "Pobieraj dokumenty kontrahentów";
            this.cbDokumenty.CheckChecked = 5u;
            this.cbDokumenty.CheckNotChecked = 4u;
            this.cbDokumenty.Location = new Point(0, 0);
            this.cbDokumenty.Name = "cbDokumenty";
            this.cbDokumenty.Size = new Size(240, 40);
            this.cbDokumenty.TabIndex = 6;
            // 
            // cbNaleznosci
            // 
            this.cbNaleznosci.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbNaleznosci.CheckBoxText = "Tylko nierozliczone";
            this.cbNaleznosci.CheckChecked = 5u;
            this.cbNaleznosci.CheckNotChecked = 4u;
            this.cbNaleznosci.Location = new Point(0, 40);
            this.cbNaleznosci.Name = "cbNaleznosci";
            this.cbNaleznosci.Size = new Size(240, 40);
            this.cbNaleznosci.TabIndex = 7;
            // 
            // btbDataOd
            // 
            this.btbDataOd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btbDataOd.BackColor = Color.LightSteelBlue;
            this.btbDataOd.FieldName = "Wystawione od:";
            this.btbDataOd.FieldValue = "";
            this.btbDataOd.InitValue = "<kliknij, aby ustawić>";
            this.btbDataOd.Location = new Point(0, 80);
            this.btbDataOd.Name = "btbDataOd";
            this.btbDataOd.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            this.btbDataOd.NameWidth = 100;
            this.btbDataOd.NotPressed = 15u;
            this.btbDataOd.Pressed = 14u;
            this.btbDataOd.Scrollable = false;
            this.btbDataOd.Size = new Size(240, 40);
            this.btbDataOd.StringAlignment = StringAlignment.Near;
            this.btbDataOd.TabIndex = 8;
            this.btbDataOd.TwoRows = true;
            this.btbDataOd.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btbDataOd.MouseDown += new MouseEventHandler(this.btbDataOd_MouseDown);
            // 
            // label3
            // 
            this.label3.Location = new Point(5, 122);
            this.label3.Name = "label3";
            this.label3.Size = new Size(220, 18);
            this.label3.Text = "Dokumenty kontrahentów:";
            // 
            // rbKhMode
            // 
            this.rbKhMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rbKhMode.ForeColor = Color.Black;
            this.rbKhMode.Items = new string[] {
        "Wszystkich",
        "VIP",
        "Wybranych"};
            this.rbKhMode.LeftNotPressed = 0u;
            this.rbKhMode.LeftPressed = 2u;
            this.rbKhMode.Location = new Point(0, 140);
            this.rbKhMode.Name = "rbKhMode";
            this.rbKhMode.RightNotPressed = 1u;
            this.rbKhMode.RightPressed = 3u;
            this.rbKhMode.Size = new Size(240, 40);
            this.rbKhMode.TabIndex = 9;
            this.rbKhMode.MouseDown += new MouseEventHandler(this.rbKhMode_MouseDown);
            // 
            // btWybierz
            // 
            this.btWybierz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btWybierz.BackColor = Color.White;
            this.btWybierz.ButtonText = "Wybierz kontrahentów";
            this.btWybierz.ButtonTextSecondLine = "";
            this.btWybierz.Location = new Point(0, 190);
            this.btWybierz.Name = "btWybierz";
            this.btWybierz.NotPressed = 9u;
            this.btWybierz.Pressed = 8u;
            this.btWybierz.Size = new Size(240, 40);
            this.btWybierz.TabIndex = 10;
            this.btWybierz.Click += new System.EventHandler(this.btWybierz_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btZapisz.BackColor = Color.White;
            this.btZapisz.ButtonText = "Zapisz";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Location = new Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = 64u;
            this.btZapisz.Pressed = 65u;
            this.btZapisz.Size = new Size(120, 40);
            this.btZapisz.TabIndex = 11;
            this.btZapisz.MouseDown += new MouseEventHandler(this.btZapisz_MouseDown);
            // 
            // tabA
            // 
            this.tabA.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tabA.Location = new Point(120, 280);
            this.tabA.Name = "tabA";
            this.tabA.RadioButtonText = "A";
            this.tabA.RadioChecked = 68u;
            this.tabA.RadioNotChecked = 69u;
            this.tabA.Size = new Size(60, 40);
            this.tabA.TabIndex = 12;
            this.tabA.MouseDown += new MouseEventHandler(this.tab_MouseDown);
            // 
            // tabB
            // 
            this.tabB.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tabB.Location = new Point(180, 280);
            this.tabB.Name = "tabB";
            this.tabB.RadioButtonText = "B";
            this.tabB.RadioChecked = 68u;
            this.tabB.RadioNotChecked = 69u;
            this.tabB.Size = new Size(60, 40);
            this.tabB.TabIndex = 13;
            this.tabB.MouseDown += new MouseEventHandler(this.tab_MouseDown);
            // 
            // SyncSet
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.panelA);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.tabB);
            this.Location = new Point(0, 0);
            this.Name = "SyncSet";
            this.Text = "SyncSet";
            this.WindowState = FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelB, 0);
            this.Controls.SetChildIndex(this.panelA, 0);
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.tabA, 0);
            this.Controls.SetChildIndex(this.tabB, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel panelA;
        private InsLabel label1;
        private BitmapIGORadioButton rbTowary;
        private InsLabel label2;
        private BitmapIGORadioButton rbKontrahenci;
        private BitmapCheckBox cbStany;
        private BitmapCheckBox cbZdjecia;
        private BitmapTextBox btbPozycje;
        private Panel panelB;
        private BitmapCheckBox cbDokumenty;
        private BitmapCheckBox cbNaleznosci;
        private BitmapTextBox btbDataOd;
        private InsLabel label3;
        private BitmapIGORadioButton rbKhMode;
        private ColorButton btWybierz;
        private ColorButton btZapisz;
        private BitmapRadioButton tabA;
        private BitmapRadioButton tabB;
    }
}
