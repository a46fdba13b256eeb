/*
 * Prompts when an item already on the document is added again. ShowDialog(pozycja, ilosc) fills
 * four labels with the item name, the quantity on the existing line, the quantity being added and
 * their sum, then shows the form modally. Each button only sets DialogResult, which closes the
 * form and hands that value back to the caller; the form changes nothing itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;

namespace SubiektGTMobile
{
    /// <summary>
    /// Asked by the sales screen when an item already on the document is added again. ShowDialog
    /// returns Yes to add the quantity to the existing line, No to add a new line and Cancel to
    /// add nothing.
    /// </summary>
    public class PowtorzonaPozycjaForm : MasterForm
    {
        public PowtorzonaPozycjaForm()
        {
            InitializeComponent();
            SetTitle("Transakcja", "Powtórzona pozycja");
            // Splits the bottom row into two equal halves for the real screen width. On 240 px,
            // btSumuj covers 0–120 (its X stays 0 from the designer) and btNowa covers 120–240.
            btSumuj.Width = Width / 2;
            btNowa.Width = Width / 2;
            btNowa.Location = new Point(Width / 2, btNowa.Location.Y);
        }

        /// <summary>
        /// pozycja is the line already on the document, ilosc the quantity being added.
        /// </summary>
        public DialogResult ShowDialog(Obiekty.Pozycja pozycja, decimal ilosc)
        {
            lbTowar.Text = pozycja.TwNazwa;
            // N3 gives three decimal places with the separators of Globals.ci, and the alignment
            // of 0 adds no padding. All three quantities take their unit from the existing line.
            lbNaDokumencie.Text = string.Format(Globals.ci, "{0,0:N3}", pozycja.Ilosc) + " " + pozycja.Jm;
            lbDodawana.Text = string.Format(Globals.ci, "{0,0:N3}", ilosc) + " " + pozycja.Jm;
            // This is only a preview of the sum. For example, 2 on the document plus 1.5 added
            // shows 3.500 here.
            lbRazem.Text = string.Format(Globals.ci, "{0,0:N3}", pozycja.Ilosc + ilosc) + " " + pozycja.Jm;
            // Calls the parameterless ShowDialog and blocks until one of the click handlers below
            // sets DialogResult.
            return base.ShowDialog();
        }

        private void btSumuj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void btNowa_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            // btPowrot is not declared in this class, so it comes from MasterForm; it is wired to
            // this handler in InitializeComponent.
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private InsLabel label1;
        private InsLabel lbTowar;
        private InsLabel label2;
        private InsLabel lbNaDokumencie;
        private InsLabel label3;
        private InsLabel lbDodawana;
        private InsLabel label4;
        private InsLabel lbRazem;
        private ColorButton btSumuj;
        private ColorButton btNowa;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The final SetChildIndex calls put panelTytul and btPowrot in front of this form's own
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            label1 = new InsLabel();
            lbTowar = new InsLabel();
            label2 = new InsLabel();
            lbNaDokumencie = new InsLabel();
            label3 = new InsLabel();
            lbDodawana = new InsLabel();
            label4 = new InsLabel();
            lbRazem = new InsLabel();
            btSumuj = new ColorButton();
            btNowa = new ColorButton();
            panel1.SuspendLayout();
            SuspendLayout();
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btPowrot_Click);
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BackColor = Color.FromArgb(201, 207, 212);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(lbTowar);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(lbNaDokumencie);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(lbDodawana);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(lbRazem);
            panel1.Location = new Point(0, 40);
            panel1.Name = "panel1";
            panel1.Size = new Size(240, 240);
            label1.Location = new Point(5, 8);
            label1.Name = "label1";
            label1.Size = new Size(225, 20);
            label1.Text = "Towar jest już na dokumencie:";
            lbTowar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbTowar.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lbTowar.Location = new Point(5, 28);
            lbTowar.Name = "lbTowar";
            lbTowar.Size = new Size(225, 54);
            label2.Location = new Point(5, 92);
            label2.Name = "label2";
            label2.Size = new Size(120, 20);
            label2.Text = "Na dokumencie:";
            lbNaDokumencie.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbNaDokumencie.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lbNaDokumencie.Location = new Point(125, 92);
            lbNaDokumencie.Name = "lbNaDokumencie";
            lbNaDokumencie.Size = new Size(105, 20);
            lbNaDokumencie.TextAlign = ContentAlignment.TopRight;
            label3.Location = new Point(5, 116);
            label3.Name = "label3";
            label3.Size = new Size(120, 20);
            label3.Text = "Dodawana ilość:";
            lbDodawana.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbDodawana.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lbDodawana.Location = new Point(125, 116);
            lbDodawana.Name = "lbDodawana";
            lbDodawana.Size = new Size(105, 20);
            lbDodawana.TextAlign = ContentAlignment.TopRight;
            label4.Location = new Point(5, 140);
            label4.Name = "label4";
            label4.Size = new Size(120, 20);
            label4.Text = "Razem:";
            lbRazem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbRazem.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lbRazem.Location = new Point(125, 140);
            lbRazem.Name = "lbRazem";
            lbRazem.Size = new Size(105, 20);
            lbRazem.TextAlign = ContentAlignment.TopRight;
            btSumuj.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btSumuj.BackColor = Color.White;
            btSumuj.ButtonText = "Zwiększ ilość";
            btSumuj.ButtonTextSecondLine = "";
            btSumuj.Location = new Point(0, 280);
            btSumuj.Name = "btSumuj";
            btSumuj.NotPressed = 64u;
            btSumuj.Pressed = 65u;
            btSumuj.Size = new Size(120, 40);
            btSumuj.TabIndex = 1;
            btSumuj.Click += new EventHandler(btSumuj_Click);
            btNowa.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btNowa.BackColor = Color.White;
            btNowa.ButtonText = "Nowa pozycja";
            btNowa.ButtonTextSecondLine = "";
            btNowa.Location = new Point(120, 280);
            btNowa.Name = "btNowa";
            btNowa.NotPressed = 64u;
            btNowa.Pressed = 65u;
            btNowa.Size = new Size(120, 40);
            btNowa.TabIndex = 2;
            btNowa.Click += new EventHandler(btNowa_Click);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(240, 320);
            Controls.Add(panel1);
            Controls.Add(btSumuj);
            Controls.Add(btNowa);
            Location = new Point(0, 0);
            Name = "PowtorzonaPozycjaForm";
            Text = "PowtorzonaPozycjaForm";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(btSumuj, 0);
            Controls.SetChildIndex(btNowa, 0);
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
