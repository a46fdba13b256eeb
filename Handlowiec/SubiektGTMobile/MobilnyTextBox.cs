/*
 * Shows text split into pages that fit the control's height, with an optional header line and
 * frame, and lets the user step between pages by tapping round arrow buttons drawn in the
 * right-hand corners. The Text setter clears the cached pages. OnPaint rebuilds them through
 * PodzialTekstu.Podziel when they are missing and draws the current page into an off-screen
 * bitmap. OnMouseDown changes the page index and invalidates the control, so painting and tapping
 * share the page list and index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX.AppCode;
using SubiektGTMobile.Properties;

namespace SubiektGTMobile
{
    class MobilnyTextBox : UserControl
    {
        /// <summary>
        /// Zero-based index of the page being shown; the tap handling keeps it inside the page
        /// list.
        /// </summary>
        int strona = 0;
        /// <summary>
        /// Cached pagination, where each inner list holds the lines of one page. In this class only
        /// the Text setter clears it, so it is rebuilt on the next paint only after the text
        /// changes.
        /// </summary>
        List<List<string>> strony = null;
        private bool _Ramka = false;
        private Color _KolorRamki;
        private bool _WysrodkujTekst = false;
        private string _Naglowek = null;
        public bool Ramka { get { return _Ramka; } set {_Ramka=value;} }
        public Color KolorRamki { get { return _KolorRamki; } set {_KolorRamki=value;} }
        public bool WysrodkujTekst { get { return _WysrodkujTekst; } set { _WysrodkujTekst = value; } }
        public string Naglowek { get { return _Naglowek; } set { _Naglowek = value; } }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Dropping the pages and returning to the first one makes the next paint split the
                // new text from scratch, so an old page index cannot point past the new page
                // count.
                strony = null;
                strona = 0;
                Update();
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Graphics gr1 = e.Graphics){
                // Everything is drawn into this bitmap and copied to the screen in a single
                // DrawImage call at the end.
                Bitmap image = new Bitmap(Width, Height);
                using (Graphics gr = Graphics.FromImage(image))
                {
                    //kolory
                    SolidBrush czarny = new SolidBrush(Color.Black);
                    SolidBrush kolorTla = new SolidBrush(BackColor);
                    gr.FillRectangle(kolorTla, 0, 0, Width, Height);
                    //konieczne będzie podzielenie tekstu na strony
                    int wysokoscWiersza = (int)(gr.MeasureString("a", Font).Height);
                    bool maNaglowek = !String.IsNullOrEmpty(Naglowek);
                    if (strony == null)
                    {
                        // Pages are split to fit the client area minus Przeskaluj(8) in each
                        // dimension, matching the Przeskaluj(4) offsets used for drawing, and
                        // minus one more line when a header takes the top row.
                        strony = PodzialTekstu.Podziel(gr, Text, Font, ClientRectangle.Height - EVNENIX.AppCode.PDA.Przeskaluj(8) - (maNaglowek ? wysokoscWiersza : 0), ClientRectangle.Width - EVNENIX.AppCode.PDA.Przeskaluj(8));
                    }

                    //dodawanie strzałek
                    if (strony.Count > 1)
                    {
                        SolidBrush szary = new SolidBrush(Color.LightGray);
                        // Each arrow is a light grey circle with a background-coloured triangle
                        // cut into it. The upper arrow appears only after the first page, and the
                        // lower one only before the last page.
                        if (strona > 0) //sa poprzednie strony - strzałka w górę
                        {
                            gr.FillEllipse(szary, Width - EVNENIX.AppCode.PDA.Przeskaluj(35), EVNENIX.AppCode.PDA.Przeskaluj(5), EVNENIX.AppCode.PDA.Przeskaluj(30), EVNENIX.AppCode.PDA.Przeskaluj(30));
                            gr.FillPolygon(kolorTla, new Point[] { new Point(Width - EVNENIX.AppCode.PDA.Przeskaluj(20), 5), new Point(Width - EVNENIX.AppCode.PDA.Przeskaluj(32), EVNENIX.AppCode.PDA.Przeskaluj(27)), new Point(Width - EVNENIX.AppCode.PDA.Przeskaluj(7), EVNENIX.AppCode.PDA.Przeskaluj(27)) });
                        }
                        if (strona + 1 < strony.Count) //sa nastepne strony - strzałka w dół
                        {
                            gr.FillEllipse(szary, Width - EVNENIX.AppCode.PDA.Przeskaluj(35), Height - EVNENIX.AppCode.PDA.Przeskaluj(35), EVNENIX.AppCode.PDA.Przeskaluj(30), EVNENIX.AppCode.PDA.Przeskaluj(30));
                            gr.FillPolygon(kolorTla, new Point[] { new Point(Width - EVNENIX.AppCode.PDA.Przeskaluj(20), Height - EVNENIX.AppCode.PDA.Przeskaluj(5)), new Point(Width - EVNENIX.AppCode.PDA.Przeskaluj(32), Height - EVNENIX.AppCode.PDA.Przeskaluj(27)), new Point(Width - EVNENIX.AppCode.PDA.Przeskaluj(7), Height - EVNENIX.AppCode.PDA.Przeskaluj(27)) });
                        }
                    }
                    //wyśrodkowanie tekstu
                    StringFormat sf = new StringFormat();
                    // The header and the page lines share this alignment.
                    sf.Alignment = WysrodkujTekst ? StringAlignment.Center : StringAlignment.Near;

                    if (maNaglowek) //wstaw nagłówek
                    {
                        Font nFont = new Font(Font.Name, Font.Size, FontStyle.Regular);
                        gr.DrawString(Naglowek, nFont, czarny, new RectangleF(EVNENIX.AppCode.PDA.Przeskaluj(4), EVNENIX.AppCode.PDA.Przeskaluj(4), Width - EVNENIX.AppCode.PDA.Przeskaluj(8), wysokoscWiersza), sf);
                        nFont.Dispose();
                    }

                    //wstaw odpowiedni tekst
                    for (int i = 0; i < strony[strona].Count; i++)
                    {
                        gr.DrawString(strony[strona][i], Font, czarny, new RectangleF(EVNENIX.AppCode.PDA.Przeskaluj(4), EVNENIX.AppCode.PDA.Przeskaluj(4) + (maNaglowek ? wysokoscWiersza : 0) + wysokoscWiersza * i, Width - EVNENIX.AppCode.PDA.Przeskaluj(8), wysokoscWiersza), sf);
                    }
                    sf.Dispose();
                    czarny.Dispose();
                    kolorTla.Dispose();

                    if (Ramka)
                    { //rysuj ramkę
                        Pen black = new Pen(KolorRamki, 2f);
                        // The frame is inset by one pixel and shrunk by three so the 2-pixel pen
                        // stays inside the control.
                        gr.DrawRectangle(black, 1, 1, Width - 3, Height - 3);
                        black.Dispose();
                    }
                }
                gr1.DrawImage(image, 0, 0);
                image.Dispose();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        { } //nie malujemy tła, bo przeszkadza to przy przenoszeniu na inne GDI

        protected override void OnMouseDown(MouseEventArgs e)
        {
            bool odswiez = false;
            // The tap zones are a right-hand strip as wide as the gora image, split into bands at
            // the bottom and top that are each as tall as that image.
            if (e.X > Width - Resources.gora.Width) //klikneli w prawo
            {
                if (e.Y > Height - Resources.gora.Height) //klikneli w dół
                {
                    // The guard means the modulo never wraps: on page 1 of 3 the index simply
                    // becomes 2, and on the last page further down taps are ignored.
                    if (strona + 1 < strony.Count) { strona = (strona + 1) % strony.Count; odswiez = true; }
                }
                else if (e.Y < Resources.gora.Height && strona > 0) //klikneli w górę
                { 
                    // Because strona > 0 is already required, the wrap to the last page never
                    // happens and this only steps back one page.
                    strona = strona == 0 ? strony.Count-1 : strona - 1; odswiez = true;
                }
            }
            // Taps that change the page trigger a repaint, and every other tap goes to the base
            // handler.
            if (odswiez) { Invalidate(); }
            else base.OnMouseDown(e);
        }
    }
}
