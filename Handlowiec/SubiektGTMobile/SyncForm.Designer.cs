namespace SubiektGTMobile
{
    partial class SyncForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncForm));
            this.btTw = new EVNENIX.ColorButton();
            this.btKh = new EVNENIX.ColorButton();
            this.lbTw = new EVNENIX.InsLabel();
            this.lbKh = new EVNENIX.InsLabel();
            this.lbDok = new EVNENIX.InsLabel();
            this.btDok = new EVNENIX.ColorButton();
            this.btUstawienia = new EVNENIX.ColorButton();
            this.btAll = new EVNENIX.ColorButton();
            this.pbTw = new System.Windows.Forms.PictureBox();
            this.pbKh = new System.Windows.Forms.PictureBox();
            this.pbDok = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // btTw
            // 
            this.btTw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btTw.BackColor = System.Drawing.Color.White;
            this.btTw.ButtonText = "Aktualizuj towary";
            this.btTw.ButtonTextSecondLine = "";
            this.btTw.Location = new System.Drawing.Point(0, 63);
            this.btTw.Name = "btTw";
            this.btTw.NotPressed = ((uint)(20u));
            this.btTw.Pressed = ((uint)(21u));
            this.btTw.Size = new System.Drawing.Size(240, 48);
            this.btTw.TabIndex = 188;
            this.btTw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bt_MouseDown);
            // 
            // btKh
            // 
            this.btKh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btKh.BackColor = System.Drawing.Color.White;
            this.btKh.ButtonText = "Aktualizuj kontrahentów";
            this.btKh.ButtonTextSecondLine = "";
            this.btKh.Location = new System.Drawing.Point(0, 136);
            this.btKh.Name = "btKh";
            this.btKh.NotPressed = ((uint)(20u));
            this.btKh.Pressed = ((uint)(21u));
            this.btKh.Size = new System.Drawing.Size(240, 48);
            this.btKh.TabIndex = 190;
            this.btKh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bt_MouseDown);
            // 
            // lbTw
            // 
            this.lbTw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.lbTw.Location = new System.Drawing.Point(6, 47);
            this.lbTw.Name = "lbTw";
            this.lbTw.Size = new System.Drawing.Size(170, 20);
            this.lbTw.Text = "Ostatnio: 22-05-2000 10:55";
            // 
            // lbKh
            // 
            this.lbKh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.lbKh.Location = new System.Drawing.Point(6, 120);
            this.lbKh.Name = "lbKh";
            this.lbKh.Size = new System.Drawing.Size(170, 20);
            this.lbKh.Text = "Ostatnio: 22-05-2000";
            // 
            // lbDok
            // 
            this.lbDok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.lbDok.Location = new System.Drawing.Point(6, 193);
            this.lbDok.Name = "lbDok";
            this.lbDok.Size = new System.Drawing.Size(170, 20);
            this.lbDok.Text = "Ostatnio: 22-05-2000";
            // 
            // btDok
            // 
            this.btDok.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btDok.BackColor = System.Drawing.Color.White;
            this.btDok.ButtonText = "Aktualizuj dokumenty";
            this.btDok.ButtonTextSecondLine = "";
            this.btDok.Location = new System.Drawing.Point(0, 209);
            this.btDok.Name = "btDok";
            this.btDok.NotPressed = ((uint)(20u));
            this.btDok.Pressed = ((uint)(21u));
            this.btDok.Size = new System.Drawing.Size(240, 48);
            this.btDok.TabIndex = 192;
            this.btDok.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bt_MouseDown);
            // 
            // btUstawienia
            // 
            this.btUstawienia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUstawienia.BackColor = System.Drawing.Color.White;
            this.btUstawienia.ButtonText = "Ustawienia";
            this.btUstawienia.ButtonTextSecondLine = "";
            this.btUstawienia.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btUstawienia.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btUstawienia.Location = new System.Drawing.Point(120, 280);
            this.btUstawienia.Name = "btUstawienia";
            this.btUstawienia.NotPressed = ((uint)(7u));
            this.btUstawienia.Pressed = ((uint)(6u));
            this.btUstawienia.Size = new System.Drawing.Size(120, 40);
            this.btUstawienia.TabIndex = 197;
            this.btUstawienia.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btUstawienia_MouseDown);
            // 
            // btAll
            // 
            this.btAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAll.BackColor = System.Drawing.Color.White;
            this.btAll.ButtonText = "Aktualizuj wszystko";
            this.btAll.ButtonTextSecondLine = "";
            this.btAll.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btAll.Location = new System.Drawing.Point(0, 280);
            this.btAll.Name = "btAll";
            this.btAll.NotPressed = ((uint)(64u));
            this.btAll.Pressed = ((uint)(65u));
            this.btAll.Size = new System.Drawing.Size(120, 40);
            this.btAll.TabIndex = 196;
            this.btAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bt_MouseDown);
            // 
            // pbTw
            // 
            this.pbTw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.pbTw.Image = ((System.Drawing.Image)(resources.GetObject("pbTw.Image")));
            this.pbTw.Location = new System.Drawing.Point(179, 44);
            this.pbTw.Name = "pbTw";
            this.pbTw.Size = new System.Drawing.Size(15, 15);
            this.pbTw.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbKh
            // 
            this.pbKh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.pbKh.Image = ((System.Drawing.Image)(resources.GetObject("pbKh.Image")));
            this.pbKh.Location = new System.Drawing.Point(179, 117);
            this.pbKh.Name = "pbKh";
            this.pbKh.Size = new System.Drawing.Size(15, 15);
            this.pbKh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbDok
            // 
            this.pbDok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.pbDok.Image = ((System.Drawing.Image)(resources.GetObject("pbDok.Image")));
            this.pbDok.Location = new System.Drawing.Point(179, 190);
            this.pbDok.Name = "pbDok";
            this.pbDok.Size = new System.Drawing.Size(15, 15);
            this.pbDok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // SyncForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pbDok);
            this.Controls.Add(this.pbKh);
            this.Controls.Add(this.btUstawienia);
            this.Controls.Add(this.btAll);
            this.Controls.Add(this.btDok);
            this.Controls.Add(this.pbTw);
            this.Controls.Add(this.btTw);
            this.Controls.Add(this.btKh);
            this.Controls.Add(this.lbKh);
            this.Controls.Add(this.lbDok);
            this.Controls.Add(this.lbTw);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SyncForm";
            this.Text = "SyncForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.lbTw, 0);
            this.Controls.SetChildIndex(this.lbDok, 0);
            this.Controls.SetChildIndex(this.lbKh, 0);
            this.Controls.SetChildIndex(this.btKh, 0);
            this.Controls.SetChildIndex(this.btTw, 0);
            this.Controls.SetChildIndex(this.pbTw, 0);
            this.Controls.SetChildIndex(this.btDok, 0);
            this.Controls.SetChildIndex(this.btAll, 0);
            this.Controls.SetChildIndex(this.btUstawienia, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.pbKh, 0);
            this.Controls.SetChildIndex(this.pbDok, 0);
            this.ResumeLayout(false);

        }

        private EVNENIX.ColorButton btTw;
        private EVNENIX.ColorButton btKh;
        private EVNENIX.InsLabel lbTw;
        private EVNENIX.InsLabel lbKh;
        private EVNENIX.InsLabel lbDok;
        private EVNENIX.ColorButton btDok;
        private EVNENIX.ColorButton btUstawienia;
        private EVNENIX.ColorButton btAll;
        private System.Windows.Forms.PictureBox pbTw;
        private System.Windows.Forms.PictureBox pbKh;
        private System.Windows.Forms.PictureBox pbDok;
    }
}
