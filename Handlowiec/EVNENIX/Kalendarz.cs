using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVNENIX
{
    /// <summary>
    /// Date picker: a month calendar opened on a given day. OK stores the chosen day in Date and
    /// closes with OK; the back button closes with Cancel and leaves Date as it was.
    /// </summary>
    public class Kalendarz : MasterForm
    {
        private MonthCalendar kalendarz;
        private ColorButton btOK;
        private DateTime data = DateTime.Today;

        public Kalendarz()
        {
            InitializeComponent();
            SetTitle("Kalendarz");
            // Mono draws the days with LineLimit into cells lower than libgdiplus' line, which
            // hides every day number; without LineLimit they show.
            System.Reflection.FieldInfo format = typeof(MonthCalendar).GetField("centered_format", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (format != null)
                ((StringFormat)format.GetValue(kalendarz)).FormatFlags &= ~StringFormatFlags.LineLimit;
        }

        /// <summary>
        /// The chosen day, without a time of day.
        /// </summary>
        public DateTime Date
        {
            get { return data; }
        }

        /// <summary>
        /// A day outside the calendar's range opens it on today.
        /// </summary>
        public DialogResult ShowDialog(DateTime date)
        {
            DateTime dzien = date.Date;
            if (dzien < kalendarz.MinDate || dzien > kalendarz.MaxDate)
                dzien = DateTime.Today;
            kalendarz.SetDate(dzien);
            return ShowDialog();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            data = kalendarz.SelectionStart.Date;
            DialogResult = DialogResult.OK;
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.kalendarz = new MonthCalendar();
            this.btOK = new ColorButton();
            this.SuspendLayout();
            this.btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.btPowrot.Click += new EventHandler(this.btPowrot_Click);

            this.kalendarz.Location = new Point(0, 50);
            this.kalendarz.MaxSelectionCount = 1;
            this.kalendarz.Name = "kalendarz";

            this.btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btOK.ButtonText = "OK";
            this.btOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.btOK.Location = new Point(0, 272);
            this.btOK.Name = "btOK";
            this.btOK.NotPressed = 20;
            this.btOK.Pressed = 21;
            this.btOK.Size = new Size(240, 48);
            this.btOK.Click += new EventHandler(this.btOK_Click);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.kalendarz);
            this.Controls.Add(this.btOK);
            this.Name = "Kalendarz";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
