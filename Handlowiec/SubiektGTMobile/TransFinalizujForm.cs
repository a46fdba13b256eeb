/*
 * Lets the user finish a document either by saving it to the trading system, which needs a live
 * connection, or by keeping it in the buffer. bt_MouseDown routes each button: Bufor closes at
 * once; Zapisz closes at once when already on-line, and otherwise shows a progress box and starts
 * WatekLaczacy on a worker thread. Pressing the box's cancel button starts WatekRozlaczajacy,
 * which aborts the stored connect thread and disconnects. After the dialog closes, the caller
 * reads DialogResult together with ZapiszDoGT.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static EVNENIX.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using System.Threading;

namespace SubiektGTMobile
{
    public class TransFinalizujForm : MasterForm
    {
        #region Selfmade fields

        /// <summary>
        /// Set on every Zapisz click that has to connect, so it holds the latest connect thread, or
        /// null if none was started; WatekRozlaczajacy reads it from another thread to abort that
        /// connect.
        /// </summary>
        private Thread watekLaczacy;
        private Thread watekRozlaczajacy;

        private static MethodInvoker cb = null;
        private static MethodInvoker cc = null;

        /// <summary>
        /// True only after Ok() runs; the Bufor path sets it to false, and Cancel leaves whatever
        /// value it already had, false by default.
        /// </summary>
        private bool zapiszDoGt = false;
        public bool ZapiszDoGT
        {
            get { return zapiszDoGt; }
            set { zapiszDoGt = value;  }
        }

        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components = null;
        private ColorButton btZapisz;
        private ColorButton btBufor;
        private InsLabel lbCreationTime;
        private InsLabel label1;

        #endregion

        #region Constructor

        /// <summary>
        /// The caption and label read Globals.NazwaSystemuHandlowego once, here, so a later change
        /// to that value does not show on an open form.
        /// </summary>
        public TransFinalizujForm()
        {
            InitializeComponent();

            btZapisz.ButtonText = Globals.NazwaSystemuHandlowego;
 
            lbCreationTime.Text = "Zapisz dokument do systemu " + Globals.NazwaSystemuHandlowego + ". Dalsza edycja dokumentu nie będzie możliwa. Tylko ON-LINE";

            SetTitle("Finalizuj dokument");
        }

        #endregion

        #region Private Methods

        private void WatekLaczacy()
        {
            MethodInvoker atodelegate = null;
            MethodInvoker btodelegate = null;

            try
            {
                // Runs on a worker thread, so every UI change goes through Invoke. On success the
                // progress box is closed and the form closes as saved to the trading system.
                if (DataProvider.ConnProvider.Polacz())
                {
                    if (atodelegate == null)
                        atodelegate = new MethodInvoker(delegate
                                                            {
                                                                TransparentMessageBox.HideMessageBox();
                                                                Ok();
                                                            });
                    Invoke(atodelegate);
                }
                else
                {
                    // A failed connect is rolled back so the app stays cleanly off-line before the
                    // user is told.
                    DataProvider.ConnProvider.Rozlacz();
                    if (btodelegate == null)
                        btodelegate = new MethodInvoker(delegate
                                                            {TransparentMessageBox.ShowDialogMessageBox(this, "Nie udało się połączyć.", 1, "Ok", null);
                                                            });
                    Invoke(btodelegate);
                }
            }
            catch (ThreadAbortException)
            {
                Invoke(new MethodInvoker(delegate
                                             {TransparentMessageBox.HideMessageBox();
                                             }));
            }
            catch (Exception ex)
            {
                // Any other failure leaves the form open, so the user can retry or choose the
                // buffer.
                Invoke(new MethodInvoker(delegate
                                             { TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + ex.Message, 1, "Ok", null) ; }));
            }
        }

        private void WatekRozlaczajacy()
        {
            
            if (watekLaczacy != null)
            {
                try
                {
                    // Stop a connect still in progress before disconnecting, so it cannot complete
                    // after the user chose off-line. Abort errors, e.g. the thread has already
                    // ended, are ignored.
                    watekLaczacy.Abort();
                }
                catch
                {
                }
            }

            // Runs whether or not a connect thread existed, so choosing off-line always ends
            // disconnected.
            DataProvider.ConnProvider.Rozlacz();

            // Invoke waits until the UI thread has hidden the box, so this thread ends only after
            // the UI is updated.
            Invoke(new MethodInvoker(delegate
                                         {TransparentMessageBox.HideMessageBox();
                                         }));
            
        }

        /// <summary>
        /// The flag is set before DialogResult, because on a modal form setting DialogResult closes
        /// it and the caller may read ZapiszDoGT right away.
        /// </summary>
        private void Ok()
        {
            zapiszDoGt = true;
            DialogResult = DialogResult.OK;
        }
        
        #endregion

        #region Private Events

        private void bt_MouseDown(object sender, MouseEventArgs e)
        {
            // The checks are separate ifs, not else-ifs, but each sender matches only one button,
            // so exactly one branch runs per click.
            if (sender == btPowrot)
                DialogResult = DialogResult.Cancel;
            if (sender == btZapisz)
            {
                // Already connected: save at once without a progress box or worker thread.
                if (DataProvider.ConnProvider.WorkOnLine)
                {
                    Ok();
                    return;
                }

                // The box's "Przerwij" button calls MessageBoxButtonClicked, which cancels this
                // connect.
                TransparentMessageBox.ShowMessageBox(this, "Trwa łączenie z serwerem...", true, "Przerwij");
                watekLaczacy = new Thread(new ThreadStart(WatekLaczacy));
                watekLaczacy.Start();
            }
            if (sender == btBufor)
            {
                // Buffer keeps the document editable and needs no connection; ZapiszDoGT false
                // tells the caller not to send it.
                zapiszDoGt = false;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Disconnecting also runs on its own thread so the UI stays responsive while the connect
        /// thread is stopped.
        /// </summary>
        public override void MessageBoxButtonClicked()
        {
            TransparentMessageBox.ShowMessageBox(this, "Trwa przechodzenie do trybu off-line...", false, null);
            watekRozlaczajacy = new Thread(new ThreadStart(WatekRozlaczajacy));
            watekRozlaczajacy.Start();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not during finalization,
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the form out for a 240x320 client area: the Zapisz button at y=104 with its label
        /// above it, and Bufor at y=222 with its label above it. Each SetChildIndex(…, 0) moves
        /// that control to the front, so the last one called, btPowrot, ends up on top of the
        /// z-order.
        /// </summary>
        private void InitializeComponent()
        {
            btBufor = new ColorButton();
            btZapisz = new ColorButton();
            lbCreationTime = new InsLabel();
            label1 = new InsLabel();
            SuspendLayout();
            // 
            // btPowrot
            // 
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.MouseDown += new MouseEventHandler(bt_MouseDown);
            // 
            // btBufor
            // 
            btBufor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btBufor.BackColor = Color.White;
            btBufor.ButtonText = "Bufor";
            btBufor.ButtonTextSecondLine = "";
            btBufor.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            btBufor.Location = new Point(0, 222);
            btBufor.Name = "btBufor";
            btBufor.NotPressed = 20u;
            btBufor.Pressed = 21u;
            btBufor.Size = new Size(240, 60);
            btBufor.TabIndex = 190;
            btBufor.MouseDown += new MouseEventHandler(bt_MouseDown);
            // 
            // btZapisz
            // 
            btZapisz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btZapisz.BackColor = Color.White;
            btZapisz.ButtonText = "";
            btZapisz.ButtonTextSecondLine = "";
            btZapisz.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            btZapisz.Location = new Point(0, 104);
            btZapisz.Name = "btZapisz";
            btZapisz.NotPressed = 20u;
            btZapisz.Pressed = 21u;
            btZapisz.Size = new Size(240, 60);
            btZapisz.TabIndex = 189;
            btZapisz.MouseDown += new MouseEventHandler(bt_MouseDown);
            // 
            // lbCreationTime
            // 
            lbCreationTime.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbCreationTime.BackColor = Color.FromArgb(201, 208, 212);
            lbCreationTime.Location = new Point(14, 58);
            lbCreationTime.Name = "lbCreationTime";
            lbCreationTime.Size = new Size(220, 45);
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.BackColor = Color.FromArgb(201, 208, 212);
            label1.Location = new Point(14, 185);
            label1.Name = "label1";
            label1.Size = new Size(220, 45);
            label1.Text = "Zapisz dokument do Bufora. Możliwa dalsza edycja";
            // 
            // TransFinalizujForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Lavender;
            ClientSize = new Size(240, 320);
            Controls.Add(btZapisz);
            Controls.Add(btBufor);
            Controls.Add(label1);
            Controls.Add(lbCreationTime);
            Location = new Point(0, 0);
            Name = "TransFinalizujForm";
            Text = "TransFinalizujForm";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(lbCreationTime, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(btBufor, 0);
            Controls.SetChildIndex(btZapisz, 0);
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            ResumeLayout(false);
        }

        #endregion
    }
}
