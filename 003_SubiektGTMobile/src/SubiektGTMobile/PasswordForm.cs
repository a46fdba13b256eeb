using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;

namespace SubiektGTMobile
{
    /// <summary>
    /// The password screen. It is created first of all screens, in the static constructor of
    /// Forms, so its constructor uses no other Forms field: they are still null then.
    /// </summary>
    public class PasswordForm : MasterForm
    {
        public PasswordForm()
        {
            InitializeComponent();
            SetTitle("Hasło");
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btPowrot_Click);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(240, 320);
            Location = new Point(0, 0);
            Name = "PasswordForm";
            Text = "PasswordForm";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            ResumeLayout(false);
        }

        #endregion
    }
}
