using EVNENIX;

namespace SubiektGTMobile
{
	partial class DrukujForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.cbZapisz = new BitmapCheckBox();
			this.btOk = new EVNENIX.ColorButton();
			this.rbDrukujOtworz = new BitmapIGORadioButton();
			this.lbExists = new EVNENIX.InsLabel();
			this.lbCreationTime = new EVNENIX.InsLabel();
			this.btbMail = new EVNENIX.BitmapTextBox();
			this.btAnuluj = new EVNENIX.ColorButton();
			this.label2 = new EVNENIX.InsLabel();
			this.cbWzorzec = new EVNENIX.BitmapTextBox();
			this.btbLiczbaKopii = new EVNENIX.BitmapTextBox();
			this.rbEmail = new BitmapIGORadioButton();
			this.SuspendLayout();
			// 
			// btPowrot
			// 
			this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
			// 
			// cbZapisz
			// 
			this.cbZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cbZapisz.CheckBoxText = "Zapisz plik wydruku";
			this.cbZapisz.CheckChecked = 5;
			this.cbZapisz.CheckNotChecked = 4;
			this.cbZapisz.Location = new System.Drawing.Point(0, 160);
			this.cbZapisz.Name = "cbZapisz";
			this.cbZapisz.Size = new System.Drawing.Size(240, 40);
			this.cbZapisz.TabIndex = 199;
			// 
			// btOk
			// 
			this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btOk.BackColor = System.Drawing.Color.White;
			this.btOk.ButtonText = "Ok";
			this.btOk.ButtonTextSecondLine = "";
			this.btOk.Location = new System.Drawing.Point(0, 280);
			this.btOk.Name = "btOk";
			this.btOk.NotPressed = 64;
			this.btOk.Pressed = 65;
			this.btOk.Size = new System.Drawing.Size(120, 40);
			this.btOk.TabIndex = 196;
			this.btOk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btOk_MouseDown);
			// 
			// rbDrukujOtworz
			// 
			this.rbDrukujOtworz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.rbDrukujOtworz.CurrentItem = "0";
			this.rbDrukujOtworz.ForeColor = System.Drawing.Color.Black;
			this.rbDrukujOtworz.Items = new string[] {
				"Nie drukuj",
				"Drukuj na drukarce",
				"Otwórz w zewnętrznej aplikacji"};
			this.rbDrukujOtworz.LeftNotPressed = 0;
			this.rbDrukujOtworz.LeftPressed = 2;
			this.rbDrukujOtworz.Location = new System.Drawing.Point(0, 120);
			this.rbDrukujOtworz.Name = "rbDrukujOtworz";
			this.rbDrukujOtworz.RightNotPressed = 1;
			this.rbDrukujOtworz.RightPressed = 3;
			this.rbDrukujOtworz.Size = new System.Drawing.Size(240, 40);
			this.rbDrukujOtworz.TabIndex = 205;
			// 
			// lbExists
			// 
			this.lbExists.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
			this.lbExists.Location = new System.Drawing.Point(10, 219);
			this.lbExists.Name = "lbExists";
			this.lbExists.Size = new System.Drawing.Size(120, 20);
			this.lbExists.Text = "Plik wydruku nie jest zapisany loklanie";
			// 
			// lbCreationTime
			// 
			this.lbCreationTime.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
			this.lbCreationTime.Location = new System.Drawing.Point(10, 221);
			this.lbCreationTime.Name = "lbCreationTime";
			this.lbCreationTime.Size = new System.Drawing.Size(220, 20);
			this.lbCreationTime.Text = "Data utworzenia: 2008.09.10 18:24";
			// 
			// btbMail
			// 
			this.btbMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.btbMail.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbMail.FieldName = "Adres e-mail:";
			this.btbMail.FieldValue = "";
			this.btbMail.InitValue = "<kliknij, aby ustawić>";
			this.btbMail.Location = new System.Drawing.Point(0, 240);
			this.btbMail.Name = "btbMail";
			this.btbMail.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbMail.NameWidth = 100;
			this.btbMail.NotPressed = 15;
			this.btbMail.Pressed = 14;
			this.btbMail.Scrollable = true;
			this.btbMail.Size = new System.Drawing.Size(240, 40);
			this.btbMail.StringAlignment = System.Drawing.StringAlignment.Near;
			this.btbMail.TabIndex = 211;
			this.btbMail.TwoRows = true;
			this.btbMail.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbMail.ValueLeftArrow = 0;
			this.btbMail.ValueRightArrow = 0;
			this.btbMail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbMail_MouseDown);
			// 
			// btAnuluj
			// 
			this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btAnuluj.BackColor = System.Drawing.Color.White;
			this.btAnuluj.ButtonText = "Ustawienia";
			this.btAnuluj.ButtonTextSecondLine = "";
			this.btAnuluj.Location = new System.Drawing.Point(120, 280);
			this.btAnuluj.Name = "btAnuluj";
			this.btAnuluj.NotPressed = 7;
			this.btAnuluj.Pressed = 6;
			this.btAnuluj.Size = new System.Drawing.Size(120, 40);
			this.btAnuluj.TabIndex = 197;
			this.btAnuluj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbWydruki_MouseDown);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(201, 208, 212);
			this.label2.Location = new System.Drawing.Point(10, 103);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 20);
			this.label2.Text = "Operacje:";
			// 
			// cbWzorzec
			// 
			this.cbWzorzec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cbWzorzec.BackColor = System.Drawing.Color.LightSteelBlue;
			this.cbWzorzec.FieldName = "Wzorzec:";
			this.cbWzorzec.FieldValue = "";
			this.cbWzorzec.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbWzorzec.InitValue = "<kliknij, aby ustawić>";
			this.cbWzorzec.Location = new System.Drawing.Point(0, 40);
			this.cbWzorzec.Name = "cbWzorzec";
			this.cbWzorzec.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbWzorzec.NameWidth = 100;
			this.cbWzorzec.NotPressed = 15;
			this.cbWzorzec.Pressed = 14;
			this.cbWzorzec.Scrollable = true;
			this.cbWzorzec.Size = new System.Drawing.Size(240, 40);
			this.cbWzorzec.StringAlignment = System.Drawing.StringAlignment.Near;
			this.cbWzorzec.TabIndex = 225;
			this.cbWzorzec.TwoRows = true;
			this.cbWzorzec.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.cbWzorzec.ValueLeftArrow = 0;
			this.cbWzorzec.ValueRightArrow = 0;
			this.cbWzorzec.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbWzorzec_MouseDown);
			// 
			// btbLiczbaKopii
			// 
			this.btbLiczbaKopii.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.btbLiczbaKopii.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbLiczbaKopii.FieldName = "Liczba kopii:";
			this.btbLiczbaKopii.FieldValue = "1";
			this.btbLiczbaKopii.InitValue = "1";
			this.btbLiczbaKopii.Location = new System.Drawing.Point(120, 80);
			this.btbLiczbaKopii.Name = "btbLiczbaKopii";
			this.btbLiczbaKopii.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbLiczbaKopii.NameWidth = 100;
			this.btbLiczbaKopii.NotPressed = 15;
			this.btbLiczbaKopii.Pressed = 14;
			this.btbLiczbaKopii.Scrollable = true;
			this.btbLiczbaKopii.Size = new System.Drawing.Size(120, 40);
			this.btbLiczbaKopii.StringAlignment = System.Drawing.StringAlignment.Far;
			this.btbLiczbaKopii.TabIndex = 229;
			this.btbLiczbaKopii.TwoRows = true;
			this.btbLiczbaKopii.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbLiczbaKopii.ValueLeftArrow = 0;
			this.btbLiczbaKopii.ValueRightArrow = 0;
			this.btbLiczbaKopii.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbLiczbaKopii_MouseDown);
			// 
			// rbEmail
			// 
			this.rbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.rbEmail.CurrentItem = "0";
			this.rbEmail.ForeColor = System.Drawing.Color.Black;
			this.rbEmail.Items = new string[] {
				"Nie wysyłaj",
				"Wyślij z PDA",
				"Wyślij przez Serwer"};
			this.rbEmail.LeftNotPressed = 0;
			this.rbEmail.LeftPressed = 2;
			this.rbEmail.Location = new System.Drawing.Point(0, 200);
			this.rbEmail.Name = "rbEmail";
			this.rbEmail.RightNotPressed = 1;
			this.rbEmail.RightPressed = 3;
			this.rbEmail.Size = new System.Drawing.Size(240, 40);
			this.rbEmail.TabIndex = 233;
			// 
			// DrukujForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.rbEmail);
			this.Controls.Add(this.btbLiczbaKopii);
			this.Controls.Add(this.cbWzorzec);
			this.Controls.Add(this.btbMail);
			this.Controls.Add(this.lbExists);
			this.Controls.Add(this.rbDrukujOtworz);
			this.Controls.Add(this.cbZapisz);
			this.Controls.Add(this.btAnuluj);
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.lbCreationTime);
			this.Controls.Add(this.label2);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "DrukujForm";
			this.Text = "DrukujForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.lbCreationTime, 0);
			this.Controls.SetChildIndex(this.btOk, 0);
			this.Controls.SetChildIndex(this.btAnuluj, 0);
			this.Controls.SetChildIndex(this.cbZapisz, 0);
			this.Controls.SetChildIndex(this.rbDrukujOtworz, 0);
			this.Controls.SetChildIndex(this.lbExists, 0);
			this.Controls.SetChildIndex(this.btbMail, 0);
			this.Controls.SetChildIndex(this.panelTytul, 0);
			this.Controls.SetChildIndex(this.btPowrot, 0);
			this.Controls.SetChildIndex(this.cbWzorzec, 0);
			this.Controls.SetChildIndex(this.btbLiczbaKopii, 0);
			this.Controls.SetChildIndex(this.rbEmail, 0);
			this.ResumeLayout(false);

		}

		#endregion

		private BitmapCheckBox cbZapisz;
		private EVNENIX.ColorButton btOk;
		private BitmapIGORadioButton rbDrukujOtworz;
		private EVNENIX.InsLabel lbExists;
		private EVNENIX.InsLabel lbCreationTime;
		private EVNENIX.BitmapTextBox btbMail;
		private EVNENIX.ColorButton btAnuluj;
		private EVNENIX.InsLabel label2;
		private EVNENIX.BitmapTextBox cbWzorzec;
		private EVNENIX.BitmapTextBox btbLiczbaKopii;
		private BitmapIGORadioButton rbEmail;
	}
}
