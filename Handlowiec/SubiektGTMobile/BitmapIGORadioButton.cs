using System;
using System.Drawing;
using System.Windows.Forms;

namespace SubiektGTMobile
{
    /// <summary>
    /// Selector of one item from a list: the left half of the control is drawn on the Left*
    /// slots and steps back, the right half on the Right* slots and steps forward, wrapping round
    /// at either end; the current item is written across the middle. A tap changes the item
    /// before MouseDown is raised, so the screen's handler already sees the new item.
    /// </summary>
    public class BitmapIGORadioButton : UserControl
    {
        private string[] items = new string[0];
        private int indeks;
        /// <summary>
        /// CurrentItem as last set; it is what CurrentItem returns while the list is empty
        /// (designers set it before Items).
        /// </summary>
        private string tekst = "";

        private uint leftNotPressedInt;
        private uint leftPressedInt;
        private uint rightNotPressedInt;
        private uint rightPressedInt;
        private Bitmap leftNotPressed;
        private Bitmap leftPressed;
        private Bitmap rightNotPressed;
        private Bitmap rightPressed;
        /// <summary>
        /// -1 left half pressed, 1 right half pressed, 0 none.
        /// </summary>
        private int wcisniety;

        /// <summary>
        /// A new list starts at its first item; a screen that wants another one sets CurrentItem
        /// or CurrentItemId after Items.
        /// </summary>
        public string[] Items
        {
            get { return items; }
            set
            {
                items = value == null ? new string[0] : value;
                indeks = 0;
                Invalidate();
            }
        }

        /// <summary>
        /// The current item's text. Setting a text the list does not hold leaves the position as
        /// it is.
        /// </summary>
        public string CurrentItem
        {
            get { return indeks < items.Length ? items[indeks] : tekst; }
            set
            {
                tekst = value == null ? "" : value;
                int nr = Array.IndexOf(items, tekst);
                if (nr >= 0)
                    indeks = nr;
                Invalidate();
            }
        }

        /// <summary>
        /// The current item's index in Items; an index outside the list is ignored.
        /// </summary>
        public int CurrentItemId
        {
            get { return indeks; }
            set
            {
                if (value >= 0 && value < items.Length)
                {
                    indeks = value;
                    tekst = items[value];
                }
                Invalidate();
            }
        }

        public uint LeftNotPressed
        {
            get { return leftNotPressedInt; }
            set { leftNotPressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); leftNotPressedInt = value; Invalidate(); }
        }

        public uint LeftPressed
        {
            get { return leftPressedInt; }
            set { leftPressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); leftPressedInt = value; Invalidate(); }
        }

        public uint RightNotPressed
        {
            get { return rightNotPressedInt; }
            set { rightNotPressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); rightNotPressedInt = value; Invalidate(); }
        }

        public uint RightPressed
        {
            get { return rightPressedInt; }
            set { rightPressed = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(value); rightPressedInt = value; Invalidate(); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled && items.Length > 0)
            {
                wcisniety = e.X < Width / 2 ? -1 : 1;
                CurrentItemId = (indeks + wcisniety + items.Length) % items.Length;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            wcisniety = 0;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// The Paint event is raised after the control has drawn itself, so a screen's handler
        /// draws on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap bufor = new Bitmap(Width, Height);
            Graphics gr = Graphics.FromImage(bufor);
            SolidBrush tloPedzel = new SolidBrush(BackColor);
            gr.FillRectangle(tloPedzel, 0, 0, Width, Height);
            tloPedzel.Dispose();
            Rysuj(gr, wcisniety == -1 ? leftPressed : leftNotPressed, new Rectangle(0, 0, Width / 2, Height));
            Rysuj(gr, wcisniety == 1 ? rightPressed : rightNotPressed, new Rectangle(Width / 2, 0, Width - Width / 2, Height));

            SolidBrush pedzel = new SolidBrush(Enabled ? ForeColor : Color.Gray);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            gr.DrawString(CurrentItem, Font, pedzel, new RectangleF(0, 0, Width, Height), format);

            e.Graphics.DrawImage(bufor, 0, 0);
            format.Dispose();
            pedzel.Dispose();
            gr.Dispose();
            bufor.Dispose();
            base.OnPaint(e);
        }

        private static void Rysuj(Graphics gr, Bitmap obrazek, Rectangle cel)
        {
            if (obrazek != null)
                gr.DrawImage(obrazek, cel);
        }
    }
}
