/*
 * Each paint draws the bitmap for the current state and the text into an off-screen bitmap, then
 * copies that to the screen in one DrawImage. The BitmapProvider slot numbers are the public face
 * of the control: setting one loads its bitmap through BitmapProvider.Obrazek, and every setter
 * calls Invalidate, so the change shows on the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SubiektGTMobile
{
    /// <summary>
    /// Check box drawn on a BitmapProvider slot with its text on the left. A tap toggles it and
    /// then raises Click, so Click handlers see the new state and MouseDown handlers the old one.
    /// </summary>
    public class BitmapCheckBox : UserControl
    {
        private string checkBoxText = "";
        private uint checkCheckedInt;
        /// <summary>
        /// The slot numbers only serve the getters; painting uses the loaded bitmaps below.
        /// </summary>
        private uint checkNotCheckedInt;
        private Bitmap checkChecked;
        private Bitmap checkNotChecked;
        private bool isChecked;

        public string CheckBoxText
        {
            get { return checkBoxText; }
            // Null is stored as an empty string, so DrawString always gets a string.
            set { checkBoxText = value == null ? "" : value; Invalidate(); }
        }

        public uint CheckChecked
        {
            get { return checkCheckedInt; }
            set { checkChecked = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); checkCheckedInt = value; Invalidate(); }
        }

        public uint CheckNotChecked
        {
            get { return checkNotCheckedInt; }
            set { checkNotChecked = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); checkNotCheckedInt = value; Invalidate(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            // Toggling before base.OnClick is what lets Click handlers read the new state.
            Checked = !isChecked;
            base.OnClick(e);
        }

        /// <summary>
        /// Left empty because OnPaint covers the whole client area, so erasing first would only add
        /// flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap bufor = new Bitmap(Width, Height);
            Graphics gr = Graphics.FromImage(bufor);
            Rectangle calosc = new Rectangle(0, 0, Width, Height);
            Bitmap tlo = isChecked ? checkChecked : checkNotChecked;
            // With no bitmap loaded for this state, the area is filled with BackColor instead.
            if (tlo != null)
                gr.DrawImage(tlo, calosc);
            else
            {
                SolidBrush tloPedzel = new SolidBrush(BackColor);
                gr.FillRectangle(tloPedzel, calosc);
                tloPedzel.Dispose();
            }
            // A disabled box keeps its bitmap and only greys its text.
            SolidBrush pedzel = new SolidBrush(Enabled ? Color.Black : Color.Gray);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            // The text starts 6 pixels in from the left and is centred vertically over the full
            // height.
            gr.DrawString(checkBoxText, Font, pedzel, new RectangleF(6, 0, Width - 6, Height), format);

            e.Graphics.DrawImage(bufor, 0, 0);
            format.Dispose();
            pedzel.Dispose();
            gr.Dispose();
            bufor.Dispose();
        }
    }
}
