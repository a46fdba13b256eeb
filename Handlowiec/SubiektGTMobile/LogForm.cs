/*
 * Shows one synchronization log: its type, time and description, plus its errors one at a time,
 * which the user cycles through with the arrow buttons. The constructor fills the fixed fields.
 * ShowDialog displays the first error before opening the modal dialog. Saving writes the log to a
 * file and reports the result through Plik or Blad, closing with OK or Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EVNENIX;
using static EVNENIX.Forms;
using EVNENIX.AppCode;

namespace SubiektGTMobile
{
    public partial class LogForm : MasterForm
    {
        

        private LogSynchronizacji log;

        public Exception Blad { get; private set; }
        public string Plik { get; private set; }

        public LogForm(LogSynchronizacji log)
        {
            InitializeComponent();
            tbBledy.BackColor = Color.White;
            tbOpis.BackColor = Color.White;
            SetTitle("Błędy synchronizacji...");
            // Splits the bottom row into two halves, each Width/2 wide: Zamknij on the right,
            // Zapisz on the left.
            btZamknij.Location = new Point(Width / 2, btZamknij.Location.Y);
            btZamknij.Width = Width / 2;
            btZapisz.Width = Width / 2;
            
            this.log = log;
            lbTyp.Text = log.Typ.ToString();
            lbczas.Text = log.Data.ToString("d-MM-yyyy H:mm");
            // Turns bare line feeds into CR LF so the text box breaks the lines.
            tbOpis.Text = log.Opis.Replace("\n", "\r\n");

            // With no errors the navigation controls are hidden, and PokazBlad must not run, since
            // the modulo by a zero count would throw.
            if (log.Bledy.Count == 0)
            {
                tbNr.Visible = false;
                btNext.Visible = false;
                btPrev.Visible = false;
            }

        }

        /// <summary>
        /// Starts at -1 so the first forward step lands on index 0.
        /// </summary>
        private int biezacyBlad = -1;
        private void PokazBlad(bool nastepny)
        {
            // Wraps both ways: with 3 errors, forward from 2 goes to 0 and backward from 0 goes to
            // 2.
            if (nastepny)
                biezacyBlad=(biezacyBlad+1)%log.Bledy.Count;
            else
                biezacyBlad = (biezacyBlad == 0 ? log.Bledy.Count - 1 : biezacyBlad-1);
            
            tbBledy.Text = log.Bledy[biezacyBlad].ToString();
            // Shows the position on two lines, e.g. "2" over "z 3".
            tbNr.Text = string.Format("{0}\r\nz {1}",biezacyBlad+1,log.Bledy.Count);
        }

        public new DialogResult ShowDialog()
        {
            TransparentMessageBox.HideMessageBox();
            if (log.Bledy.Count != 0)
                PokazBlad(true);

            return base.ShowDialog();
        }
        
        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                // Plik is set only on success; on failure the exception goes to Blad instead.
                Plik = log.ZapiszDoPliku();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Blad = ex;
                DialogResult = DialogResult.Cancel;
            }
        }

 
        private void btPrev_Click(object sender, EventArgs e)
        {
            PokazBlad(false);
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            PokazBlad(true);
        }
    }
}
