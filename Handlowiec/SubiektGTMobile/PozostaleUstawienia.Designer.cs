namespace SubiektGTMobile
{
    partial class PozostaleUstawienia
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbCena = new BitmapIGORadioButton();
            this.label5 = new EVNENIX.InsLabel();
            this.btZapisz = new EVNENIX.ColorButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.colorButton1 = new EVNENIX.ColorButton();
            this.rbCS = new BitmapIGORadioButton();
            this.label1 = new EVNENIX.InsLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(201, 207, 212);
            this.panel1.Controls.Add(this.rbCS);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.rbCena);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 240);
            // 
            // rbCena
            // 
            this.rbCena.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbCena.CurrentItem = "";
            this.rbCena.CurrentItemId = 0;
            this.rbCena.ForeColor = System.Drawing.Color.Black;
            this.rbCena.Items = new string[] {
        "Domyślny z Systemu Handlowego",
        "Ostatnio użyty"};
            this.rbCena.LeftNotPressed = ((uint)(0u));
            this.rbCena.LeftPressed = ((uint)(2u));
            this.rbCena.Location = new System.Drawing.Point(0, 20);
            this.rbCena.Name = "rbCena";
            this.rbCena.RightNotPressed = ((uint)(1u));
            this.rbCena.RightPressed = ((uint)(3u));
            this.rbCena.Size = new System.Drawing.Size(240, 40);
            this.rbCena.TabIndex = 223;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(220, 30);
            this.label5.Text = "Domyślny poziom cen na dokumencie:";
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "Zapisz";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Location = new System.Drawing.Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = ((uint)(64u));
            this.btZapisz.Pressed = ((uint)(65u));
            this.btZapisz.Size = new System.Drawing.Size(240, 40);
            this.btZapisz.TabIndex = 216;
            this.btZapisz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btZapisz_MouseDown);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "\"Programy|*.exe|Wszystkie pliki|*.* ";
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
            // rbCS
            // 
            this.rbCS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbCS.CurrentItem = "";
            this.rbCS.CurrentItemId = 0;
            this.rbCS.ForeColor = System.Drawing.Color.Black;
            this.rbCS.Items = new string[] {
        "Compact",
        "Shrink"};
            this.rbCS.LeftNotPressed = ((uint)(0u));
            this.rbCS.LeftPressed = ((uint)(2u));
            this.rbCS.Location = new System.Drawing.Point(0, 80);
            this.rbCS.Name = "rbCS";
            this.rbCS.RightNotPressed = ((uint)(1u));
            this.rbCS.RightPressed = ((uint)(3u));
            this.rbCS.Size = new System.Drawing.Size(240, 40);
            this.rbCS.TabIndex = 226;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 30);
            this.label1.Text = "W czasie synchronizacji wykonuj:";
            // 
            // PozostaleUstawienia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btZapisz);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PozostaleUstawienia";
            this.Text = "WydrukiSet";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected System.Windows.Forms.Panel panel1;
        private EVNENIX.ColorButton btZapisz;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private EVNENIX.ColorButton colorButton1;
        private EVNENIX.InsLabel label5;
        private BitmapIGORadioButton rbCena;
        private BitmapIGORadioButton rbCS;
        private EVNENIX.InsLabel label1;
    }
}
