/*
 * Edits the server address and port used for the connection. The three-argument ShowDialog fills
 * both fields and sets whether saving should also connect. F1 or the save button writes the fields
 * into UserInfo, saves it, optionally calls DataProvider.SaveConnSettingsAndConnect, and closes
 * with OK. F2 or the test button copies the fields into ipTmp and portTmp and runs test on a new
 * thread. That thread tries a SubiektGTConnection and reports the result. Clicking the message box
 * button reaches MessageBoxButtonClicked, which aborts the thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EVNENIX.AppCode;
using System.Threading;
using static EVNENIX.Forms;

namespace EVNENIX
{
    public partial class ConSetForm : MasterForm
    {
        private SolidBrush sb;
        /// <summary>
        /// When true, confirming also calls DataProvider.SaveConnSettingsAndConnect; only the
        /// three-argument ShowDialog sets it.
        /// </summary>
        private bool polacz=false;
        
         private string ip;
         public int Port
         {
             get { return port; }
             set { port = value; }
         }
         public string IP
         {
             get { return ip; }
             set { ip = value; }
         }
         
         private int port;

         /// <summary>
         /// Field values are copied into these on the UI thread before test starts, so the worker
         /// thread reads these copies and not the controls.
         /// </summary>
         private string ipTmp;
         private int portTmp;
         /// <summary>
         /// Holds the most recently started test thread, which MessageBoxButtonClicked aborts.
         /// </summary>
         private Thread t;

         public ConSetForm()
        {
            InitializeComponent();
            btbAdres.FieldName = "Adres "+Globals.NazwaSerweraDopelniacz+":";
            btbPort.FieldName = "Port "+Globals.NazwaSerweraDopelniacz+":";
            SetTitle("Parametry połączenia");

            // Splits the bottom row in two: btTestuj takes the right half and btZapisz the left
            // half, since the designer places btZapisz at x 0. For a width of 240, btTestuj sits
            // at x 120 and is 120 wide.
            btTestuj.Location = new Point(Width / 2, btTestuj.Location.Y);
            btTestuj.Width = Width/2;
            btZapisz.Width = Width / 2;
        }

         public DialogResult ShowDialog()
         {
             btbAdres.FieldValue = "";
             btbAdres.FieldValue = "";
             btbPort.FieldValue = "";
             return base.ShowDialog();
         }

        /// <summary>
        /// A null ip or a port of 0 is shown as an empty field rather than "null" or "0".
        /// </summary>
        public DialogResult ShowDialog(string ip, int port, bool polacz)
         {
             this.ip = ip; 
             this.port = port;
             btbAdres.FieldValue = ip == null ? "" : ip;
             btbPort.FieldValue = port == 0 ? "" : port.ToString();
             btbPort.Text = "";
             buttonHidden.Focus(); // żeby przy pierwszym posłużeniu klawiszem schowłać klawiaturę

             this.polacz = polacz;
             return base.ShowDialog();
         }

        private void ConfigurationForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F1: // zatwierdzam
                    UserInfo.IP = btbAdres.FieldValue;
                    // An empty port field becomes 0, the reverse of ShowDialog's mapping; text
                    // that is not a number makes int.Parse throw FormatException.
                    UserInfo.Port = int.Parse(btbPort.FieldValue == "" ? "0" : btbPort.FieldValue);
                    UserInfo.Save();
                    if (polacz)
                        DataProvider.SaveConnSettingsAndConnect(UserInfo.IP, UserInfo.Port);
                    DialogResult = DialogResult.OK;
                    break;
                case Keys.F2: // testuję
                    ipTmp = btbAdres.FieldValue;
                    portTmp = int.Parse(btbPort.FieldValue == "" ? "0" : btbPort.FieldValue);
                    t = new Thread(new ThreadStart(test));
                    t.Start();
                    break;
            }

        }

        private void ConSetForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            {
                sb = new SolidBrush(Color.Black);

                gr.DrawString("ID PDA:", this.Font, sb, 10, this.Height / 2);
                String text = PDA.ID;
                SizeF stringSize = gr.MeasureString(text, this.Font);

                // Wraps the ID by character count, not by measured width. Example: an ID measuring
                // 500 px on a 240-wide form gives 500/210+1 = 3 lines, each of text.Length/3
                // characters.
                int linesCount = ((int)stringSize.Width) / (this.Width-30) + 1;
                int lineTextLength = text.Length / linesCount;
                int selectedIndex = 0;
 	            int iter=0;
                for (int i=0; i< linesCount - 1; i++)
                    {
                        gr.DrawString(text.Substring(selectedIndex, lineTextLength), this.Font, sb, 10, this.Height / 2 + (stringSize.Height + 5)*(i+1));
                        selectedIndex += lineTextLength;
                        iter++;
                    }

                // After the loop, iter equals linesCount-1, so this line lands one row below the
                // loop's lines. It also takes the characters left over by the integer division.
                gr.DrawString(text.Substring(selectedIndex), this.Font, sb, 10, this.Height / 2 + (stringSize.Height + 5) * (iter + 1));

                // A new brush is created and disposed on every paint.
                this.sb.Dispose();
                sb = null;
            }
        }

        private void btb_GestureEvent(object sender, SubiektGTMobile.GesturePlugin.GestureEnum eGesture)
        {
            BitmapTextBox bTextBox = (BitmapTextBox)sender;
            // Any sender other than btbAdres is treated as the port field and asks for integer
            // input.
            string okreslenie = sender == btbAdres ? "Adres serwera" : "Port serwera";
            ResultType resType = sender == btbAdres ? ResultType.mString : ResultType.mInt;
            if (eGesture == SubiektGTMobile.GesturePlugin.GestureEnum.gestClick)
                 SetBitmapTextBox(bTextBox, okreslenie, 200, resType, null); 
            else if (eGesture == SubiektGTMobile.GesturePlugin.GestureEnum.gestTapAndHold)
            {
                 // Tap-and-hold clears the field without opening the editor.
                 bTextBox.FieldValue = "";
            }
       }


        private void test()
        {
            SubiektGTConnection sgtc = null;
            try
            {
                // This message box has a button; clicking it leads to MessageBoxButtonClicked,
                // which aborts this thread.
                TransparentMessageBox.ShowMessageBox(this, "Trwa sprawdzanie parametrów połaczenia...", true, "Przerwij");

                sgtc = new SubiektGTConnection();

                if(sgtc.Connect(ipTmp, portTmp))
                    TransparentMessageBox.ShowDialogMessageBox(this, "Parametry połączenia są poprawne.", 1, "Ok", null);
                else
                    TransparentMessageBox.ShowDialogMessageBox(this, "Parametry połączenia NIE SĄ poprawne", 1, "Ok", null);
            }
            finally
            {
              // Runs whether Connect succeeds, fails or throws, including when the thread is
              // aborted.
              if(sgtc != null)
                  sgtc.closeConnection();
            }
        }

        private void btTestuj_MouseDown(object sender, MouseEventArgs e)
        {
            // Does the same as the F2 key in ConfigurationForm_KeyDown.
            ipTmp = btbAdres.FieldValue;
            portTmp = int.Parse(btbPort.FieldValue==""?"0":btbPort.FieldValue);
            t = new Thread(new ThreadStart(test));
            t.Start();
        }

        public override void MessageBoxButtonClicked()
        {
            t.Abort();
        }

        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            // Closes with Cancel and leaves UserInfo unchanged.
            DialogResult = DialogResult.Cancel;
        }

        private void btZapisz_MouseDown(object sender, MouseEventArgs e)
        {
            // Does the same as the F1 key in ConfigurationForm_KeyDown.
            UserInfo.IP = btbAdres.FieldValue;
            UserInfo.Port = int.Parse(btbPort.FieldValue == "" ? "0" : btbPort.FieldValue);
            UserInfo.Save();
            if (polacz)
                DataProvider.SaveConnSettingsAndConnect(UserInfo.IP, UserInfo.Port);
            DialogResult = DialogResult.OK;
        }
    }
}
