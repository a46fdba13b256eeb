/*
 * Presents the configuration menu. Each button's MouseDown handler opens one settings dialog
 * modally, owned by this form. This form's own DialogResult is set only by the back button
 * (Cancel) and by a successful sync (OK). The sync and print dialogs are shared instances taken
 * from EVNENIX.Forms and are not disposed here, while the other dialogs are created per click and
 * disposed once they return.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SubiektGTMobile
{
    /// <summary>
    /// Summary description for SetForm.
    /// </summary>
    public class SetForm : EVNENIX.MasterForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Menu buttons. Each one's MouseDown handler is wired in InitializeComponent, and their
        /// placement comes from the Location values there.
        /// </summary>
        private EVNENIX.ColorButton btConn;
        private EVNENIX.ColorButton btKompaktuj;
        private EVNENIX.ColorButton cbWydruki;
        private EVNENIX.ColorButton btbGrid;
        private EVNENIX.ColorButton cbInneUstawienia;
        private EVNENIX.ColorButton btDef;

        public SetForm()
            : base()
        {
            // InitializeComponent has to run first because it creates btDef, which the visibility
            // check below reads.
            InitializeComponent();
            this.SetTitle("Konfiguracja");
            // Document definitions are offered only when the trading system type is SubiektGT.
            btDef.Visible = EVNENIX.AppCode.Globals.TypSystemHandlowego == EVNENIX.AppCode.Globals.TypSystemuHandlowegoEnum.GT;
        }

        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and Cancel tells the caller that
            // nothing was chosen.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Saved connection parameters need a restart, so after OK the application is closed.
        /// Dispose still runs when it is not.
        /// </summary>
        private void btConn_MouseDown(object sender, MouseEventArgs e)
        {
            EVNENIX.ConSetForm conSetForm = new EVNENIX.ConSetForm();
            conSetForm.Owner = this;
            // The dialog is seeded with the IP and port currently held in UserInfo, so OK means
            // the user confirmed or changed them.
            conSetForm.ShowDialog(EVNENIX.AppCode.UserInfo.IP, EVNENIX.AppCode.UserInfo.Port, false);
            if (conSetForm.DialogResult == DialogResult.OK)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Parametry połączenia zostały zapisane. Należy ponownie uruchomić program.", 1, "Ok", null);
                // The notice is non-modal, so it stays on screen while CloseApplication runs
                // instead of waiting for a tap.
                EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa zamykanie programu...", false);
                this.CloseApplication();
            }
            conSetForm.Dispose();
        }

        private void btPass_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Uses a shared sync form instance, which is not disposed here. A successful sync also
        /// closes this menu with OK.
        /// </summary>
        private void btSync_MouseDown(object sender, MouseEventArgs e)
        {
            SyncForm dlg = EVNENIX.Forms.syncForm;
            dlg.Owner = this;
            // The outcome is read from the dialog's DialogResult after it closes rather than from
            // a return value.
            dlg.ShowDialog(null, null);
            if (dlg.DialogResult == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The dialog's No result sets the shrink flag. A failure in either operation is reported
        /// with its message instead of being rethrown.
        /// </summary>
        private void btKompaktuj_MouseDown(object sender, MouseEventArgs e)
        {
            bool shrink = false;
            // Any result other than No leaves the flag false.
            if (EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this,
                "Wybierz sposób, w jaki chcesz odzyskać nieużywana przestrzeń:\nShrink - zmniejsza plik bazy w miejscu\nCompact - przenosi bazę do nowego pliku.",
                2, "Shrink", "Compact", StringAlignment.Near) == DialogResult.No)
            {
                shrink = true;
            }
            // The non-modal wait message is shown before the blocking operation starts.
            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać...", false);
            try
            {
                if (shrink) SubiektGTMobile.localDB.LocalDatabase.Compact();
                else SubiektGTMobile.localDB.LocalDatabase.Shrink();
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Zakończono.", 1, "Ok");
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and the menu stays open so the user can try
                // again.
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd:\n\n" + ex.Message, 1, "Ok");
            }
        }

        private void cbWydruki_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared print settings instance, kept rather than disposed after use.
            WydrukiSet dlg = EVNENIX.Forms.wydrukiSet;
            dlg.Owner = this;
            // The returned result is not checked, so this menu stays open after the print settings
            // close.
            dlg.ShowDialog(false);
        }

        private void btbGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Created per use and disposed right after the modal dialog returns.
            GridSettings gset = new GridSettings();
            gset.Owner = this;
            gset.ShowDialog();
            gset.Dispose(); gset = null;
        }

        private void cbInneUstawienia_MouseDown(object sender, MouseEventArgs e)
        {
            PozostaleUstawienia pust = new PozostaleUstawienia();
            pust.Owner = this;
            // The result is ignored, and this menu stays open whatever the dialog returns.
            pust.ShowDialog();
            pust.Dispose(); pust = null;
        }

        private void btDef_MouseDown(object sender, MouseEventArgs e)
        {
            // The handler can only run while btDef is visible, which the constructor allows for
            // the GT trading system type alone.
            EVNENIX.DokDefForm dlg = new EVNENIX.DokDefForm();
            dlg.Owner = this;
            dlg.ShowDialog();
            dlg.Dispose(); dlg = null;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call. Only then are the designer
            // container's components released, before the base form does its own cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btConn = new EVNENIX.ColorButton();
            this.btKompaktuj = new EVNENIX.ColorButton();
            this.cbWydruki = new EVNENIX.ColorButton();
            this.btbGrid = new EVNENIX.ColorButton();
            this.cbInneUstawienia = new EVNENIX.ColorButton();
            this.btDef = new EVNENIX.ColorButton();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // btConn
            // 
            this.btConn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btConn.BackColor = System.Drawing.Color.White;
            this.btConn.ButtonText = "Zmień parametry połączenia";
            this.btConn.ButtonTextSecondLine = "";
            this.btConn.Location = new System.Drawing.Point(0, 46);
            this.btConn.Name = "btConn";
            this.btConn.NotPressed = 20;
            this.btConn.Pressed = 21;
            this.btConn.Size = new System.Drawing.Size(240, 43);
            this.btConn.TabIndex = 186;
            this.btConn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btConn_MouseDown);
            // 
            // btKompaktuj
            // 
            this.btKompaktuj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btKompaktuj.BackColor = System.Drawing.Color.White;
            this.btKompaktuj.ButtonText = "Kompaktuj bazę";
            this.btKompaktuj.ButtonTextSecondLine = "";
            this.btKompaktuj.Location = new System.Drawing.Point(0, 91);
            this.btKompaktuj.Name = "btKompaktuj";
            this.btKompaktuj.NotPressed = 20;
            this.btKompaktuj.Pressed = 21;
            this.btKompaktuj.Size = new System.Drawing.Size(240, 43);
            this.btKompaktuj.TabIndex = 189;
            this.btKompaktuj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btKompaktuj_MouseDown);
            // 
            // cbWydruki
            // 
            this.cbWydruki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbWydruki.BackColor = System.Drawing.Color.White;
            this.cbWydruki.ButtonText = "Ustawienia wydruków";
            this.cbWydruki.ButtonTextSecondLine = "";
            this.cbWydruki.Location = new System.Drawing.Point(0, 136);
            this.cbWydruki.Name = "cbWydruki";
            this.cbWydruki.NotPressed = 20;
            this.cbWydruki.Pressed = 21;
            this.cbWydruki.Size = new System.Drawing.Size(240, 43);
            this.cbWydruki.TabIndex = 190;
            this.cbWydruki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbWydruki_MouseDown);
            // 
            // btbGrid
            // 
            this.btbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbGrid.BackColor = System.Drawing.Color.White;
            this.btbGrid.ButtonText = "Ustawienia list";
            this.btbGrid.ButtonTextSecondLine = "";
            this.btbGrid.Location = new System.Drawing.Point(0, 181);
            this.btbGrid.Name = "btbGrid";
            this.btbGrid.NotPressed = 20;
            this.btbGrid.Pressed = 21;
            this.btbGrid.Size = new System.Drawing.Size(240, 43);
            this.btbGrid.TabIndex = 191;
            this.btbGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbGrid_MouseDown);
            // 
            // cbInneUstawienia
            // 
            this.cbInneUstawienia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbInneUstawienia.BackColor = System.Drawing.Color.White;
            this.cbInneUstawienia.ButtonText = "Inne ustawienia";
            this.cbInneUstawienia.ButtonTextSecondLine = "";
            this.cbInneUstawienia.Location = new System.Drawing.Point(0, 226);
            this.cbInneUstawienia.Name = "cbInneUstawienia";
            this.cbInneUstawienia.NotPressed = 20;
            this.cbInneUstawienia.Pressed = 21;
            this.cbInneUstawienia.Size = new System.Drawing.Size(240, 43);
            this.cbInneUstawienia.TabIndex = 192;
            this.cbInneUstawienia.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbInneUstawienia_MouseDown);
            // 
            // btDef
            // 
            this.btDef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btDef.BackColor = System.Drawing.Color.White;
            this.btDef.ButtonText = "Dokumenty definiowalne";
            this.btDef.ButtonTextSecondLine = "";
            this.btDef.Location = new System.Drawing.Point(0, 271);
            this.btDef.Name = "btDef";
            this.btDef.NotPressed = 20;
            this.btDef.Pressed = 21;
            this.btDef.Size = new System.Drawing.Size(240, 43);
            this.btDef.TabIndex = 193;
            this.btDef.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btDef_MouseDown);
            // 
            // SetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.btDef);
            this.Controls.Add(this.cbInneUstawienia);
            this.Controls.Add(this.btbGrid);
            this.Controls.Add(this.cbWydruki);
            this.Controls.Add(this.btKompaktuj);
            this.Controls.Add(this.btConn);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SetForm";
            this.Text = "ConfForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.btConn, 0);
            this.Controls.SetChildIndex(this.btKompaktuj, 0);
            this.Controls.SetChildIndex(this.cbWydruki, 0);
            this.Controls.SetChildIndex(this.btbGrid, 0);
            this.Controls.SetChildIndex(this.cbInneUstawienia, 0);
            this.Controls.SetChildIndex(this.btDef, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
