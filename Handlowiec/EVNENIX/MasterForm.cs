using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX.AppCode;

namespace EVNENIX
{
    /// <summary>
    /// Base of every screen: a 40-high title strip with the back button on its left, and the entry
    /// of field values through the on-screen keyboard. The constructor reads no Forms field,
    /// because Forms builds the keyboard, a MasterForm, in its static constructor.
    /// </summary>
    public class MasterForm : Form
    {
        /// <summary>
        /// Back button (navigation arrow, slots 16 and 17). Screens attach their own handlers.
        /// </summary>
        protected ColorButton btPowrot;
        /// <summary>
        /// Title strip (slot 33) right of the back button; SetTitle draws on it.
        /// </summary>
        protected Panel panelTytul;

        private string tytul = "";
        private string podtytul = "";

        /// <summary>
        /// Both controls are in Controls before the screen's InitializeComponent runs, so its
        /// SetChildIndex calls find them. Positions are in design units (240 x 320); the screen's
        /// own autoscaling scales them with the rest.
        /// </summary>
        public MasterForm()
        {
            btPowrot = new ColorButton();
            panelTytul = new Panel();
            this.SuspendLayout();
            this.ClientSize = new Size(240, 320);
            // A screen fills the device's display from its top left corner.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
            // As on the device, no caption or frame: the screen's Height is its client height.
            this.FormBorderStyle = FormBorderStyle.None;

            btPowrot.Location = new Point(0, 0);
            btPowrot.Name = "btPowrot";
            btPowrot.NotPressed = 16;
            btPowrot.Pressed = 17;
            btPowrot.Size = new Size(44, 40);
            btPowrot.TabIndex = 0;

            panelTytul.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelTytul.Location = new Point(44, 0);
            panelTytul.Name = "panelTytul";
            panelTytul.Size = new Size(196, 40);
            panelTytul.Paint += new PaintEventHandler(panelTytul_Paint);

            this.Controls.Add(btPowrot);
            this.Controls.Add(panelTytul);
            this.ResumeLayout(false);
        }

        public void SetTitle(string title)
        {
            SetTitle(title, null);
        }

        /// <summary>
        /// The subtitle goes on a second, smaller line; null or empty leaves one line.
        /// </summary>
        public void SetTitle(string title, string subtitle)
        {
            tytul = title == null ? "" : title;
            podtytul = subtitle == null ? "" : subtitle;
            panelTytul.Invalidate();
        }

        private void panelTytul_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle cel = panelTytul.ClientRectangle;
            Bitmap tlo = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(33);
            if (tlo != null)
                g.DrawImage(tlo, cel);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            SolidBrush pedzel = new SolidBrush(panelTytul.ForeColor);
            Font pogrubiona = new Font("Tahoma", 10, FontStyle.Bold);
            if (podtytul.Length == 0)
            {
                g.DrawString(tytul, pogrubiona, pedzel, new RectangleF(0, 0, cel.Width, cel.Height), format);
            }
            else
            {
                Font mala = new Font("Tahoma", 8, FontStyle.Regular);
                g.DrawString(tytul, pogrubiona, pedzel, new RectangleF(0, 0, cel.Width, cel.Height / 2), format);
                g.DrawString(podtytul, mala, pedzel, new RectangleF(0, cel.Height / 2, cel.Width, cel.Height / 2), format);
                mala.Dispose();
            }
            pogrubiona.Dispose();
            pedzel.Dispose();
            format.Dispose();
        }

        /// <summary>
        /// Mono's X11 driver raises Activated only through a window manager; without one (Xvfb)
        /// a screen that is shown raises it itself.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Form.ActiveForm != this)
                OnActivated(e);
        }

        /// <summary>
        /// TransparentMsgBox calls this on its parent when the button of a non-modal message is
        /// pressed. Screens that show such a button override it.
        /// </summary>
        public virtual void MessageBoxButtonClicked()
        {
        }

        /// <summary>
        /// Takes the focus off the control being edited, back to the form itself.
        /// </summary>
        public void GetFocus()
        {
            this.ActiveControl = null;
            this.Focus();
        }

        /// <summary>
        /// Ends the program: stops the connection, saves the settings, closes the local database,
        /// then closes every form.
        /// </summary>
        public void CloseApplication()
        {
            try
            {
                if (DataProvider.ConnProvider != null)
                    DataProvider.ConnProvider.Disconnect();
                DataProvider.Close();
            }
            finally
            {
                bool modalny = Modal;
                Application.Exit();
                // Under Mono, Application.Exit on a modal screen ends only that screen's message
                // loop; the main loop would wait on with no window left.
                if (modalny)
                    Environment.Exit(0);
            }
        }

        public bool SetBitmapTextBox(BitmapTextBox box, string caption, int maxLength, ResultType type)
        {
            return SetBitmapTextBox(box, caption, maxLength, type, null);
        }

        /// <summary>
        /// Opens the keyboard on the box's value and writes the confirmed value back. A value the
        /// validator refuses is reported and the keyboard opens again on it. Returns false when
        /// the keyboard is cancelled.
        /// </summary>
        public bool SetBitmapTextBox(BitmapTextBox box, string caption, int maxLength, ResultType type, Predicate<string> validator)
        {
            string wartosc = Edytuj(caption, box.FieldValue, maxLength, type, validator);
            if (wartosc == null)
                return false;
            box.FieldValue = wartosc;
            return true;
        }

        public void SetTextBox(TextBox box, string caption, int maxLength, ResultType type)
        {
            string wartosc = Edytuj(caption, box.Text, maxLength, type, null);
            if (wartosc != null)
                box.Text = wartosc;
        }

        /// <summary>
        /// Returns the confirmed value as text, or null when cancelled. A decimal comes back with
        /// two decimal places in the program's culture, e.g. "1 234,50"; for an integer or a text
        /// maxLength is the number of characters the keyboard takes.
        /// </summary>
        private string Edytuj(string caption, string wartosc, int maxLength, ResultType type, Predicate<string> validator)
        {
            Keyboard keyboard = Forms.Keyboard;
            keyboard.Owner = this;
            while (true)
            {
                DialogResult wynik;
                if (type == ResultType.mDecimal)
                    wynik = keyboard.ShowDialogDecimal(caption, wartosc, 2);
                else if (type == ResultType.mInt)
                    wynik = keyboard.ShowDialogInt(caption, wartosc, maxLength);
                else
                    wynik = keyboard.ShowDialogString(caption, wartosc, maxLength, KeyboardType.LETTERS);
                if (wynik != DialogResult.OK)
                    return null;

                if (type == ResultType.mDecimal)
                    wartosc = keyboard.resultDecimal.ToString("N2", Globals.ci);
                else if (type == ResultType.mInt)
                    wartosc = keyboard.resultInt.ToString();
                else
                    wartosc = keyboard.result;

                if (validator == null || validator(wartosc))
                    return wartosc;
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Niepoprawna wartość: " + wartosc, 1, "Ok", null);
            }
        }
    }
}
