namespace SubiektGTMobile
{
    partial class WydrukiSet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private BitmapRadioButton tabB;
        private BitmapRadioButton tabA;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Panel panel2;        
        private EVNENIX.BitmapTextBox btbTekstoweAplikacja;
        private EVNENIX.InsLabel label4;
        private EVNENIX.BitmapTextBox btbPDFLiniaKomend;
        private EVNENIX.BitmapTextBox btbPDFAplikacja;
        private EVNENIX.InsLabel label1;
        private EVNENIX.BitmapTextBox btbTekstoweLiniaKomend;
        private EVNENIX.ColorButton btZapisz;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private BitmapRadioButton tabC;
        protected System.Windows.Forms.Panel panel3;
        private BitmapIGORadioButton rbSort;
        private EVNENIX.InsLabel label2;
        private BitmapCheckBox cbPDF;
        private BitmapCheckBox cbTxt;
        private EVNENIX.InsLabel label3;
        private EVNENIX.ColorButton btTestTxt;
        private EVNENIX.ColorButton btTestPdf;
        private EVNENIX.ColorButton colorButton1;
        private BitmapIGORadioButton bitmapIGORadioButton1;
        private System.Windows.Forms.Panel panelWydrGraf;
        private EVNENIX.BitmapTextBox btbKrojCzcionki;
        private EVNENIX.BitmapTextBox btbRozmiarCzcionki;
        private EVNENIX.ColorButton btTestuj;
        private EVNENIX.BitmapTextBox btbTypDrukarki;
        private EVNENIX.BitmapTextBox btbAdresSieciowej;
        private EVNENIX.BitmapTextBox btbPortDrukarki;
        private System.Windows.Forms.Panel panelWydrTekstowe;
        private EVNENIX.ColorButton colorButton2;
        private EVNENIX.BitmapTextBox btbStronaKodowa;
        private EVNENIX.BitmapTextBox btbPortTxt;
        private EVNENIX.BitmapTextBox btbKodySterujace;
        private Microsoft.WindowsCE.Forms.HardwareButton hardwareButton1;
        private BitmapCheckBox cbNLQ;
        private EVNENIX.BitmapTextBox btbCPI;
        private EVNENIX.BitmapTextBox btbTypPlikow;
        private BitmapCheckBox cbPokazOknoSterownika;
        private EVNENIX.BitmapTextBox cbKonto;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.tabB = new BitmapRadioButton();
            this.tabA = new BitmapRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bitmapIGORadioButton1 = new BitmapIGORadioButton();
            this.panelWydrTekstowe = new System.Windows.Forms.Panel();
            this.btbCPI = new EVNENIX.BitmapTextBox();
            this.cbNLQ = new BitmapCheckBox();
            this.colorButton2 = new EVNENIX.ColorButton();
            this.btbStronaKodowa = new EVNENIX.BitmapTextBox();
            this.btbPortTxt = new EVNENIX.BitmapTextBox();
            this.btbKodySterujace = new EVNENIX.BitmapTextBox();
            this.panelWydrGraf = new System.Windows.Forms.Panel();
            this.cbPokazOknoSterownika = new BitmapCheckBox();
            this.btbKrojCzcionki = new EVNENIX.BitmapTextBox();
            this.btbRozmiarCzcionki = new EVNENIX.BitmapTextBox();
            this.btTestuj = new EVNENIX.ColorButton();
            this.btbTypDrukarki = new EVNENIX.BitmapTextBox();
            this.btbAdresSieciowej = new EVNENIX.BitmapTextBox();
            this.btbPortDrukarki = new EVNENIX.BitmapTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btbTypPlikow = new EVNENIX.BitmapTextBox();
            this.btTestPdf = new EVNENIX.ColorButton();
            this.btTestTxt = new EVNENIX.ColorButton();
            this.btbPDFLiniaKomend = new EVNENIX.BitmapTextBox();
            this.btbPDFAplikacja = new EVNENIX.BitmapTextBox();
            this.label1 = new EVNENIX.InsLabel();
            this.btbTekstoweLiniaKomend = new EVNENIX.BitmapTextBox();
            this.btbTekstoweAplikacja = new EVNENIX.BitmapTextBox();
            this.label4 = new EVNENIX.InsLabel();
            this.btZapisz = new EVNENIX.ColorButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabC = new BitmapRadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbPDF = new BitmapCheckBox();
            this.cbTxt = new BitmapCheckBox();
            this.rbSort = new BitmapIGORadioButton();
            this.label2 = new EVNENIX.InsLabel();
            this.label3 = new EVNENIX.InsLabel();
            this.colorButton1 = new EVNENIX.ColorButton();
            this.hardwareButton1 = new Microsoft.WindowsCE.Forms.HardwareButton();
            this.cbKonto = new EVNENIX.BitmapTextBox();
            this.panel1.SuspendLayout();
            this.panelWydrTekstowe.SuspendLayout();
            this.panelWydrGraf.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // tabB
            // 
            this.tabB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabB.Location = new System.Drawing.Point(160, 280);
            this.tabB.Name = "tabB";
            this.tabB.RadioButtonText = "B";
            this.tabB.RadioChecked = ((uint)(66u));
            this.tabB.RadioNotChecked = ((uint)(67u));
            this.tabB.Size = new System.Drawing.Size(40, 40);
            this.tabB.TabIndex = 212;
            this.tabB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // tabA
            // 
            this.tabA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabA.Location = new System.Drawing.Point(120, 280);
            this.tabA.Name = "tabA";
            this.tabA.RadioButtonText = "A";
            this.tabA.RadioChecked = ((uint)(66u));
            this.tabA.RadioNotChecked = ((uint)(67u));
            this.tabA.Size = new System.Drawing.Size(40, 40);
            this.tabA.TabIndex = 211;
            this.tabA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panel1.Controls.Add(this.bitmapIGORadioButton1);
            this.panel1.Controls.Add(this.panelWydrTekstowe);
            this.panel1.Controls.Add(this.panelWydrGraf);
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 240);
            // 
            // bitmapIGORadioButton1
            // 
            this.bitmapIGORadioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bitmapIGORadioButton1.CurrentItem = "0";
            this.bitmapIGORadioButton1.ForeColor = System.Drawing.Color.Black;
            this.bitmapIGORadioButton1.Items = new string[] {
        "Użyj sterownika VelroRex",
        "Drukuj tekstowo"};
            this.bitmapIGORadioButton1.LeftNotPressed = ((uint)(0u));
            this.bitmapIGORadioButton1.LeftPressed = ((uint)(2u));
            this.bitmapIGORadioButton1.Location = new System.Drawing.Point(0, 0);
            this.bitmapIGORadioButton1.Name = "bitmapIGORadioButton1";
            this.bitmapIGORadioButton1.RightNotPressed = ((uint)(1u));
            this.bitmapIGORadioButton1.RightPressed = ((uint)(3u));
            this.bitmapIGORadioButton1.Size = new System.Drawing.Size(240, 40);
            this.bitmapIGORadioButton1.TabIndex = 223;
            this.bitmapIGORadioButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bitmapIGORadioButton1_MouseDown);
            // 
            // panelWydrTekstowe
            // 
            this.panelWydrTekstowe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWydrTekstowe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panelWydrTekstowe.Controls.Add(this.btbCPI);
            this.panelWydrTekstowe.Controls.Add(this.cbNLQ);
            this.panelWydrTekstowe.Controls.Add(this.colorButton2);
            this.panelWydrTekstowe.Controls.Add(this.btbStronaKodowa);
            this.panelWydrTekstowe.Controls.Add(this.btbPortTxt);
            this.panelWydrTekstowe.Controls.Add(this.btbKodySterujace);
            this.panelWydrTekstowe.Location = new System.Drawing.Point(0, 40);
            this.panelWydrTekstowe.Name = "panelWydrTekstowe";
            this.panelWydrTekstowe.Size = new System.Drawing.Size(240, 200);
            // 
            // btbCPI
            // 
            this.btbCPI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbCPI.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbCPI.FieldName = "CPI:";
            this.btbCPI.FieldValue = "";
            this.btbCPI.InitValue = "<kliknij, aby ustawić>";
            this.btbCPI.Location = new System.Drawing.Point(0, 160);
            this.btbCPI.Name = "btbCPI";
            this.btbCPI.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbCPI.NameWidth = 100;
            this.btbCPI.NotPressed = ((uint)(15u));
            this.btbCPI.Pressed = ((uint)(14u));
            this.btbCPI.Scrollable = true;
            this.btbCPI.Size = new System.Drawing.Size(240, 40);
            this.btbCPI.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbCPI.TabIndex = 228;
            this.btbCPI.TwoRows = true;
            this.btbCPI.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbCPI.ValueLeftArrow = ((uint)(0u));
            this.btbCPI.ValueRightArrow = ((uint)(0u));
            this.btbCPI.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // cbNLQ
            // 
            this.cbNLQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNLQ.CheckBoxText = "NLQ";
            this.cbNLQ.CheckChecked = ((uint)(5u));
            this.cbNLQ.CheckNotChecked = ((uint)(4u));
            this.cbNLQ.Location = new System.Drawing.Point(0, 120);
            this.cbNLQ.Name = "cbNLQ";
            this.cbNLQ.Size = new System.Drawing.Size(240, 40);
            this.cbNLQ.TabIndex = 227;
            // 
            // colorButton2
            // 
            this.colorButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorButton2.BackColor = System.Drawing.Color.White;
            this.colorButton2.ButtonText = "Test";
            this.colorButton2.ButtonTextSecondLine = "";
            this.colorButton2.Location = new System.Drawing.Point(200, 40);
            this.colorButton2.Name = "colorButton2";
            this.colorButton2.NotPressed = ((uint)(18u));
            this.colorButton2.Pressed = ((uint)(19u));
            this.colorButton2.Size = new System.Drawing.Size(40, 40);
            this.colorButton2.TabIndex = 225;
            this.colorButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btTestuj_MouseDown);
            // 
            // btbStronaKodowa
            // 
            this.btbStronaKodowa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbStronaKodowa.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbStronaKodowa.FieldName = "Strona kodowa:";
            this.btbStronaKodowa.FieldValue = "";
            this.btbStronaKodowa.InitValue = "<kliknij, aby ustawić>";
            this.btbStronaKodowa.Location = new System.Drawing.Point(0, 80);
            this.btbStronaKodowa.Name = "btbStronaKodowa";
            this.btbStronaKodowa.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbStronaKodowa.NameWidth = 100;
            this.btbStronaKodowa.NotPressed = ((uint)(15u));
            this.btbStronaKodowa.Pressed = ((uint)(14u));
            this.btbStronaKodowa.Scrollable = true;
            this.btbStronaKodowa.Size = new System.Drawing.Size(240, 40);
            this.btbStronaKodowa.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbStronaKodowa.TabIndex = 223;
            this.btbStronaKodowa.TwoRows = true;
            this.btbStronaKodowa.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbStronaKodowa.ValueLeftArrow = ((uint)(0u));
            this.btbStronaKodowa.ValueRightArrow = ((uint)(0u));
            this.btbStronaKodowa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // btbPortTxt
            // 
            this.btbPortTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPortTxt.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPortTxt.FieldName = "Port drukarki:";
            this.btbPortTxt.FieldValue = "";
            this.btbPortTxt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPortTxt.InitValue = "<kliknij, aby ustawić>";
            this.btbPortTxt.Location = new System.Drawing.Point(0, 40);
            this.btbPortTxt.Name = "btbPortTxt";
            this.btbPortTxt.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPortTxt.NameWidth = 100;
            this.btbPortTxt.NotPressed = ((uint)(15u));
            this.btbPortTxt.Pressed = ((uint)(14u));
            this.btbPortTxt.Scrollable = true;
            this.btbPortTxt.Size = new System.Drawing.Size(200, 40);
            this.btbPortTxt.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPortTxt.TabIndex = 222;
            this.btbPortTxt.TwoRows = true;
            this.btbPortTxt.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPortTxt.ValueLeftArrow = ((uint)(0u));
            this.btbPortTxt.ValueRightArrow = ((uint)(0u));
            this.btbPortTxt.Click += new System.EventHandler(this.btbPortTxt_Click);
            // 
            // btbKodySterujace
            // 
            this.btbKodySterujace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbKodySterujace.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbKodySterujace.FieldName = "Kody sterujące:";
            this.btbKodySterujace.FieldValue = "";
            this.btbKodySterujace.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbKodySterujace.InitValue = "<kliknij, aby ustawić>";
            this.btbKodySterujace.Location = new System.Drawing.Point(0, 0);
            this.btbKodySterujace.Name = "btbKodySterujace";
            this.btbKodySterujace.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbKodySterujace.NameWidth = 100;
            this.btbKodySterujace.NotPressed = ((uint)(15u));
            this.btbKodySterujace.Pressed = ((uint)(14u));
            this.btbKodySterujace.Scrollable = true;
            this.btbKodySterujace.Size = new System.Drawing.Size(240, 40);
            this.btbKodySterujace.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbKodySterujace.TabIndex = 224;
            this.btbKodySterujace.TwoRows = true;
            this.btbKodySterujace.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbKodySterujace.ValueLeftArrow = ((uint)(0u));
            this.btbKodySterujace.ValueRightArrow = ((uint)(0u));
            this.btbKodySterujace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // panelWydrGraf
            // 
            this.panelWydrGraf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWydrGraf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panelWydrGraf.Controls.Add(this.cbPokazOknoSterownika);
            this.panelWydrGraf.Controls.Add(this.btbKrojCzcionki);
            this.panelWydrGraf.Controls.Add(this.btbRozmiarCzcionki);
            this.panelWydrGraf.Controls.Add(this.btTestuj);
            this.panelWydrGraf.Controls.Add(this.btbTypDrukarki);
            this.panelWydrGraf.Controls.Add(this.btbAdresSieciowej);
            this.panelWydrGraf.Controls.Add(this.btbPortDrukarki);
            this.panelWydrGraf.Location = new System.Drawing.Point(0, 40);
            this.panelWydrGraf.Name = "panelWydrGraf";
            this.panelWydrGraf.Size = new System.Drawing.Size(240, 200);
            // 
            // cbPokazOknoSterownika
            // 
            this.cbPokazOknoSterownika.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPokazOknoSterownika.CheckBoxText = "Pokazuj okno sterownika";
            this.cbPokazOknoSterownika.CheckChecked = ((uint)(5u));
            this.cbPokazOknoSterownika.CheckNotChecked = ((uint)(4u));
            this.cbPokazOknoSterownika.Location = new System.Drawing.Point(0, 0);
            this.cbPokazOknoSterownika.Name = "cbPokazOknoSterownika";
            this.cbPokazOknoSterownika.Size = new System.Drawing.Size(200, 40);
            this.cbPokazOknoSterownika.TabIndex = 228;
            this.cbPokazOknoSterownika.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbPokazOknoSterownika_MouseDown);
            // 
            // btbKrojCzcionki
            // 
            this.btbKrojCzcionki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) )));
            this.btbKrojCzcionki.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbKrojCzcionki.FieldName = "Nazwa czcionki:";
            this.btbKrojCzcionki.FieldValue = "";
            this.btbKrojCzcionki.InitValue = "<kliknij, aby ustawić>";
            this.btbKrojCzcionki.Location = new System.Drawing.Point(0, 160);
            this.btbKrojCzcionki.Name = "btbKrojCzcionki";
            this.btbKrojCzcionki.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbKrojCzcionki.NameWidth = 100;
            this.btbKrojCzcionki.NotPressed = ((uint)(15u));
            this.btbKrojCzcionki.Pressed = ((uint)(14u));
            this.btbKrojCzcionki.Scrollable = true;
            this.btbKrojCzcionki.Size = new System.Drawing.Size(120, 40);
            this.btbKrojCzcionki.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbKrojCzcionki.TabIndex = 227;
            this.btbKrojCzcionki.TwoRows = true;
            this.btbKrojCzcionki.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbKrojCzcionki.ValueLeftArrow = ((uint)(0u));
            this.btbKrojCzcionki.ValueRightArrow = ((uint)(0u));
            this.btbKrojCzcionki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // btbRozmiarCzcionki
            // 
            this.btbRozmiarCzcionki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) )));
            this.btbRozmiarCzcionki.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbRozmiarCzcionki.FieldName = "Wielkość czcionki:";
            this.btbRozmiarCzcionki.FieldValue = "";
            this.btbRozmiarCzcionki.InitValue = "<kliknij, aby ustawić>";
            this.btbRozmiarCzcionki.Location = new System.Drawing.Point(120, 160);
            this.btbRozmiarCzcionki.Name = "btbRozmiarCzcionki";
            this.btbRozmiarCzcionki.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbRozmiarCzcionki.NameWidth = 100;
            this.btbRozmiarCzcionki.NotPressed = ((uint)(15u));
            this.btbRozmiarCzcionki.Pressed = ((uint)(14u));
            this.btbRozmiarCzcionki.Scrollable = true;
            this.btbRozmiarCzcionki.Size = new System.Drawing.Size(120, 40);
            this.btbRozmiarCzcionki.StringAlignment = System.Drawing.StringAlignment.Far;
            this.btbRozmiarCzcionki.TabIndex = 226;
            this.btbRozmiarCzcionki.TwoRows = true;
            this.btbRozmiarCzcionki.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbRozmiarCzcionki.ValueLeftArrow = ((uint)(0u));
            this.btbRozmiarCzcionki.ValueRightArrow = ((uint)(0u));
            this.btbRozmiarCzcionki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // btTestuj
            // 
            this.btTestuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTestuj.BackColor = System.Drawing.Color.White;
            this.btTestuj.ButtonText = "Test";
            this.btTestuj.ButtonTextSecondLine = "";
            this.btTestuj.Location = new System.Drawing.Point(200, 0);
            this.btTestuj.Name = "btTestuj";
            this.btTestuj.NotPressed = ((uint)(18u));
            this.btTestuj.Pressed = ((uint)(19u));
            this.btTestuj.Size = new System.Drawing.Size(40, 40);
            this.btTestuj.TabIndex = 225;
            this.btTestuj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btTestuj_MouseDown);
            // 
            // btbTypDrukarki
            // 
            this.btbTypDrukarki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTypDrukarki.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTypDrukarki.FieldName = "Typ drukarki:";
            this.btbTypDrukarki.FieldValue = "";
            this.btbTypDrukarki.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTypDrukarki.InitValue = "<kliknij, aby ustawić>";
            this.btbTypDrukarki.Location = new System.Drawing.Point(0, 40);
            this.btbTypDrukarki.Name = "btbTypDrukarki";
            this.btbTypDrukarki.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTypDrukarki.NameWidth = 100;
            this.btbTypDrukarki.NotPressed = ((uint)(15u));
            this.btbTypDrukarki.Pressed = ((uint)(14u));
            this.btbTypDrukarki.Scrollable = true;
            this.btbTypDrukarki.Size = new System.Drawing.Size(240, 40);
            this.btbTypDrukarki.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbTypDrukarki.TabIndex = 224;
            this.btbTypDrukarki.TwoRows = true;
            this.btbTypDrukarki.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTypDrukarki.ValueLeftArrow = ((uint)(0u));
            this.btbTypDrukarki.ValueRightArrow = ((uint)(0u));
            this.btbTypDrukarki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // btbAdresSieciowej
            // 
            this.btbAdresSieciowej.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbAdresSieciowej.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbAdresSieciowej.FieldName = "Adres drukarki sieciowej:";
            this.btbAdresSieciowej.FieldValue = "";
            this.btbAdresSieciowej.InitValue = "<kliknij, aby ustawić>";
            this.btbAdresSieciowej.Location = new System.Drawing.Point(0, 120);
            this.btbAdresSieciowej.Name = "btbAdresSieciowej";
            this.btbAdresSieciowej.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbAdresSieciowej.NameWidth = 100;
            this.btbAdresSieciowej.NotPressed = ((uint)(15u));
            this.btbAdresSieciowej.Pressed = ((uint)(14u));
            this.btbAdresSieciowej.Scrollable = true;
            this.btbAdresSieciowej.Size = new System.Drawing.Size(240, 40);
            this.btbAdresSieciowej.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbAdresSieciowej.TabIndex = 223;
            this.btbAdresSieciowej.TwoRows = true;
            this.btbAdresSieciowej.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbAdresSieciowej.ValueLeftArrow = ((uint)(0u));
            this.btbAdresSieciowej.ValueRightArrow = ((uint)(0u));
            this.btbAdresSieciowej.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // btbPortDrukarki
            // 
            this.btbPortDrukarki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPortDrukarki.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPortDrukarki.FieldName = "Port drukarki:";
            this.btbPortDrukarki.FieldValue = "";
            this.btbPortDrukarki.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPortDrukarki.InitValue = "<kliknij, aby ustawić>";
            this.btbPortDrukarki.Location = new System.Drawing.Point(0, 80);
            this.btbPortDrukarki.Name = "btbPortDrukarki";
            this.btbPortDrukarki.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPortDrukarki.NameWidth = 100;
            this.btbPortDrukarki.NotPressed = ((uint)(15u));
            this.btbPortDrukarki.Pressed = ((uint)(14u));
            this.btbPortDrukarki.Scrollable = true;
            this.btbPortDrukarki.Size = new System.Drawing.Size(240, 40);
            this.btbPortDrukarki.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPortDrukarki.TabIndex = 222;
            this.btbPortDrukarki.TwoRows = true;
            this.btbPortDrukarki.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPortDrukarki.ValueLeftArrow = ((uint)(0u));
            this.btbPortDrukarki.ValueRightArrow = ((uint)(0u));
            this.btbPortDrukarki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panel2.Controls.Add(this.btbTypPlikow);
            this.panel2.Controls.Add(this.btTestPdf);
            this.panel2.Controls.Add(this.btTestTxt);
            this.panel2.Controls.Add(this.btbPDFLiniaKomend);
            this.panel2.Controls.Add(this.btbPDFAplikacja);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btbTekstoweLiniaKomend);
            this.panel2.Controls.Add(this.btbTekstoweAplikacja);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 240);
            // 
            // btbTypPlikow
            // 
            this.btbTypPlikow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTypPlikow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTypPlikow.FieldName = "Format pobieranych plików wydruków:";
            this.btbTypPlikow.FieldValue = "";
            this.btbTypPlikow.InitValue = "<kliknij, aby ustawić>";
            this.btbTypPlikow.Location = new System.Drawing.Point(0, 0);
            this.btbTypPlikow.Name = "btbTypPlikow";
            this.btbTypPlikow.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTypPlikow.NameWidth = 100;
            this.btbTypPlikow.NotPressed = ((uint)(15u));
            this.btbTypPlikow.Pressed = ((uint)(14u));
            this.btbTypPlikow.Scrollable = true;
            this.btbTypPlikow.Size = new System.Drawing.Size(240, 40);
            this.btbTypPlikow.StringAlignment = System.Drawing.StringAlignment.Center;
            this.btbTypPlikow.TabIndex = 223;
            this.btbTypPlikow.TwoRows = true;
            this.btbTypPlikow.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTypPlikow.ValueLeftArrow = ((uint)(0u));
            this.btbTypPlikow.ValueRightArrow = ((uint)(0u));
            this.btbTypPlikow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // btTestPdf
            // 
            this.btTestPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTestPdf.ButtonText = "Test";
            this.btTestPdf.ButtonTextSecondLine = "";
            this.btTestPdf.Location = new System.Drawing.Point(200, 160);
            this.btTestPdf.Name = "btTestPdf";
            this.btTestPdf.NotPressed = ((uint)(18u));
            this.btTestPdf.Pressed = ((uint)(19u));
            this.btTestPdf.Size = new System.Drawing.Size(40, 40);
            this.btTestPdf.TabIndex = 216;
            this.btTestPdf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btTest_MouseDown);
            // 
            // btTestTxt
            // 
            this.btTestTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTestTxt.ButtonText = "Test";
            this.btTestTxt.ButtonTextSecondLine = "";
            this.btTestTxt.Location = new System.Drawing.Point(200, 60);
            this.btTestTxt.Name = "btTestTxt";
            this.btTestTxt.NotPressed = ((uint)(18u));
            this.btTestTxt.Pressed = ((uint)(19u));
            this.btTestTxt.Size = new System.Drawing.Size(40, 40);
            this.btTestTxt.TabIndex = 212;
            this.btTestTxt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btTest_MouseDown);
            // 
            // btbPDFLiniaKomend
            // 
            this.btbPDFLiniaKomend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPDFLiniaKomend.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPDFLiniaKomend.FieldName = "Parametry uruchomienia:";
            this.btbPDFLiniaKomend.FieldValue = "";
            this.btbPDFLiniaKomend.InitValue = "<kliknij, aby ustawić>";
            this.btbPDFLiniaKomend.Location = new System.Drawing.Point(0, 200);
            this.btbPDFLiniaKomend.Name = "btbPDFLiniaKomend";
            this.btbPDFLiniaKomend.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPDFLiniaKomend.NameWidth = 100;
            this.btbPDFLiniaKomend.NotPressed = ((uint)(15u));
            this.btbPDFLiniaKomend.Pressed = ((uint)(14u));
            this.btbPDFLiniaKomend.Scrollable = true;
            this.btbPDFLiniaKomend.Size = new System.Drawing.Size(240, 40);
            this.btbPDFLiniaKomend.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPDFLiniaKomend.TabIndex = 208;
            this.btbPDFLiniaKomend.TwoRows = true;
            this.btbPDFLiniaKomend.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPDFLiniaKomend.ValueLeftArrow = ((uint)(0u));
            this.btbPDFLiniaKomend.ValueRightArrow = ((uint)(0u));
            this.btbPDFLiniaKomend.GestureEvent += new GesturePlugin.GestureDelegate(this.btb_GestureEvent);
            // 
            // btbPDFAplikacja
            // 
            this.btbPDFAplikacja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPDFAplikacja.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPDFAplikacja.FieldName = "Aplikacja";
            this.btbPDFAplikacja.FieldValue = "";
            this.btbPDFAplikacja.InitValue = "<kliknij, aby ustawić>";
            this.btbPDFAplikacja.Location = new System.Drawing.Point(0, 160);
            this.btbPDFAplikacja.Name = "btbPDFAplikacja";
            this.btbPDFAplikacja.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPDFAplikacja.NameWidth = 100;
            this.btbPDFAplikacja.NotPressed = ((uint)(15u));
            this.btbPDFAplikacja.Pressed = ((uint)(14u));
            this.btbPDFAplikacja.Scrollable = true;
            this.btbPDFAplikacja.Size = new System.Drawing.Size(200, 40);
            this.btbPDFAplikacja.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPDFAplikacja.TabIndex = 207;
            this.btbPDFAplikacja.TwoRows = true;
            this.btbPDFAplikacja.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPDFAplikacja.ValueLeftArrow = ((uint)(0u));
            this.btbPDFAplikacja.ValueRightArrow = ((uint)(0u));
            this.btbPDFAplikacja.GestureEvent += new GesturePlugin.GestureDelegate(this.btb_GestureEvent);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 20);
            this.label1.Text = "Otwórz wydruki graficzne (PDF) w:";
            // 
            // btbTekstoweLiniaKomend
            // 
            this.btbTekstoweLiniaKomend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTekstoweLiniaKomend.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTekstoweLiniaKomend.FieldName = "Parametry uruchomienia:";
            this.btbTekstoweLiniaKomend.FieldValue = "";
            this.btbTekstoweLiniaKomend.InitValue = "<kliknij, aby ustawić>";
            this.btbTekstoweLiniaKomend.Location = new System.Drawing.Point(0, 100);
            this.btbTekstoweLiniaKomend.Name = "btbTekstoweLiniaKomend";
            this.btbTekstoweLiniaKomend.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTekstoweLiniaKomend.NameWidth = 100;
            this.btbTekstoweLiniaKomend.NotPressed = ((uint)(15u));
            this.btbTekstoweLiniaKomend.Pressed = ((uint)(14u));
            this.btbTekstoweLiniaKomend.Scrollable = true;
            this.btbTekstoweLiniaKomend.Size = new System.Drawing.Size(240, 40);
            this.btbTekstoweLiniaKomend.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbTekstoweLiniaKomend.TabIndex = 205;
            this.btbTekstoweLiniaKomend.TwoRows = true;
            this.btbTekstoweLiniaKomend.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTekstoweLiniaKomend.ValueLeftArrow = ((uint)(0u));
            this.btbTekstoweLiniaKomend.ValueRightArrow = ((uint)(0u));
            this.btbTekstoweLiniaKomend.GestureEvent += new GesturePlugin.GestureDelegate(this.btb_GestureEvent);
            // 
            // btbTekstoweAplikacja
            // 
            this.btbTekstoweAplikacja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTekstoweAplikacja.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTekstoweAplikacja.FieldName = "Aplikacja";
            this.btbTekstoweAplikacja.FieldValue = "";
            this.btbTekstoweAplikacja.InitValue = "<kliknij, aby ustawić>";
            this.btbTekstoweAplikacja.Location = new System.Drawing.Point(0, 60);
            this.btbTekstoweAplikacja.Name = "btbTekstoweAplikacja";
            this.btbTekstoweAplikacja.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTekstoweAplikacja.NameWidth = 100;
            this.btbTekstoweAplikacja.NotPressed = ((uint)(15u));
            this.btbTekstoweAplikacja.Pressed = ((uint)(14u));
            this.btbTekstoweAplikacja.Scrollable = true;
            this.btbTekstoweAplikacja.Size = new System.Drawing.Size(200, 40);
            this.btbTekstoweAplikacja.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbTekstoweAplikacja.TabIndex = 195;
            this.btbTekstoweAplikacja.TwoRows = true;
            this.btbTekstoweAplikacja.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTekstoweAplikacja.ValueLeftArrow = ((uint)(0u));
            this.btbTekstoweAplikacja.ValueRightArrow = ((uint)(0u));
            this.btbTekstoweAplikacja.GestureEvent += new GesturePlugin.GestureDelegate(this.btb_GestureEvent);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(220, 20);
            this.label4.Text = "Otwórz wydruki tekstowe w:";
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "Zapisz";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Location = new System.Drawing.Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = ((uint)(64u));
            this.btZapisz.Pressed = ((uint)(65u));
            this.btZapisz.Size = new System.Drawing.Size(120, 40);
            this.btZapisz.TabIndex = 216;
            this.btZapisz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btZapisz_MouseDown);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "\"Programy|*.exe|Wszystkie pliki|*.* ";
            // 
            // tabC
            // 
            this.tabC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) )));
            this.tabC.Location = new System.Drawing.Point(200, 280);
            this.tabC.Name = "tabC";
            this.tabC.RadioButtonText = "C";
            this.tabC.RadioChecked = ((uint)(66u));
            this.tabC.RadioNotChecked = ((uint)(67u));
            this.tabC.Size = new System.Drawing.Size(40, 40);
            this.tabC.TabIndex = 219;
            this.tabC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panel3.Controls.Add(this.cbKonto);
            this.panel3.Controls.Add(this.cbPDF);
            this.panel3.Controls.Add(this.cbTxt);
            this.panel3.Controls.Add(this.rbSort);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Location = new System.Drawing.Point(0, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 240);
            // 
            // cbPDF
            // 
            this.cbPDF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPDF.CheckBoxText = "PDF";
            this.cbPDF.CheckChecked = ((uint)(5u));
            this.cbPDF.CheckNotChecked = ((uint)(4u));
            this.cbPDF.Location = new System.Drawing.Point(0, 200);
            this.cbPDF.Name = "cbPDF";
            this.cbPDF.Size = new System.Drawing.Size(240, 40);
            this.cbPDF.TabIndex = 224;
            // 
            // cbTxt
            // 
            this.cbTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTxt.CheckBoxText = "TXT";
            this.cbTxt.CheckChecked = ((uint)(5u));
            this.cbTxt.CheckNotChecked = ((uint)(4u));
            this.cbTxt.Location = new System.Drawing.Point(0, 160);
            this.cbTxt.Name = "cbTxt";
            this.cbTxt.Size = new System.Drawing.Size(240, 40);
            this.cbTxt.TabIndex = 221;
            // 
            // rbSort
            // 
            this.rbSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbSort.CurrentItem = "0";
            this.rbSort.ForeColor = System.Drawing.Color.Black;
            this.rbSort.Items = new string[] {
        "Nazwy",
        "Daty utworzenia",
        "Typu pliku"};
            this.rbSort.LeftNotPressed = ((uint)(0u));
            this.rbSort.LeftPressed = ((uint)(2u));
            this.rbSort.Location = new System.Drawing.Point(0, 77);
            this.rbSort.Name = "rbSort";
            this.rbSort.RightNotPressed = ((uint)(1u));
            this.rbSort.RightPressed = ((uint)(3u));
            this.rbSort.Size = new System.Drawing.Size(240, 40);
            this.rbSort.TabIndex = 203;

            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(220, 30);
            this.label2.Text = "Sortuj listę wydruków według:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(220, 30);
            this.label3.Text = "Pokaż na liście wydruków pliki typu:";
            // 
            // colorButton1
            // 
            this.colorButton1.ButtonText = "";
            this.colorButton1.ButtonTextSecondLine = "";
            this.colorButton1.Location = new System.Drawing.Point(200, 56);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.NotPressed = ((uint)(18u));
            this.colorButton1.Pressed = ((uint)(19u));
            this.colorButton1.Size = new System.Drawing.Size(40, 40);
            this.colorButton1.TabIndex = 212;
            // 
            // cbKonto
            // 
            this.cbKonto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbKonto.BackColor = System.Drawing.Color.LightSteelBlue;
            this.cbKonto.FieldName = "Konto pocztowe na PDA:";
            this.cbKonto.FieldValue = "";
            this.cbKonto.InitValue = "<kliknij, aby ustawić>";
            this.cbKonto.Location = new System.Drawing.Point(0, 0);
            this.cbKonto.Name = "cbKonto";
            this.cbKonto.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cbKonto.NameWidth = 100;
            this.cbKonto.NotPressed = ((uint)(15u));
            this.cbKonto.Pressed = ((uint)(14u));
            this.cbKonto.Scrollable = true;
            this.cbKonto.Size = new System.Drawing.Size(240, 40);
            this.cbKonto.StringAlignment = System.Drawing.StringAlignment.Near;
            this.cbKonto.TabIndex = 227;
            this.cbKonto.TwoRows = true;
            this.cbKonto.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbKonto.ValueLeftArrow = ((uint)(0u));
            this.cbKonto.ValueRightArrow = ((uint)(0u));
            this.cbKonto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // WydrukiSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tabC);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.tabB);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "WydrukiSet";
            this.Text = "WydrukiSet";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.tabA, 0);
            this.Controls.SetChildIndex(this.tabB, 0);
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.tabC, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.panel1.ResumeLayout(false);
            this.panelWydrTekstowe.ResumeLayout(false);
            this.panelWydrGraf.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
