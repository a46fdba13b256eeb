using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX.AppCode;

namespace EVNENIX
{
    /// <summary>
    /// Holder of the pop-up menu control and its event arguments. It is a class, not a namespace,
    /// so "using EVNENIX;" is enough to write menuTest.ContextMenu.
    /// </summary>
    public static class menuTest
    {
        public class ContextMenuEventArgs : EventArgs
        {
            private int nr;
            private string wartosc;

            public ContextMenuEventArgs(int nr, string wartosc)
            {
                this.nr = nr;
                this.wartosc = wartosc;
            }

            /// <summary>
            /// Index of the chosen item in the array given to SetItems.
            /// </summary>
            public int SelecedItemNr
            {
                get { return nr; }
            }

            /// <summary>
            /// Text of the chosen item.
            /// </summary>
            public string SelectedItemValue
            {
                get { return wartosc; }
            }
        }

        /// <summary>
        /// Pop-up list of items drawn on BitmapProvider slots, one item per 40 design pixels, with a
        /// separator line after the items listed in Separators. A tap on an item, or Enter on the
        /// item chosen with the arrow keys, hides the menu and raises itemSelected.
        /// </summary>
        public class ContextMenu : Control
        {
            public delegate void ContextMenuDelegate(object sender, ContextMenuEventArgs e);

            public event ContextMenuDelegate itemSelected;

            private string[] items = new string[0];
            private int[] separators = new int[0];
            private uint upperBoundBmp;
            private uint lowerBoundBmp;
            private uint notSelectedItemBmp;
            private uint selectedItemBmp;
            private uint separatorBmp;
            /// <summary>
            /// Item under the stylus or chosen with the arrow keys; -1 when none.
            /// </summary>
            private int zaznaczony = -1;

            public ContextMenu()
            {
                Font = new Font("Tahoma", 9, FontStyle.Regular);
                // Shown only by ShowHide or Show.
                Visible = false;
            }

            public uint UpperBoundBmp
            {
                get { return upperBoundBmp; }
                set { upperBoundBmp = value; Invalidate(); }
            }

            public uint LowerBoundBmp
            {
                get { return lowerBoundBmp; }
                set { lowerBoundBmp = value; Invalidate(); }
            }

            public uint NotSelectedItemBmp
            {
                get { return notSelectedItemBmp; }
                set { notSelectedItemBmp = value; Invalidate(); }
            }

            public uint SelectedItemBmp
            {
                get { return selectedItemBmp; }
                set { selectedItemBmp = value; Invalidate(); }
            }

            public uint SeparatorBmp
            {
                get { return separatorBmp; }
                set { separatorBmp = value; Invalidate(); }
            }

            /// <summary>
            /// Indexes of the items followed by a separator line.
            /// </summary>
            public int[] Separators
            {
                get { return separators; }
                set { separators = value == null ? new int[0] : value; Przelicz(); }
            }

            /// <summary>
            /// Replaces the items and sets the height to fit them, so callers can place the menu
            /// by its Height right after.
            /// </summary>
            public void SetItems(string[] items)
            {
                this.items = items == null ? new string[0] : items;
                zaznaczony = -1;
                Przelicz();
            }

            public void ShowHide()
            {
                if (Visible)
                    Visible = false;
                else
                    Pokaz();
            }

            public void Show(int x, int y)
            {
                Location = new Point(x, y);
                Pokaz();
            }

            private void Pokaz()
            {
                zaznaczony = -1;
                Visible = true;
                BringToFront();
                Focus();
            }

            private int WysokoscPozycji
            {
                get { return PDA.Przeskaluj(40); }
            }

            private int WysokoscSeparatora
            {
                get { return PDA.Przeskaluj(2); }
            }

            private void Przelicz()
            {
                int h = items.Length * WysokoscPozycji;
                foreach (int s in separators)
                    if (s >= 0 && s < items.Length - 1)
                        h += WysokoscSeparatora;
                Height = h;
                Invalidate();
            }

            /// <summary>
            /// Top edge of an item, counting the separators above it.
            /// </summary>
            private int Gora(int nr)
            {
                int y = nr * WysokoscPozycji;
                foreach (int s in separators)
                    if (s >= 0 && s < nr)
                        y += WysokoscSeparatora;
                return y;
            }

