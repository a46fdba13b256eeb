using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using Obiekty;

namespace SubiektGTMobile
{
    /// <summary>
    /// Choice of the type of a document: a tap on a type closes the form with OK and DokEnum holds
    /// the type. Callers check the permission for the chosen type themselves.
    /// </summary>
    public class RodzajDokForm : MasterForm
    {
        private DokumentEnum dokEnum;

        public DokumentEnum DokEnum
        {
            get { return dokEnum; }
        }

        public RodzajDokForm()
        {
            InitializeComponent();
            SetTitle("Rodzaj dokumentu");
        }

        /// <summary>
        /// realizacja is true when the document fulfils an order. Only the types an order can be
        /// turned into are offered then: the order (ZK) and the goods receipt (PZ) are hidden. They are
        /// the last two buttons, so the others keep their places.
        /// </summary>
        public DialogResult ShowDialog(bool realizacja)
        {
            btZK.Visible = !realizacja;
            btPZ.Visible = !realizacja;
            return base.ShowDialog();
        }

        private void bt_Click(object sender, EventArgs e)
        {
            if (sender == btFS) dokEnum = DokumentEnum.FS;
            else if (sender == btRS) dokEnum = DokumentEnum.RS;
            else if (sender == btPA) dokEnum = DokumentEnum.PA;
            else if (sender == btPAi) dokEnum = DokumentEnum.PAi;
            else if (sender == btWZ) dokEnum = DokumentEnum.WZ;
            else if (sender == btZK) dokEnum = DokumentEnum.ZK;
            else dokEnum = DokumentEnum.PZ;
            DialogResult = DialogResult.OK;
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private ColorButton btFS;
        private ColorButton btRS;
        private ColorButton btPA;
        private ColorButton btPAi;
        private ColorButton btWZ;
        private ColorButton btZK;
        private ColorButton btPZ;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private ColorButton NowyPrzycisk(DokumentEnum typ, int y)
        {
            ColorButton bt = new ColorButton();
            bt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            bt.BackColor = Color.White;
            bt.ButtonText = Dokument.TypDokumentuToString(typ);
            bt.ButtonTextSecondLine = "";
            bt.Location = new Point(0, y);
            bt.Name = "bt" + typ;
            bt.NotPressed = 9u;
            bt.Pressed = 8u;
            bt.Size = new Size(240, 40);
            bt.Click += new EventHandler(bt_Click);
            Controls.Add(bt);
            Controls.SetChildIndex(bt, 0);
            return bt;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btPowrot_Click);
            btFS = NowyPrzycisk(DokumentEnum.FS, 40);
            btRS = NowyPrzycisk(DokumentEnum.RS, 80);
            btPA = NowyPrzycisk(DokumentEnum.PA, 120);
            btPAi = NowyPrzycisk(DokumentEnum.PAi, 160);
            btWZ = NowyPrzycisk(DokumentEnum.WZ, 200);
            btZK = NowyPrzycisk(DokumentEnum.ZK, 240);
            btPZ = NowyPrzycisk(DokumentEnum.PZ, 280);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(201, 208, 212);
            ClientSize = new Size(240, 320);
            Location = new Point(0, 0);
            Name = "RodzajDokForm";
            Text = "RodzajDokForm";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            ResumeLayout(false);
        }

        #endregion
    }
}
