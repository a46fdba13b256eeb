/*
 * Shows the application name and the version from Globals on a form derived from MasterForm. Both
 * the inherited back button and the Zamknij button are wired to the same handler, so the form
 * always closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;

namespace SubiektGTMobile
{
    /// <summary>
    /// "O programie": the program name and version.
    /// </summary>
    public class About : MasterForm
    {
        public About()
        {
            InitializeComponent();
            SetTitle("O programie");
            lbNazwa.Text = Globals.NazwaAplikacji;
            lbWersja.Text = "Wersja: " + Globals.ver;
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes a form shown with ShowDialog; since both buttons end
            // here, the caller never sees any result but Cancel.
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private InsLabel lbNazwa;
        private InsLabel lbWersja;
        private ColorButton btZamknij;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lbNazwa = new InsLabel();
            lbWersja = new InsLabel();
            btZamknij = new ColorButton();
            SuspendLayout();
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btZamknij_Click);
            lbNazwa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbNazwa.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lbNazwa.Location = new Point(5, 100);
            lbNazwa.Name = "lbNazwa";
            lbNazwa.Size = new Size(230, 50);
            lbNazwa.TextAlign = ContentAlignment.TopCenter;
            lbWersja.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbWersja.Location = new Point(5, 160);
            lbWersja.Name = "lbWersja";
            lbWersja.Size = new Size(230, 20);
            lbWersja.TextAlign = ContentAlignment.TopCenter;
            btZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btZamknij.BackColor = Color.White;
            btZamknij.ButtonText = "Zamknij";
            btZamknij.ButtonTextSecondLine = "";
            btZamknij.Location = new Point(0, 280);
            btZamknij.Name = "btZamknij";
            btZamknij.NotPressed = 9u;
            btZamknij.Pressed = 8u;
            btZamknij.Size = new Size(240, 40);
            btZamknij.TabIndex = 1;
            btZamknij.Click += new EventHandler(btZamknij_Click);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(240, 320);
            Controls.Add(lbNazwa);
            Controls.Add(lbWersja);
            Controls.Add(btZamknij);
            Location = new Point(0, 0);
            Name = "About";
            Text = "About";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(btZamknij, 0);
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            ResumeLayout(false);
        }

        #endregion
    }
}