            /// <summary>
            /// Item at a y position, or -1 over a separator or outside the items.
            /// </summary>
            private int PozycjaNa(int y)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    int gora = Gora(i);
                    if (y >= gora && y < gora + WysokoscPozycji)
                        return i;
                }
                return -1;
            }

            private void Wybierz(int nr)
            {
                Visible = false;
                zaznaczony = -1;
                if (itemSelected != null)
                    itemSelected(this, new ContextMenuEventArgs(nr, items[nr]));
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                zaznaczony = PozycjaNa(e.Y);
                Invalidate();
                base.OnMouseDown(e);
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                if (e.Button != MouseButtons.None && PozycjaNa(e.Y) != zaznaczony)
                {
                    zaznaczony = PozycjaNa(e.Y);
                    Invalidate();
                }
                base.OnMouseMove(e);
            }

            /// <summary>
            /// The item is chosen only when the stylus is lifted over the item it went down on.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int nr = PozycjaNa(e.Y);
                // The item's screen may wait in a message loop of its own (a message box): the
                // stylus, still captured by the menu here, is let go first so its taps reach it.
                Capture = false;
                if (nr >= 0 && nr == zaznaczony)
                    Wybierz(nr);
                else
                {
                    zaznaczony = -1;
                    Invalidate();
                }
            }

            protected override bool IsInputKey(Keys keyData)
            {
                if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Return)
                    return true;
                return base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Up && items.Length > 0)
                {
                    zaznaczony = zaznaczony <= 0 ? 0 : zaznaczony - 1;
                    Invalidate();
                }
                else if (e.KeyCode == Keys.Down && items.Length > 0)
                {
                    zaznaczony = zaznaczony >= items.Length - 1 ? items.Length - 1 : zaznaczony + 1;
                    Invalidate();
                }
                else if (e.KeyCode == Keys.Return && zaznaczony >= 0)
                    Wybierz(zaznaczony);
                else if (e.KeyCode == Keys.Escape)
                    Visible = false;
                base.OnKeyDown(e);
            }

            private static void Rysuj(Graphics gr, Bitmap obrazek, Rectangle cel)
            {
                if (obrazek != null)
                    gr.DrawImage(obrazek, cel);
            }

            protected override void OnPaintBackground(PaintEventArgs e)
            {
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Bitmap bufor = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
                Graphics gr = Graphics.FromImage(bufor);
                SolidBrush tlo = new SolidBrush(BackColor);
                gr.FillRectangle(tlo, 0, 0, Width, Height);
                tlo.Dispose();

                SolidBrush pedzel = new SolidBrush(Color.Black);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                Bitmap zwykla = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(notSelectedItemBmp);
                Bitmap wybrana = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(selectedItemBmp);
                Bitmap separator = SubiektGTMobile.AppCode.BitmapProvider.Obrazek(separatorBmp);
                for (int i = 0; i < items.Length; i++)
                {
                    Rectangle pozycja = new Rectangle(0, Gora(i), Width, WysokoscPozycji);
                    Rysuj(gr, i == zaznaczony ? wybrana : zwykla, pozycja);
                    gr.DrawString(items[i], Font, pedzel, pozycja, format);
                    if (Array.IndexOf(separators, i) >= 0 && i < items.Length - 1)
                        Rysuj(gr, separator, new Rectangle(0, pozycja.Bottom, Width, WysokoscSeparatora));
                }
                Rysuj(gr, SubiektGTMobile.AppCode.BitmapProvider.Obrazek(upperBoundBmp), new Rectangle(0, 0, Width, WysokoscSeparatora));
                Rysuj(gr, SubiektGTMobile.AppCode.BitmapProvider.Obrazek(lowerBoundBmp), new Rectangle(0, Height - WysokoscSeparatora, Width, WysokoscSeparatora));

                e.Graphics.DrawImage(bufor, 0, 0);
                format.Dispose();
                pedzel.Dispose();
                gr.Dispose();
                bufor.Dispose();
            }
        }
    }
}
