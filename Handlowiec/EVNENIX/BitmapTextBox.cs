using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVNENIX
{
    /// <summary>
    /// Read-only field drawn on a BitmapProvider slot: a caption (FieldName) and a value
    /// (FieldValue). It is not a TextBox; screens edit the value through
    /// MasterForm.SetBitmapTextBox or a picker, started from MouseDown, Click or GestureEvent.
    /// </summary>
    public class BitmapTextBox : UserControl
    {
        private string fieldValue = "";
        private string fieldName = "";
        private string initValue = "";
        private Font nameFont = new Font("Tahoma", 8, FontStyle.Regular);
        private Font valueFont = new Font("Tahoma", 9, FontStyle.Bold);
        private int nameWidth = 100;
        private bool twoRows = true;
        private bool scrollable = true;
        private StringAlignment stringAlignment = StringAlignment.Near;

        private uint pressedInt = 14;
        private uint notPressedInt = 15;
        private uint valueLeftArrowInt;
        private uint valueRightArrowInt;
        private Bitmap pressed;
        private Bitmap notPressed;
        private Bitmap valueLeftArrow;
        private Bitmap valueRightArrow;

        private bool isPressed;
        private SubiektGTMobile.GesturePlugin gesty;
        private SubiektGTMobile.GesturePlugin.GestureDelegate gestureEvent;

        /// <summary>
        /// Never null: null is stored as "", so callers can compare and measure it directly.
        /// </summary>
        public string FieldValue
        {
            get { return fieldValue; }
            set { fieldValue = value == null ? "" : value; Invalidate(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value == null ? "" : value; Invalidate(); }
        }

        /// <summary>
        /// Placeholder drawn in grey while FieldValue is empty.
        /// </summary>
        public string InitValue
        {
            get { return initValue; }
            set { initValue = value == null ? "" : value; Invalidate(); }
        }

        public Font NameFont
        {
            get { return nameFont; }
            set { nameFont = value; Invalidate(); }
        }

        public Font ValueFont
        {
            get { return valueFont; }
            set { valueFont = value; Invalidate(); }
        }

        /// <summary>
        /// Width of the caption column when the caption and value share one row.
        /// </summary>
        public int NameWidth
        {
            get { return nameWidth; }
            set { nameWidth = value; Invalidate(); }
        }

        /// <summary>
        /// True: caption on the upper two fifths, value below it. False: caption left of the
        /// value.
        /// </summary>
        public bool TwoRows
        {
            get { return twoRows; }
            set { twoRows = value; Invalidate(); }
        }

        /// <summary>
        /// True: the value stays on one line, and a value too long for it is cut and framed by the
        /// ValueLeftArrow and ValueRightArrow markers. False: the value wraps inside its area.
        /// </summary>
        public bool Scrollable
        {
            get { return scrollable; }
            set { scrollable = value; Invalidate(); }
        }

        /// <summary>
        /// Horizontal alignment of the value.
        /// </summary>
        public StringAlignment StringAlignment
        {
            get { return stringAlignment; }
            set { stringAlignment = value; Invalidate(); }
        }

        public uint Pressed
        {
            get { return pressedInt; }
            set { pressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); pressedInt = value; }
        }

        public uint NotPressed
        {
            get { return notPressedInt; }
            set { notPressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); notPressedInt = value; }
        }

        /// <summary>
        /// Marker slots for a cut value; 0 means no marker.
        /// </summary>
        public uint ValueLeftArrow
        {
            get { return valueLeftArrowInt; }
            set { valueLeftArrow = value == 0 ? null : SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); valueLeftArrowInt = value; }
        }

        public uint ValueRightArrow
        {
            get { return valueRightArrowInt; }
            set { valueRightArrow = value == 0 ? null : SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); valueRightArrowInt = value; }
        }

        /// <summary>
        /// Stylus gestures on the field. The GesturePlugin is installed on the first subscriber,
        /// so fields nobody listens to do not track the stylus.
        /// </summary>
        public event SubiektGTMobile.GesturePlugin.GestureDelegate GestureEvent
        {
            add
            {
                if (gesty == null)
                {
                    gesty = new SubiektGTMobile.GesturePlugin();
                    gesty.m_delegate = new SubiektGTMobile.GesturePlugin.GestureDelegate(OnGesture);
                    gesty.Install(this);
                }
                gestureEvent += value;
            }
            remove { gestureEvent -= value; }
        }

        private void OnGesture(object sender, SubiektGTMobile.GesturePlugin.GestureEnum eGesture)
        {
            if (gestureEvent != null)
                gestureEvent(this, eGesture);
        }

        public BitmapTextBox()
        {
            pressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(pressedInt);
            notPressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(notPressedInt);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            isPressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            isPressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap bufor = new Bitmap(Width, Height);
            Graphics gr = Graphics.FromImage(bufor);
            Rectangle calosc = new Rectangle(0, 0, Width, Height);
            Bitmap tlo = isPressed ? pressed : notPressed;
            if (tlo != null)
                gr.DrawImage(tlo, calosc);
            else
            {
                SolidBrush tloPedzel = new SolidBrush(BackColor);
                gr.FillRectangle(tloPedzel, calosc);
                tloPedzel.Dispose();
            }

            RectangleF nazwa;
            RectangleF wartosc;
            if (twoRows)
            {
                nazwa = new RectangleF(4, 0, Width - 8, Height * 2 / 5);
                wartosc = new RectangleF(4, Height * 2 / 5, Width - 8, Height - Height * 2 / 5);
            }
            else
            {
                nazwa = new RectangleF(4, 0, nameWidth - 4, Height);
                wartosc = new RectangleF(nameWidth, 0, Width - nameWidth - 4, Height);
            }

            SolidBrush pedzel = new SolidBrush(Enabled ? Color.Black : Color.Gray);
            SolidBrush szary = new SolidBrush(Color.Gray);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;
            format.FormatFlags = StringFormatFlags.NoWrap;
            gr.DrawString(fieldName, nameFont, pedzel, nazwa, format);

            string tekst = fieldValue.Length > 0 ? fieldValue : initValue;
            format.Alignment = stringAlignment;
            if (!scrollable)
                format.FormatFlags = 0;
            else if (gr.MeasureString(tekst, valueFont).Width > wartosc.Width)
            {
                // A cut value is framed by the two marker bitmaps, each as wide as it is tall.
                int w = (int)wartosc.Height;
                if (valueLeftArrow != null)
                {
                    gr.DrawImage(valueLeftArrow, new Rectangle((int)wartosc.Left, (int)wartosc.Top, w, w));
                    wartosc.X += w;
                    wartosc.Width -= w;
                }
                if (valueRightArrow != null)
                {
                    wartosc.Width -= w;
                    gr.DrawImage(valueRightArrow, new Rectangle((int)wartosc.Right, (int)wartosc.Top, w, w));
                }
            }
            gr.DrawString(tekst, valueFont, fieldValue.Length > 0 ? pedzel : szary, wartosc, format);

            e.Graphics.DrawImage(bufor, 0, 0);
            format.Dispose();
            szary.Dispose();
            pedzel.Dispose();
            gr.Dispose();
            bufor.Dispose();
        }
    }
}
