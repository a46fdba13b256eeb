/*
 * Paints like BitmapCheckBox, off-screen and then copied to the screen in one DrawImage, but with
 * the text centred both ways. The Checked setter keeps the group rule by walking the parent's
 * controls, and OnMouseDown sets Checked before the base call raises MouseDown. As a result, a
 * form only has to react to MouseDown, as DokumentKPPodgladForm does with its tabs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SubiektGTMobile
{
    /// <summary>
    /// Tab button drawn on a BitmapProvider slot. Its group is the BitmapRadioButtons of the same
    /// parent: checking one unchecks the others. A tap checks it before MouseDown is raised, so
    /// the screen's handler already sees the new tab.
    /// </summary>
    public class BitmapRadioButton : UserControl
    {
        private string radioButtonText = "";
        private uint radioCheckedInt;
        private uint radioNotCheckedInt;
        private Bitmap radioChecked;
        private Bitmap radioNotChecked;
        private bool isChecked;

        public string RadioButtonText
        {
            get { return radioButtonText; }
            set { radioButtonText = value == null ? "" : value; Invalidate(); }
        }

        public uint RadioChecked
        {
            get { return radioCheckedInt; }
            set { radioChecked = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); radioCheckedInt = value; Invalidate(); }
        }

        public uint RadioNotChecked
        {
            get { return radioNotCheckedInt; }
            set { radioNotChecked = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); radioNotCheckedInt = value; Invalidate(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                // Only checking clears the others. Setting false unchecks just this button, so a
                // group can end up with none checked. Before the control has a parent, no siblings
                // are touched.
                if (value && Parent != null)
                {
                    // Only direct children of the same parent count, so buttons placed on
                    // different panels form separate groups.
                    foreach (Control c in Parent.Controls)
                    {
                        BitmapRadioButton inny = c as BitmapRadioButton;
                        if (inny != null && inny != this && inny.isChecked)
                        {
                            // The sibling's field is written directly and then invalidated, so its
                            // Checked setter and its own group walk are skipped.
                            inny.isChecked = false;
                            inny.Invalidate();
                        }
                    }
                }
                isChecked = value;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A tap on a tab that is already checked leaves it checked; it still raises MouseDown.
            Checked = true;
            base.OnMouseDown(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap bufor = new Bitmap(Width, Height);
            Graphics gr = Graphics.FromImage(bufor);
            Rectangle calosc = new Rectangle(0, 0, Width, Height);
            // With no bitmap for this state, the area is filled with BackColor instead.
            Bitmap tlo = isChecked ? radioChecked : radioNotChecked;
            if (tlo != null)
                gr.DrawImage(tlo, calosc);
            else
            {
                SolidBrush tloPedzel = new SolidBrush(BackColor);
                gr.FillRectangle(tloPedzel, calosc);
                tloPedzel.Dispose();
            }
            SolidBrush pedzel = new SolidBrush(Enabled ? Color.Black : Color.Gray);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            gr.DrawString(radioButtonText, Font, pedzel, new RectangleF(0, 0, Width, Height), format);

            e.Graphics.DrawImage(bufor, 0, 0);
            format.Dispose();
            pedzel.Dispose();
            gr.Dispose();
            bufor.Dispose();
        }
    }
}
