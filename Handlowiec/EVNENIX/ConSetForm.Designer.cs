namespace EVNENIX
{
    partial class ConSetForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.btZapisz = new ColorButton();
            this.buttonHidden = new ColorButton();
            this.btbAdres = new EVNENIX.BitmapTextBox();
            this.btbPort = new EVNENIX.BitmapTextBox();
            this.btTestuj = new ColorButton();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // panelTytul
            // 
            this.panelTytul.Size = new System.Drawing.Size(196, 40);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "Połącz";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btZapisz.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btZapisz.Location = new System.Drawing.Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = 64U;
            this.btZapisz.Pressed = 65U;
            this.btZapisz.Size = new System.Drawing.Size(120, 40);
            this.btZapisz.TabIndex = 61;
            this.btZapisz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btZapisz_MouseDown);
            // 
            // buttonHidden
            // 
            this.buttonHidden.ButtonText = "";
            this.buttonHidden.ButtonTextSecondLine = "";
            this.buttonHidden.Location = new System.Drawing.Point(103, 0);
            this.buttonHidden.Name = "buttonHidden";
            this.buttonHidden.NotPressed = 9U;
            this.buttonHidden.Pressed = 8U;
            this.buttonHidden.Size = new System.Drawing.Size(10, 10);
            this.buttonHidden.TabIndex = 68;
            this.buttonHidden.Visible = false;
            // 
            // btbAdres
            // 
            this.btbAdres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbAdres.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbAdres.FieldName = "";
            this.btbAdres.InitValue = "<kliknij aby wpisać>";
            this.btbAdres.Location = new System.Drawing.Point(0, 40);
            this.btbAdres.Name = "btbAdres";
            this.btbAdres.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbAdres.NameWidth = 100;
            this.btbAdres.NotPressed = 15U;
            this.btbAdres.Pressed = 14U;
            this.btbAdres.Scrollable = true;
            this.btbAdres.Size = new System.Drawing.Size(240, 40);
            this.btbAdres.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbAdres.TabIndex = 143;
            this.btbAdres.TwoRows = true;
            this.btbAdres.FieldValue = "test.serwer.example";
            this.btbAdres.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbAdres.ValueLeftArrow = 0U;
            this.btbAdres.ValueRightArrow = 0U;
            this.btbAdres.GestureEvent += new SubiektGTMobile.GesturePlugin.GestureDelegate(this.btb_GestureEvent);
            // 
            // btbPort
            // 
            this.btbPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPort.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPort.FieldName = "";
            this.btbPort.InitValue = "<kliknij aby wpisać>";
            this.btbPort.Location = new System.Drawing.Point(0, 80);
            this.btbPort.Name = "btbPort";
            this.btbPort.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPort.NameWidth = 100;
            this.btbPort.NotPressed = 15U;
            this.btbPort.Pressed = 14U;
            this.btbPort.Scrollable = true;
            this.btbPort.Size = new System.Drawing.Size(240, 40);
            this.btbPort.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPort.TabIndex = 144;
            this.btbPort.TwoRows = true;
            this.btbPort.FieldValue = "10502";
            this.btbPort.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPort.ValueLeftArrow = 0U;
            this.btbPort.ValueRightArrow = 0U;
            this.btbPort.GestureEvent += new SubiektGTMobile.GesturePlugin.GestureDelegate(this.btb_GestureEvent);
            // 
            // btTestuj
            // 
            this.btTestuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTestuj.BackColor = System.Drawing.Color.White;
            this.btTestuj.ButtonText = "Testuj";
            this.btTestuj.ButtonTextSecondLine = "";
            this.btTestuj.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btTestuj.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btTestuj.Location = new System.Drawing.Point(220, 280);
            this.btTestuj.Name = "btTestuj";
            this.btTestuj.NotPressed = 7U;
            this.btTestuj.Pressed = 6U;
            this.btTestuj.Size = new System.Drawing.Size(120, 40);
            this.btTestuj.TabIndex = 145;
            this.btTestuj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btTestuj_MouseDown);
            // 
            // ConSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.btTestuj);
            this.Controls.Add(this.btbPort);
            this.Controls.Add(this.btbAdres);
            this.Controls.Add(this.buttonHidden);
            this.Controls.Add(this.btZapisz);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ConSetForm";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ConSetForm_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigurationForm_KeyDown);
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.buttonHidden, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btbAdres, 0);
            this.Controls.SetChildIndex(this.btbPort, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.btTestuj, 0);
            this.ResumeLayout(false);

        }
      #endregion

        private ColorButton btZapisz;
        private ColorButton buttonHidden;
        private BitmapTextBox btbAdres;
        private BitmapTextBox btbPort;
        private ColorButton btTestuj;
    }
}
