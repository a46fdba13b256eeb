/*
 * The caller opens this form with ShowDialog(KP). That call resets the view to tab A, copies the
 * receipt's fields into labels built by NowaEtykieta, and blocks in the base ShowDialog until a
 * button sets DialogResult. The two panels share the same location and size, so tab_MouseDown
 * switches the view just by bringing one panel in front of the other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using SubiektGTMobile.localDB;

namespace SubiektGTMobile
{
    /// <summary>
    /// Read-only view of a cash receipt (KP) with the fields of DokumentKP: tab A the customer,
    /// the settled document and the amount, tab B the other fields.
    /// </summary>
    public class DokumentKPPodgladForm : MasterForm
    {
        public DokumentKPPodgladForm()
        {
            InitializeComponent();
            // The tabs are resized after InitializeComponent so that they split whatever width the
            // form has at that point.
            tabA.Width = Width / 2;
            tabB.Width = Width / 2;
            tabB.Location = new Point(Width / 2, tabB.Location.Y);
        }

        /// <summary>
        /// A receipt not yet numbered by the server is shown by its system number.
        /// </summary>
        public DialogResult ShowDialog(Obiekty.KP kp)
        {
            // Resetting to tab A on every call means a form that is shown again never opens on tab
            // B; checking tabA unchecks tabB through the radio group.
            panelA.BringToFront();
            tabA.Checked = true;
            SetTitle("Dowód wpłaty", String.IsNullOrEmpty(kp.NumerKP) ? kp.NrSystemowy : kp.NumerKP);

            lbKontrahent.Text = kp.NazwaPelnaKontrahenta;
            lbAdres.Text = kp.AdresKh;
            lbMiasto.Text = kp.MiastoKodKh;
            // NIP wins. PESEL is shown only when NIP is empty, and with neither the line stays
            // blank.
            lbNip.Text = String.IsNullOrEmpty(kp.NipKh) ? (String.IsNullOrEmpty(kp.PeselKh) ? "" : "PESEL: " + kp.PeselKh) : "NIP: " + kp.NipKh;
            lbRozliczenie.Text = kp.NumerNaleznosci;
            // N2 gives two decimals with the separators of Globals.ci; an alignment of 0 adds no
            // padding.
            lbKwota.Text = string.Format(Globals.ci, "{0,0:N2}", kp.WartoscPoczatkowaWaluta);

            lbData.Text = kp.Data.ToString("dd-MM-yyyy");
            lbTytulem.Text = kp.Tytulem;
            lbWplacil.Text = kp.Wplacil;
            lbOpis.Text = kp.Opis;
            lbKategoria.Text = LocalDatabase.Slowniki.Kategorie_getName(kp.KategoriaId);
            lbWystawil.Text = kp.Wystawil;
            lbNrSys.Text = kp.NrSystemowy;
            return base.ShowDialog();
        }

        private void tab_MouseDown(object sender, MouseEventArgs e)
        {
            // By the time this runs, the tapped BitmapRadioButton has already checked itself.
            if (sender == tabA)
                panelA.BringToFront();
            else
                panelB.BringToFront();
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private Panel panelA;
        private Panel panelB;
        private BitmapRadioButton tabA;
        private BitmapRadioButton tabB;
        private InsLabel lbKontrahent;
        private InsLabel lbAdres;
        private InsLabel lbMiasto;
        private InsLabel lbNip;
        private InsLabel lbRozliczenie;
        private InsLabel lbKwota;
        private InsLabel lbData;
        private InsLabel lbTytulem;
        private InsLabel lbWplacil;
        private InsLabel lbOpis;
        private InsLabel lbKategoria;
        private InsLabel lbWystawil;
        private InsLabel lbNrSys;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a label to the panel; a value label is bold, a caption is not.
        /// </summary>
        private InsLabel NowaEtykieta(Panel panel, string tekst, int x, int y, int szerokosc, int wysokosc, bool wartosc)
        {
            InsLabel label = new InsLabel();
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Each label gets its own Font object, bold only for values.
            label.Font = new Font("Tahoma", 9F, wartosc ? FontStyle.Bold : FontStyle.Regular);
            label.Location = new Point(x, y);
            label.Size = new Size(szerokosc, wysokosc);
            label.Text = tekst;
            // Adding the label to the panel, not the form, means it shows and hides together with
            // its tab.
            panel.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            panelA = new Panel();
            panelB = new Panel();
            tabA = new BitmapRadioButton();
            tabB = new BitmapRadioButton();
            panelA.SuspendLayout();
            panelB.SuspendLayout();
            SuspendLayout();
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btPowrot_Click);
            panelA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelA.BackColor = Color.FromArgb(201, 207, 212);
            panelA.Location = new Point(0, 40);
            panelA.Name = "panelA";
            panelA.Size = new Size(240, 240);
            NowaEtykieta(panelA, "Kontrahent:", 5, 8, 225, 20, false);
            lbKontrahent = NowaEtykieta(panelA, "", 5, 26, 225, 40, true);
            lbAdres = NowaEtykieta(panelA, "", 5, 66, 225, 20, false);
            lbMiasto = NowaEtykieta(panelA, "", 5, 86, 225, 20, false);
            lbNip = NowaEtykieta(panelA, "", 5, 106, 225, 20, false);
            NowaEtykieta(panelA, "Rozliczenie:", 5, 136, 225, 20, false);
            lbRozliczenie = NowaEtykieta(panelA, "", 5, 154, 225, 40, true);
            NowaEtykieta(panelA, "Kwota:", 5, 204, 80, 20, false);
            lbKwota = NowaEtykieta(panelA, "", 85, 204, 145, 20, true);
            lbKwota.TextAlign = ContentAlignment.TopRight;
            panelB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelB.BackColor = Color.White;
            panelB.Location = new Point(0, 40);
            panelB.Name = "panelB";
            panelB.Size = new Size(240, 240);
            NowaEtykieta(panelB, "Data:", 5, 8, 80, 20, false);
            lbData = NowaEtykieta(panelB, "", 85, 8, 145, 20, true);
            NowaEtykieta(panelB, "Tytułem:", 5, 32, 80, 20, false);
            lbTytulem = NowaEtykieta(panelB, "", 85, 32, 145, 36, true);
            NowaEtykieta(panelB, "Wpłacił:", 5, 72, 80, 20, false);
            lbWplacil = NowaEtykieta(panelB, "", 85, 72, 145, 20, true);
            NowaEtykieta(panelB, "Opis:", 5, 96, 80, 20, false);
            lbOpis = NowaEtykieta(panelB, "", 85, 96, 145, 52, true);
            NowaEtykieta(panelB, "Kategoria:", 5, 152, 80, 20, false);
            lbKategoria = NowaEtykieta(panelB, "", 85, 152, 145, 20, true);
            NowaEtykieta(panelB, "Wystawił:", 5, 176, 80, 20, false);
            lbWystawil = NowaEtykieta(panelB, "", 85, 176, 145, 20, true);
            NowaEtykieta(panelB, "Nr sys:", 5, 200, 80, 20, false);
            lbNrSys = NowaEtykieta(panelB, "", 85, 200, 145, 36, false);
            tabA.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tabA.Location = new Point(0, 280);
            tabA.Name = "tabA";
            tabA.RadioButtonText = "A";
            tabA.RadioChecked = 68u;
            tabA.RadioNotChecked = 69u;
            tabA.Size = new Size(120, 40);
            tabA.TabIndex = 1;
            tabA.MouseDown += new MouseEventHandler(tab_MouseDown);
            tabB.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tabB.Location = new Point(120, 280);
            tabB.Name = "tabB";
            tabB.RadioButtonText = "B";
            tabB.RadioChecked = 68u;
            tabB.RadioNotChecked = 69u;
            tabB.Size = new Size(120, 40);
            tabB.TabIndex = 2;
            tabB.MouseDown += new MouseEventHandler(tab_MouseDown);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(240, 320);
            Controls.Add(tabB);
            Controls.Add(tabA);
            Controls.Add(panelB);
            Controls.Add(panelA);
            Location = new Point(0, 0);
            Name = "DokumentKPPodgladForm";
            Text = "DokumentKPPodgladForm";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panelA, 0);
            Controls.SetChildIndex(panelB, 0);
            Controls.SetChildIndex(tabA, 0);
            Controls.SetChildIndex(tabB, 0);
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            panelA.ResumeLayout(false);
            panelB.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
