namespace SubiektGTMobile
{
    partial class LogForm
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
            this.btZamknij = new EVNENIX.ColorButton();
            this.btZapisz = new EVNENIX.ColorButton();
            this.label1 = new EVNENIX.InsLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbBledy = new MobilnyTextBox();
            this.tbOpis = new MobilnyTextBox();
            this.tbNr = new System.Windows.Forms.TextBox();
            this.btNext = new EVNENIX.ColorButton();
            this.btPrev = new EVNENIX.ColorButton();
            this.lbczas = new EVNENIX.InsLabel();
            this.lbTyp = new EVNENIX.InsLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new EVNENIX.InsLabel();
            this.label4 = new EVNENIX.InsLabel();
            this.label6 = new EVNENIX.InsLabel();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btZamknij.BackColor = System.Drawing.Color.White;
            this.btZamknij.ButtonText = "Zamknij";
            this.btZamknij.ButtonTextSecondLine = "";
            this.btZamknij.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btZamknij.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btZamknij.Location = new System.Drawing.Point(120, 280);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.NotPressed = 7u;
            this.btZamknij.Pressed = 6u;
            this.btZamknij.Size = new System.Drawing.Size(120, 40);
            this.btZamknij.TabIndex = 147;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "Zapisz log";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btZapisz.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btZapisz.Location = new System.Drawing.Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = 64u;
            this.btZapisz.Pressed = 65u;
            this.btZapisz.Size = new System.Drawing.Size(120, 40);
            this.btZapisz.TabIndex = 146;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 20);
            this.label1.Text = "Typ:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbBledy);
            this.panel1.Controls.Add(this.tbOpis);
            this.panel1.Controls.Add(this.tbNr);
            this.panel1.Controls.Add(this.btNext);
            this.panel1.Controls.Add(this.btPrev);
            this.panel1.Controls.Add(this.lbczas);
            this.panel1.Controls.Add(this.lbTyp);
            this.panel1.Controls.Add(this.btPowrot);
            this.panel1.Controls.Add(this.panelTytul);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 320);
            this.panel1.Controls.SetChildIndex(this.panel3, 0);
            this.panel1.Controls.SetChildIndex(this.panelTytul, 0);
            this.panel1.Controls.SetChildIndex(this.btPowrot, 0);
            this.panel1.Controls.SetChildIndex(this.lbTyp, 0);
            this.panel1.Controls.SetChildIndex(this.lbczas, 0);
            this.panel1.Controls.SetChildIndex(this.btPrev, 0);
            this.panel1.Controls.SetChildIndex(this.btNext, 0);
            this.panel1.Controls.SetChildIndex(this.tbNr, 0);
            this.panel1.Controls.SetChildIndex(this.tbOpis, 0);
            this.panel1.Controls.SetChildIndex(this.tbBledy, 0);
            // 
            // tbBledy
            // 
            this.tbBledy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbBledy.BackColor = System.Drawing.Color.White;
            this.tbBledy.Location = new System.Drawing.Point(54, 154);
            this.tbBledy.Name = "tbBledy";
            this.tbBledy.Size = new System.Drawing.Size(180, 73);
            this.tbBledy.TabIndex = 202;
            // 
            // tbOpis
            // 
            this.tbOpis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbOpis.BackColor = System.Drawing.Color.White;
            this.tbOpis.Location = new System.Drawing.Point(54, 85);
            this.tbOpis.Name = "tbOpis";
            this.tbOpis.Size = new System.Drawing.Size(180, 63);
            this.tbOpis.TabIndex = 201;
            // 
            // tbNr
            // 
            this.tbNr.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbNr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbNr.Location = new System.Drawing.Point(119, 234);
            this.tbNr.Multiline = true;
            this.tbNr.Name = "tbNr";
            this.tbNr.Size = new System.Drawing.Size(50, 40);
            this.tbNr.TabIndex = 197;
            this.tbNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btNext
            // 
            this.btNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btNext.BackColor = System.Drawing.Color.White;
            this.btNext.ButtonText = ">>";
            this.btNext.ButtonTextSecondLine = "";
            this.btNext.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btNext.Location = new System.Drawing.Point(174, 234);
            this.btNext.Name = "btNext";
            this.btNext.NotPressed = 18u;
            this.btNext.Pressed = 19u;
            this.btNext.Size = new System.Drawing.Size(60, 40);
            this.btNext.TabIndex = 196;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btPrev
            // 
            this.btPrev.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btPrev.BackColor = System.Drawing.Color.White;
            this.btPrev.ButtonText = "<<";
            this.btPrev.ButtonTextSecondLine = "";
            this.btPrev.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btPrev.Location = new System.Drawing.Point(54, 234);
            this.btPrev.Name = "btPrev";
            this.btPrev.NotPressed = 18u;
            this.btPrev.Pressed = 19u;
            this.btPrev.Size = new System.Drawing.Size(60, 40);
            this.btPrev.TabIndex = 195;
            this.btPrev.Click += new System.EventHandler(this.btPrev_Click);
            // 
            // lbczas
            // 
            this.lbczas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbczas.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbczas.Location = new System.Drawing.Point(54, 65);
            this.lbczas.Name = "lbczas";
            this.lbczas.Size = new System.Drawing.Size(180, 20);
            this.lbczas.Text = "2010-10-10 10:10.10";
            // 
            // lbTyp
            // 
            this.lbTyp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbTyp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbTyp.Location = new System.Drawing.Point(54, 45);
            this.lbTyp.Name = "lbTyp";
            this.lbTyp.Size = new System.Drawing.Size(180, 20);
            this.lbTyp.Text = "kontrahenci";
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.panel3.BackColor = System.Drawing.Color.FromArgb(201, 207, 212);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Location = new System.Drawing.Point(0, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(45, 240);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 113);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.Text = "Błędy:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 20);
            this.label4.Text = "Czas:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 20);
            this.label6.Text = "Opis:";
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "LogForm";
            this.Text = "About";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EVNENIX.ColorButton btZamknij;
        private EVNENIX.ColorButton btZapisz;
        private EVNENIX.InsLabel label1;
        private System.Windows.Forms.Panel panel1;
        private EVNENIX.InsLabel lbczas;
        private EVNENIX.InsLabel label4;
        private EVNENIX.InsLabel lbTyp;
        private EVNENIX.InsLabel label6;
        private EVNENIX.InsLabel label5;
        private System.Windows.Forms.Panel panel3;
        private EVNENIX.ColorButton btPrev;
        private EVNENIX.ColorButton btNext;
        private System.Windows.Forms.TextBox tbNr;
        private MobilnyTextBox tbOpis;
        private MobilnyTextBox tbBledy;
    }
}
