/*
 * Shows a modal editor for serial printer settings on a 240 by 320 form and returns the chosen
 * port through the Port property. ShowDialog(port) stores the given or a new port in Port, writes
 * each setting into a field as text, and shows the form. Clicking a field runs btb_Click, which
 * opens either the shared list picker or text entry and writes the result back as text. OK parses
 * every field into a fresh SerialPort and saves the sending mode in shared app settings, while
 * Back closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using EVNENIX;
using SubiektGTMobile.Properties;
using SubiektGTMobile;

namespace SubiektGTMobile
{
    /// <summary>
    /// Form for editing serial printer settings. ShowDialog fills the fields from a port, and OK
    /// builds a new SerialPort from the fields into Port.
    /// </summary>
    public class KonfiguracjaPortu : EVNENIX.MasterForm
    {
        private IContainer components;
        private ColorButton colorButton1;
        /// <summary>
        /// Each field holds its setting only as text in FieldValue, which colorButton1_Click parses
        /// back into port properties.
        /// </summary>
        private BitmapTextBox btbPort;
        private BitmapTextBox btbPredkosc;
        private BitmapTextBox btbParzystosc;
        private BitmapTextBox btbStop;
        private BitmapTextBox btbDane;
        private BitmapTextBox btbTimeout;
        private BitmapTextBox btbTransmisja;

        /// <summary>
        /// After ShowDialog this is the passed port or a new one. After OK it is the SerialPort
        /// built from the fields.
        /// </summary>
        public SerialPort Port { get; set; }

        public KonfiguracjaPortu()
        {
            InitializeComponent();
            // Parity and sending mode share one row, each half the form width, with the sending
            // mode in the right half. Width is recomputed here so the split follows the actual
            // form width.
            btbParzystosc.Width = Width / 2;
            btbTransmisja.Width = Width / 2;
            btbTransmisja.Location = new Point(Width / 2, btbTransmisja.Location.Y);
        }

        public DialogResult ShowDialog(SerialPort port)
        {
            this.SetTitle("Ustawienia portu");
            // With no port given, a fresh SerialPort gets a 60-second write timeout, matching the
            // designer default "60" in the timeout field.
            Port = port == null ? new SerialPort() : port;
            if (port == null) { Port.WriteTimeout = 60000; }

            btbPort.FieldValue = Port.PortName;
            btbPredkosc.FieldValue = Port.BaudRate.ToString();
            btbDane.FieldValue = Port.DataBits.ToString();
            // StopBits and Parity are shown by enum name, such as One or None, which the
            // case-insensitive Enum.Parse on OK reads back.
            btbStop.FieldValue = Port.StopBits.ToString();
            btbParzystosc.FieldValue = Port.Parity.ToString();
            // WriteTimeout is in milliseconds but shown in whole seconds. Integer division
            // truncates, so 60000 shows "60" and 1500 shows "1".
            btbTimeout.FieldValue = (Port.WriteTimeout / 1000).ToString();
            // True means the whole text is sent at once. The label strings must match those in
            // btb_Click and colorButton1_Click.
            btbTransmisja.FieldValue = EVNENIX.AppCode.Settings.SposobTransmisji ? "Całość od razu" : "Podział na bajty";
            // The handlers close the form by setting DialogResult, so this returns OK or Cancel.
            return base.ShowDialog();
        }

        #region EventHandlers

        private void btPowrot_Click(object sender, EventArgs e)
        {
            // Port keeps the value set in ShowDialog, so a cancelled edit leaves the caller's port
            // as it was.
            DialogResult = DialogResult.Cancel;
        }

        private void colorButton1_Click(object sender, EventArgs e)
        {
            // A new SerialPort replaces Port and the port passed to ShowDialog is not changed, so
            // callers must read Port after OK.
            Port = new SerialPort();

            // Port has already been replaced at this point. With an empty port field the message
            // shows and the form stays open, but Port holds a new port with none of the field
            // values.
            if (string.IsNullOrEmpty(btbPort.FieldValue))
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy podać port.", 1, "Ok", null);
                return;
            }

            Port.PortName = btbPort.FieldValue;
            // Parity and stop bits are parsed by enum name, ignoring case. The fields hold names
            // from ToString or the picker lists.
            Port.Parity = (Parity)Enum.Parse(typeof(Parity), btbParzystosc.FieldValue, true);
            Port.BaudRate = Int32.Parse(btbPredkosc.FieldValue);

            Port.DataBits = Int32.Parse(btbDane.FieldValue);
            Port.StopBits = (StopBits)Enum.Parse(typeof(StopBits), btbStop.FieldValue, true);
            // Seconds back to milliseconds: 60 becomes 60000.
            Port.WriteTimeout = Int32.Parse(btbTimeout.FieldValue) * 1000;
            
            // The mode is stored in shared app settings, not on the port. It is decided by exact
            // label text, so both labels must stay identical everywhere.
            EVNENIX.AppCode.Settings.SposobTransmisji = btbTransmisja.FieldValue.Equals("Całość od razu");

            // This is reached only if every parse above succeeded. Setting DialogResult closes the
            // modal form with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// One handler for all fields. List fields open the picker and change only on OK. Port and
        /// timeout open text entry.
        /// </summary>
        private void btb_Click(object sender, EventArgs e)
        {
            // One shared picker serves every list field. Its DialogResult and Value are read right
            // after its ShowDialog returns.
            GridComboBox combo = EVNENIX.Forms.ComboBox;
            if (sender == btbPredkosc)
            {
                combo.ShowDialog("Prędkość transmisji", new object[] {110, 150, 300, 600, 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200, 128000, 256000}, false);
                // On Cancel the field keeps its old value. The return only ends the handler early.
                if (combo.DialogResult == DialogResult.OK) { btbPredkosc.FieldValue = combo.Value; return; }
            }
            else if (sender == btbParzystosc)
            {
                // The picked Value goes into the field, and colorButton1_Click parses it by enum
                // name, so the items must stay Parity members.
                combo.ShowDialog("Parzystość", new object[] { Parity.None, Parity.Even, Parity.Mark, Parity.Odd, Parity.Space }, false);
                if (combo.DialogResult == DialogResult.OK) { btbParzystosc.FieldValue = combo.Value; return; }
            }
            else if (sender == btbDane)
            {
                combo.ShowDialog("Ilość bitów danych", new object[] { 5, 6, 7, 8 }, false);
                if (combo.DialogResult == DialogResult.OK) { btbDane.FieldValue = combo.Value; return; }
            }
            else if (sender == btbStop)
            {
                combo.ShowDialog("Ilość bitów stopu", new object[] { StopBits.One, StopBits.OnePointFive, StopBits.Two }, false);
                if (combo.DialogResult == DialogResult.OK) { btbStop.FieldValue = combo.Value; return; }
            }
            else if (sender == btbTransmisja)
            {
                combo.ShowDialog("Sposób transmisji", new object[] { "Całość od razu", "Podział na bajty" }, false);
                if (combo.DialogResult == DialogResult.OK) { btbTransmisja.FieldValue = combo.Value; return; }
            }
            else if (sender == btbPort)
            {
                SetBitmapTextBox(btbPort, "Port drukarki", 255, ResultType.mString, null);
                return;
            }
            else if (sender == btbTimeout)
            {
                // The validator accepts only a whole number above zero. "30" passes, while "0",
                // "-5", "abc" and values too large for Int32 fail, because Parse throws into the
                // catch.
                SetBitmapTextBox(
                    btbTimeout,
                    "Opóźnienie (s)",
                    255,
                    ResultType.mInt,
                    delegate(string s)
                        {
                            try
                            {
                                Int32 d = Int32.Parse(s);
                                return (d > 0);
                            }
                            catch { return false; }
                        });
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form releases its own resources after the designer components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fields sit in 40-pixel rows: port at 40, speed at 80, parity and mode sharing 120, data
        /// bits at 160, stop bits at 200, timeout at 240 and OK at 280. Each SetChildIndex(…, 0)
        /// brings a control to the front, so the last one called ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            colorButton1 = new ColorButton();
            btbPort = new BitmapTextBox();
            btbPredkosc = new BitmapTextBox();
            btbParzystosc = new BitmapTextBox();
            btbStop = new BitmapTextBox();
            btbDane = new BitmapTextBox();
            btbTimeout = new BitmapTextBox();
            btbTransmisja = new BitmapTextBox();
            SuspendLayout();
            // 
            // btPowrot
            // 
            btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btPowrot.Click += new EventHandler(btPowrot_Click);
            // 
            // colorButton1
            // 
            colorButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            colorButton1.BackColor = Color.White;
            colorButton1.ButtonText = "OK";
            colorButton1.ButtonTextSecondLine = "";
            colorButton1.Location = new Point(0, 280);
            colorButton1.Name = "colorButton1";
            colorButton1.NotPressed = 9;
            colorButton1.Pressed = 8;
            colorButton1.Size = new Size(240, 40);
            colorButton1.TabIndex = 149;
            colorButton1.Click += new EventHandler(colorButton1_Click);
            // 
            // btbPort
            // 
            btbPort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btbPort.BackColor = Color.LightSteelBlue;
            btbPort.FieldName = "Port:";
            btbPort.FieldValue = "";
            btbPort.InitValue = "<kliknij, aby ustawić>";
            btbPort.Location = new Point(0, 40);
            btbPort.Name = "btbPort";
            btbPort.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbPort.NameWidth = 100;
            btbPort.NotPressed = 15;
            btbPort.Pressed = 14;
            btbPort.Scrollable = true;
            btbPort.Size = new Size(240, 40);
            btbPort.StringAlignment = StringAlignment.Near;
            btbPort.TabIndex = 161;
            btbPort.TwoRows = true;
            btbPort.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbPort.ValueLeftArrow = 0;
            btbPort.ValueRightArrow = 0;
            btbPort.Click += new EventHandler(btb_Click);
            // 
            // btbPredkosc
            // 
            btbPredkosc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btbPredkosc.BackColor = Color.LightSteelBlue;
            btbPredkosc.FieldName = "Prędkość transmisji:";
            btbPredkosc.FieldValue = "";
            btbPredkosc.InitValue = "<kliknij, aby ustawić>";
            btbPredkosc.Location = new Point(0, 80);
            btbPredkosc.Name = "btbPredkosc";
            btbPredkosc.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbPredkosc.NameWidth = 100;
            btbPredkosc.NotPressed = 15;
            btbPredkosc.Pressed = 14;
            btbPredkosc.Scrollable = true;
            btbPredkosc.Size = new Size(240, 40);
            btbPredkosc.StringAlignment = StringAlignment.Near;
            btbPredkosc.TabIndex = 162;
            btbPredkosc.TwoRows = true;
            btbPredkosc.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbPredkosc.ValueLeftArrow = 0;
            btbPredkosc.ValueRightArrow = 0;
            btbPredkosc.Click += new EventHandler(btb_Click);
            // 
            // btbParzystosc
            // 
            btbParzystosc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btbParzystosc.BackColor = Color.LightSteelBlue;
            btbParzystosc.FieldName = "Parzystość:";
            btbParzystosc.FieldValue = "";
            btbParzystosc.InitValue = "<kliknij, aby ustawić>";
            btbParzystosc.Location = new Point(0, 120);
            btbParzystosc.Name = "btbParzystosc";
            btbParzystosc.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbParzystosc.NameWidth = 100;
            btbParzystosc.NotPressed = 15;
            btbParzystosc.Pressed = 14;
            btbParzystosc.Scrollable = true;
            btbParzystosc.Size = new Size(120, 40);
            btbParzystosc.StringAlignment = StringAlignment.Near;
            btbParzystosc.TabIndex = 163;
            btbParzystosc.TwoRows = true;
            btbParzystosc.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbParzystosc.ValueLeftArrow = 0;
            btbParzystosc.ValueRightArrow = 0;
            btbParzystosc.Click += new EventHandler(btb_Click);
            // 
            // btbStop
            // 
            btbStop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btbStop.BackColor = Color.LightSteelBlue;
            btbStop.FieldName = "Ilość bitów stopu:";
            btbStop.FieldValue = "";
            btbStop.InitValue = "<kliknij, aby ustawić>";
            btbStop.Location = new Point(0, 200);
            btbStop.Name = "btbStop";
            btbStop.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbStop.NameWidth = 100;
            btbStop.NotPressed = 15;
            btbStop.Pressed = 14;
            btbStop.Scrollable = true;
            btbStop.Size = new Size(240, 40);
            btbStop.StringAlignment = StringAlignment.Near;
            btbStop.TabIndex = 165;
            btbStop.TwoRows = true;
            btbStop.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbStop.ValueLeftArrow = 0;
            btbStop.ValueRightArrow = 0;
            btbStop.Click += new EventHandler(btb_Click);
            // 
            // btbDane
            // 
            btbDane.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btbDane.BackColor = Color.LightSteelBlue;
            btbDane.FieldName = "Ilość bitów danych:";
            btbDane.FieldValue = "";
            btbDane.InitValue = "<kliknij, aby ustawić>";
            btbDane.Location = new Point(0, 160);
            btbDane.Name = "btbDane";
            btbDane.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbDane.NameWidth = 100;
            btbDane.NotPressed = 15;
            btbDane.Pressed = 14;
            btbDane.Scrollable = true;
            btbDane.Size = new Size(240, 40);
            btbDane.StringAlignment = StringAlignment.Near;
            btbDane.TabIndex = 164;
            btbDane.TwoRows = true;
            btbDane.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbDane.ValueLeftArrow = 0;
            btbDane.ValueRightArrow = 0;
            btbDane.Click += new EventHandler(btb_Click);
            // 
            // btbTimeout
            // 
            btbTimeout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btbTimeout.BackColor = Color.LightSteelBlue;
            btbTimeout.FieldName = "Czas oczekiwania - timeout (sekundy):";
            btbTimeout.FieldValue = "60";
            btbTimeout.InitValue = "<kliknij, aby ustawić>";
            btbTimeout.Location = new Point(0, 240);
            btbTimeout.Name = "btbTimeout";
            btbTimeout.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbTimeout.NameWidth = 100;
            btbTimeout.NotPressed = 15;
            btbTimeout.Pressed = 14;
            btbTimeout.Scrollable = true;
            btbTimeout.Size = new Size(240, 40);
            btbTimeout.StringAlignment = StringAlignment.Near;
            btbTimeout.TabIndex = 166;
            btbTimeout.TwoRows = true;
            btbTimeout.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbTimeout.ValueLeftArrow = 0;
            btbTimeout.ValueRightArrow = 0;
            btbTimeout.Click += new EventHandler(btb_Click);
            // 
            // btbTransmisja
            // 
            btbTransmisja.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btbTransmisja.BackColor = Color.LightSteelBlue;
            btbTransmisja.FieldName = "Sposób transmisji:";
            btbTransmisja.FieldValue = "";
            btbTransmisja.InitValue = "<kliknij, aby ustawić>";
            btbTransmisja.Location = new Point(120, 120);
            btbTransmisja.Name = "btbTransmisja";
            btbTransmisja.NameFont = new Font("Tahoma", 8F, FontStyle.Regular);
            btbTransmisja.NameWidth = 100;
            btbTransmisja.NotPressed = 15;
            btbTransmisja.Pressed = 14;
            btbTransmisja.Scrollable = true;
            btbTransmisja.Size = new Size(120, 40);
            btbTransmisja.StringAlignment = StringAlignment.Near;
            btbTransmisja.TabIndex = 167;
            btbTransmisja.TwoRows = true;
            btbTransmisja.ValueFont = new Font("Tahoma", 9F, FontStyle.Bold);
            btbTransmisja.ValueLeftArrow = 0;
            btbTransmisja.ValueRightArrow = 0;
            btbTransmisja.Click += new EventHandler(btb_Click);
            // 
            // KonfiguracjaPortu
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Lavender;
            ClientSize = new Size(240, 320);
            Controls.Add(btbTransmisja);
            Controls.Add(btbTimeout);
            Controls.Add(btbStop);
            Controls.Add(btbDane);
            Controls.Add(btbParzystosc);
            Controls.Add(btbPredkosc);
            Controls.Add(btbPort);
            Controls.Add(colorButton1);
            Location = new Point(0, 0);
            Name = "KonfiguracjaPortu";
            Text = "TransakcjaWidok";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panelTytul, 0);
            Controls.SetChildIndex(btPowrot, 0);
            Controls.SetChildIndex(colorButton1, 0);
            Controls.SetChildIndex(btbPort, 0);
            Controls.SetChildIndex(btbPredkosc, 0);
            Controls.SetChildIndex(btbParzystosc, 0);
            Controls.SetChildIndex(btbDane, 0);
            Controls.SetChildIndex(btbStop, 0);
            Controls.SetChildIndex(btbTimeout, 0);
            Controls.SetChildIndex(btbTransmisja, 0);
            ResumeLayout(false);
        }
    }
}
