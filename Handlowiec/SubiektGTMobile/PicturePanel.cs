/*
 * Draws the Obrazek bitmap centred inside a 3-pixel margin, at natural size when it fits and
 * otherwise shrunk with its proportions kept. Setting the picture repaints the panel.
 */
using System.Drawing;

namespace SubiektGTMobile
{
    class PicturePanel : System.Windows.Forms.Panel
    {
        Bitmap obrazek;
        public Bitmap Obrazek { get { return obrazek; } set { obrazek = value; Invalidate(); } }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            using (Graphics g = e.Graphics)
            {
                int ramka = 3; //wysokosc ramki g/d
                int szerokosc = 3;
                if (Obrazek != null)
                {
                    int maxWidth = Width - 2 * szerokosc; //maksymalna szerokość obrazka
                    int maxHeight = Height - 2 * ramka; //maksymalna wysokość obrazka
                    int width, height, x, y;
                    //z poniższych ifów musi wyniknąć rysowanienie faktycznego obrazka z uwzględnieniem proporcji
                    if (maxHeight > Obrazek.Height && maxWidth > Obrazek.Width)
                    {
                        width = Obrazek.Width;
                        height = Obrazek.Height;
                        x = szerokosc + (maxWidth - width) / 2;
                        y = ramka + (maxHeight - height) / 2;
                    }
                    else if ((double)maxHeight / maxWidth > (double)Obrazek.Height / Obrazek.Width)
                    {
                        width = maxWidth;
                        height = (int)(((double)width / Obrazek.Width) * Obrazek.Height);
                        x = szerokosc;
                        y = ramka + (maxHeight - height) / 2;
                    }
                    else
                    {
                        // A 50x200 image in that area fills the height and becomes 12x50 after
                        // truncation, drawn at x = 3 + 44 = 47.
                        height = maxHeight;
                        width = (int)(((double)height / Obrazek.Height) * Obrazek.Width);
                        y = ramka;
                        x = szerokosc + (maxWidth - width) / 2;
                    }
                    g.DrawImage(Obrazek, new Rectangle(x, y, width, height), new Rectangle(0, 0, Obrazek.Width, Obrazek.Height), GraphicsUnit.Pixel);
                }
            }
        }
    }
}
