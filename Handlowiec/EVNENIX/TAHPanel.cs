/*
 * Shows a card image, held as an array of 16-bit 5-6-5 pixels, over the part of a background
 * bitmap that lies under the panel, revealing only the part of the card chosen by a byte mask.
 * SetBackground supplies the background and its size, SetPosition centres and clamps the panel
 * within it, and CopyBackground then copies the covered background region into tmpbkg, so these
 * run in that order before painting. SetAlfa rebuilds the mask from an angle by filling rectangles
 * and triangles. OnPaint merges card, mask and saved background into bufor and draws it. The mask
 * starts all zero, so until SetAlfa is called only the background shows.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EVNENIX.AppCode; 

namespace EVNENIX
{
	public class TAHPanel:Panel
	{
        /// <summary>
        /// Composed output that OnPaint draws; it starts filled with the transparent colour and is
        /// overwritten pixel by pixel by copyMaskedBitmap.
        /// </summary>
        private Bitmap bufor;
        /// <summary>
        /// Copy of the background region under the panel, refreshed by CopyBackground and read by
        /// copyMaskedBitmap wherever the card is hidden.
        /// </summary>
        private Bitmap tmpbkg;
        /// <summary>
        /// Caller's background bitmap; it is only referenced here, so Dispose drops it without
        /// disposing it.
        /// </summary>
        private Bitmap bkg;
        /// <summary>
        /// Transparent colour packed to 5-6-5 in the constructor; card pixels equal to it always
        /// show the background.
        /// </summary>
        private ushort bitmapTransparentColor;
        /// <summary>
        /// Card pixels row after row with no padding, so it must hold at least width*height values.
        /// </summary>
        private ushort[] bitmap;
        /// <summary>
        /// Indexed by whole degrees 0 to 359; SetAlfa wraps its angle into that range before any
        /// lookup.
        /// </summary>
        private static double[] sin; // kontena przechowujaca przeliczone sinusy i cosinusy katow
        private static double[] cos; // od 0 do 360, aby nie liczyc ich podczas dzialania programu
        
        /// <summary>
        /// Set to half the width and also used by SetAlfa as the centre row, so the mask pivots at
        /// (c, c).
        /// </summary>
        private int c; // wspolrzedne srodka karty wzorca
        private int cw; // wspolrzedne srodka karty wzorca po korekcie wys. lub szere. tak, aby bylo ich kilka pixeli
        private int width; // rozmiary karty
        private int height;
        private int bkgWidth;
        private int bkgHeight;

        private Rectangle buforRect;

        /// <summary>
        /// One byte per card pixel, row-major with stride width; nonzero shows the card pixel, zero
        /// the background.
        /// </summary>
        private byte[] mask;

        /// <summary>
        /// Raw counts; the StartDelayTime and DrawTime properties convert them to and from seconds
        /// through PDA.Frequency.
        /// </summary>
        public long startDelayTime = 0;
        public long drawTime = 0;

        /// <summary>
        /// Lets Dispose run its cleanup only once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Fills the lookup tables once for the whole type, converting each degree to radians.
        /// </summary>
        static TAHPanel()
        {
            sin = new double[360];
            cos = new double[360];
            for (int a = 0; a < 360; a++)
            {
                sin[a] = Math.Sin(((a * Math.PI) / 180));
                cos[a] = Math.Cos(((a * Math.PI) / 180));
            }
        }

        /// <summary>
        /// Only stores the bitmap and its size; SetPosition clamps against this size, so call this
        /// first.
        /// </summary>
        public void SetBackground(Bitmap backGround)
        {
            bkg = backGround;
            bkgWidth = bkg.Width;
            bkgHeight = bkg.Height;
        }

        public TAHPanel(ushort[] bmp, int wdth, int hght, Color transparentColor)
		{
            bitmap = bmp;
			c = wdth >> 1;
            cw = c + 1;
			width = wdth;
			height = hght;

            // Both buffers are locked in the same 16-bit 5-6-5 format as the bitmap array, so
            // pixels can be copied as raw ushort values.
            bufor = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            tmpbkg = new Bitmap(width, height, PixelFormat.Format32bppRgb);

            // Clearing bufor to the transparent colour gives the panel a defined picture before
            // the first composition.
            using (Graphics a = Graphics.FromImage(bufor))
            {
                a.Clear(transparentColor);
            }

            buforRect = new Rectangle(0, 0, width, height);

            // Keeps the top 5 bits of red, 6 of green and 5 of blue as bits 15-11, 10-5 and 4-0;
            // e.g. (255, 0, 255) packs to 0xF800 | 0x001F = 0xF81F.
            bitmapTransparentColor = (ushort)(((transparentColor.R & 0xF8) << 8) |
                                              ((transparentColor.G & 0xFC) << 3) |
                                              ((transparentColor.B & 0xF8) >> 3));

            this.Width = width;
            this.Height = height;

            mask = new byte[width * height];
		}

        /// <summary>
        /// Seconds as a double over the stored count; e.g. if PDA.Frequency were 1000, setting 0.25
        /// stores 250 and reading gives 0.25 back. The setter truncates toward zero.
        /// </summary>
        public double StartDelayTime
        {
            get
            {
                return ((double)startDelayTime / (double)PDA.Frequency);
            }
            set
            {
                startDelayTime = (long)(value * (double)PDA.Frequency);
            }
        }

        /// <summary>
        /// Same conversion as StartDelayTime, applied to drawTime.
        /// </summary>
        public double DrawTime
        {
            get
            {
                return ((double)drawTime / (double)PDA.Frequency);
            }
            set
            {
                drawTime = (long)(value * (double)PDA.Frequency);
            }
        }

        /// <summary>
        /// Treats (x, y) as the wanted centre, moves to the top-left corner and clamps so the panel
        /// stays inside the background; e.g. with width 40 and background width 240, x = 10 gives
        /// -10 and then 0, and x = 235 gives 215 and then 200.
        /// </summary>
        public void SetPosition(int x, int y)
        {
            x -= (width>>1);
            y -= (height>>1);

            if (x < 0)
            {
                x = 0;
            }
            else if (x > (bkgWidth - width))
            {
                x = bkgWidth - width;
            }

            if (y < 0)
            {
                y = 0;
            }
            else if (y > (bkgHeight - height))
            {
                y = bkgHeight - height;
            }

            // CopyBackground reads this Location, so call it again after moving.
            this.Left = x;
            this.Top = y;
        }

        unsafe public void CopyBackground()
        {
            BitmapData bkgData = bkg.LockBits565(new Rectangle(0, 0, bkg.Width, bkg.Height), ImageLockMode.ReadOnly);
            BitmapData tmpData = tmpbkg.LockBits565(buforRect, ImageLockMode.WriteOnly);

            // Stride is in bytes, so halving it gives 16-bit values per row; the start is row
            // Location.Y, column Location.X.
            ushort* bkgPtr = ((ushort*)(((short*)bkgData.Scan0.ToPointer()) + (Location.X + Location.Y * (bkgData.Stride >> 1))));
            ushort* tmpPtr = (ushort*)(tmpData.Scan0.ToPointer());

            int bkgIncOf = bkg.Width - width;
            // Adds up to stride/2 - width, which moves from the end of one copied row to the same
            // column on the next; e.g. stride 480 bytes, bkg width 240 and panel width 40 give 0 +
            // 200 = 200.
            int bkgIncOfMul = ((bkgData.Stride >> 1) - bkg.Width) + bkgIncOf;

            int tmpIncOf = ((tmpData.Stride >> 1) - width);
        
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    *tmpPtr = *bkgPtr;
                    tmpPtr++;
                    bkgPtr++;
                }

                bkgPtr += bkgIncOfMul;
                tmpPtr += tmpIncOf;
            }

            bkg.UnlockBits565(bkgData);
            tmpbkg.UnlockBits565(tmpData);
        }

        /// <summary>
        /// A card pixel is kept only where it differs from the transparent colour and its mask byte
        /// is nonzero; otherwise the saved background pixel is used.
        /// </summary>
        unsafe private void copyMaskedBitmap()
        {
            BitmapData bufData = bufor.LockBits565(buforRect, ImageLockMode.WriteOnly);
            BitmapData tmpData = tmpbkg.LockBits565(buforRect, ImageLockMode.ReadOnly);

            // One padding step serves both bufor and tmpbkg, since both are locked over the same
            // rectangle; mask and bitmap have no padding and advance only per pixel.
            int incOfMul = ((bufData.Stride >> 1) - width);

            fixed (byte* maskPtr = &mask[0])
            {
                fixed (ushort* dataPtr = &bitmap[0])
                {
                    byte* b = maskPtr;
                    ushort* d = dataPtr;

                    ushort* bufPtr = (ushort*)(bufData.Scan0.ToPointer());
                    ushort* tmpPtr = (ushort*)(tmpData.Scan0.ToPointer());

                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            if ((*d != bitmapTransparentColor) && (*b != 0))
                            {
                                *bufPtr = *d;
                            }
                            else
                            {
                                *bufPtr = *tmpPtr;
                            }
                            d++;
                            bufPtr++;
                            b++;
                            tmpPtr++;
                        }

                        bufPtr += incOfMul;
                        tmpPtr += incOfMul;
                    }
                }
            }

            bufor.UnlockBits565(bufData);
            tmpbkg.UnlockBits565(tmpData);
        }

        /// <summary>
        /// Fills the whole mask with val, four bytes per write and the remaining 0-3 bytes one at a
        /// time.
        /// </summary>
        unsafe private void clearMask(byte val)
        {
            // Repeats val in all four bytes, e.g. val 1 gives 0x01010101.
            ushort h = (ushort)((val << 8) | val);
            uint i = (((uint)h) << 16) | h;

            // E.g. a 1603-byte mask gives 400 word writes and 3 byte writes.
            int i4 = mask.Length >> 2;
            int iRest = mask.Length & 0x3;

            fixed (byte* maskPtr = &mask[0])
            {
                for (int x = 0; x < i4; x++)
                {
                    ((int*)maskPtr)[x] = (int)i;
                }

                if (iRest > 0)
                {
                    fixed (byte* tmpPtr = &(mask[mask.Length - iRest]))
                    {
                        for (int x = 0; x < iRest; x++)
                        {
                            tmpPtr[x] = val;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets a wdth by hght block whose top-left is (x, y); writes go through a raw pointer, so
        /// callers must keep x + wdth &lt;= width and y + hght &lt;= height.
        /// </summary>
        unsafe private void drawMaskRectangle(int x, int y, int wdth, int hght, byte val)
        {
            int incOfMul = width - wdth;

            fixed (byte* maskPtr = &(this.mask[x + (width * y)]))
            {
                int i = 0;
                for (int x1 = 0; x1 < hght; x1++)
                {
                    for (int x2 = 0; x2 < wdth; x2++)
                    {
                        maskPtr[i] = val;
                        i++;
                    }

                    i += incOfMul;
                }
            }
        }

        /// <summary>
        /// Fills by scanlines: rows from the top vertex to the middle one span edges 1-2 and 1-3,
        /// and rows from the middle to the bottom, inclusive, span edges 2-3 and 1-3. Each row
        /// fills from the smaller to the larger x, both ends included, truncated to int.
        /// </summary>
        unsafe private void drawMaskTriangle(int x1, int y1, int x2, int y2, int x3, int y3, byte val)
        {
            int tmp = 0;

            // rysowanie trojkata - algorytm inkrementalny
            // 1. sortowanie wierzcholków trójk¹ta wzgledem wspolrzednej y
            if (y1 > y2) { tmp = y1; y1 = y2; y2 = tmp; tmp = x1; x1 = x2; x2 = tmp; }
            // Three compare-and-swap steps are enough to order three vertices by y.
            if (y2 > y3) { tmp = y2; y2 = y3; y3 = tmp; tmp = x2; x2 = x3; x3 = tmp; }
            if (y1 > y2) { tmp = y1; y1 = y2; y2 = tmp; tmp = x1; x1 = x2; x2 = tmp; }

            // wspólczynniki przyrostu wspolrzednej x na krawedzi
            float xy1_2 = ((float)(x2 - x1) / (float)(y2 - y1));
            // A flat edge divides by zero in float, giving infinity or NaN, but such a slope is
            // only added after the last row of its segment, so it never reaches a drawn row.
            float xy1_3 = ((float)(x3 - x1) / (float)(y3 - y1));
            float xy2_3 = ((float)(x3 - x2) / (float)(y3 - y2));

            // wspolrzedne x na krawedziach
            float xl1 = x1; // wierzcholek 1
            float xl2 = x1; // wierzcholek 1

            int yw = y1;

            // poczatek inicjalizacji algorytmu inkrementalnego
            int A = 0; // granice trójk¹ta w poziomie
            int B = 0; // granice trójk¹ta w poziomie
            int C = 0;

            // Row offset into the mask; starts at row y1 and grows by width per row.
            int py = yw * width; // przesuniecie aktualnej linii w masce

            for (yw = y1; yw < y2; yw++)
            {
                if (xl1 > xl2) { A = (int)xl2; B = (int)xl1; }
                else { A = (int)xl1; B = (int)xl2; }

                C = (B-A);

                fixed (byte* lx = &(mask[A + py]))
                {
                    for (int i = 0; i <= C; i++)
                    {
                        lx[i] = val;
                    }
                }

                // wspolrzedne dla nowej linii
                xl1 += xy1_2; // wierzcholek 1
                xl2 += xy1_3; // wierzcholek 2 

                py += width;
            }

            // The second segment restarts the left edge at the middle vertex while xl2 continues
            // along edge 1-3.
            xl1 = x2;

            // rysowanie dalszej czesci trójkata
            for (; yw <= y3; yw++)
            {
                if (xl1 > xl2) { A = (int)xl2; B = (int)xl1; }
                else { A = (int)xl1; B = (int)xl2; }

                C = (B-A);

                fixed (byte* lx = &(mask[A + py]))
                {
                    for (int i = 0; i <= C; i++)
                    {
                        lx[i] = val;
                    }
                }
            
                // wspolrzedne dla nowej linii
                xl1 += xy2_3; // wierzcholek 1
                xl2 += xy1_3; // wierzcholek 2 

                py += width;
            }
        }

        /// <summary>
        /// Input 360 shows the whole card; any other angle is shifted by -90 and wrapped to 0-359.
        /// The shown part then grows clockwise from the top of the centre column, so 90 shows the
        /// top-right quarter, 180 the right half, 270 all but the top-left quarter, and 0 nothing.
        /// </summary>
        public void SetAlfa(int alfa)
        {
            // Handled before wrapping because 360 - 90 = 270 would pick the all-hidden case; 720
            // still wraps there.
            if (alfa == 360)
            {
                this.clearMask(1);
                return;
            }

            alfa -= 90; // zamiana dlugosci luku na wartosc kata jak w funkcji sinus

            // Wrapping keeps the index into sin and cos within 0-359 for any input, negative ones
            // included.
            while (alfa >= 360)
            {
                alfa -= 360;
            }
            while (alfa < 0)
            {
                alfa += 360;
            }

            if (alfa == 270)
            {
                // rysowanie calej kartki
                clearMask(0);
            }
            else if ((alfa < 270) && (alfa > 90))
            {
                // 90 < alfa < 270
                clearMask(1);
                // Input 181-225: the top-left quarter is hidden, and s marks where the sweep line
                // meets the bottom row; the block left of s below the centre row and the triangle
                // between the centre, (s, c) and (s, height - 1) stay hidden.
                if (alfa <= 135)
                {
                    drawMaskRectangle(0, 0, cw, cw, 0);

                    // Each branch divides only by a sine or cosine that is nonzero across its
                    // angles; at alfa 135 the ratio is about -1, so s comes to roughly 2c + 1 -
                    // height.
                    int s = (int)((((float)(height - 1 - c)) * cos[alfa] / sin[alfa]) + c);

                    if (alfa < 135)
                    {
                        drawMaskRectangle(0, c, s, height - c, 0);
                    }

                    drawMaskTriangle(c, c, s, c, s, height - 1, 0);
                }
                else if ((alfa > 135) && (alfa <= 180))
                {
                    // Input 226-270: the top-left quarter is hidden, plus, below 270, a triangle
                    // between the left edge, the centre row and the point (0, w) below it.
                    drawMaskRectangle(0, 0, cw, cw, 0);

                    if (alfa < 180)
                    {
                        int w = (int)(c - (((float)c) * sin[alfa] / cos[alfa]));
                        drawMaskTriangle(0, c, c, c, 0, w, 0);
                    }
                }
                else if ((alfa > 180) && (alfa <= 225))
                {
                    // Input 271-315: e is the row where the sweep line meets the left edge; the
                    // left block above e and the triangle from (0, e) to (c, e) to the centre stay
                    // hidden.
                    int e = (int)(c - (((float)c) * sin[alfa] / cos[alfa]));

                    if (alfa < 225)
                    {
                        drawMaskRectangle(0, 0, cw, e, 0);
                    }

                    drawMaskTriangle(0, e, c, e, c, c, 0);
                }
                else // (alfa > 225) && (alfa < 270)
                {
                    // Input 316-359: only the triangle between (w, 0), the top of the centre
                    // column and the centre stays hidden.
                    int w = (int)(c - (((float)c) * cos[alfa] / sin[alfa]));
                    drawMaskTriangle(w, 0, c, 0, c, c, 0);
                }
            }
            else // 0 <= alfa <= 90 i 270 < alfa < 360
            {
                clearMask(0);
                // Input 1-45: a wedge from the top of the centre column to (w, 0) is shown; at
                // input 45 the ratio is about -1, so w is about 2c, the top-right corner.
                if ((alfa > 270) && (alfa <= 315))
                {
                    int w = (int)(c - (((float)c) * cos[alfa] / sin[alfa]));
                    drawMaskTriangle(c, 0, w, 0, c, c, 1);
                }
                else if ((alfa > 315) && (alfa <= 359))
                {
                    // Input 46-89: the top-right block down to row e is shown, plus the triangle
                    // from (c, e) to the right edge and the centre.
                    int e = (int)(((float)(width - c) * sin[alfa] / cos[alfa]) + c);
                    drawMaskRectangle(c, 0, width - c, e, 1);
                    drawMaskTriangle(c, e, width - 1, e, c, c, 1);
                }
                else if ((alfa >= 0) && (alfa <= 45))
                {
                    // Input 90-135: the top-right quarter is shown, and past 90 also a triangle
                    // below the centre row reaching row e on the right edge.
                    drawMaskRectangle(c, 0, width - c, cw, 1);
                    if (alfa > 0)
                    {
                        int e = (int)((((float)(width - 1 - c)) * sin[alfa] / cos[alfa]) + c);
                        drawMaskTriangle(c, c, width - 1, c, width - 1, e, 1);
                    }
                }
                else // alfa > 45 i alfa <= 90
                {
                    // Input 136-180: at 180 the whole right half is shown; below that, the
                    // top-right quarter, the block right of s under the centre row and the
                    // triangle between the centre, (s, c) and (s, height - 1).
                    if (alfa == 90)
                    {
                        drawMaskRectangle(c, 0, width - c, height, 1);
                    }
                    else
                    {
                        int s = (int)((((float)(height - 1 - c)) * cos[alfa] / sin[alfa]) + c);
                        drawMaskRectangle(c, 0, width - c, cw, 1);
                        drawMaskRectangle(s, c, width - s, height - c, 1);
                        drawMaskTriangle(c, c, s, c, s, height - 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds bufor on every paint; any exception from the composition is swallowed, so
        /// whatever bufor last held is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            try
            {
                this.copyMaskedBitmap();
            }
            catch { }

            g.DrawImage(bufor, 0, 0);
            g.Dispose();
        }

        /// <summary>
        /// Left empty so the area is not erased before OnPaint, which covers all of it with bufor.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // nie rysuj niczego jako nie przezroczyste
        }

        /// <summary>
        /// Disposes only the two bitmaps made in the constructor, not the background given to
        /// SetBackground, and clears the references. base.Dispose runs in finally even if that
        /// cleanup throws, and exceptions from either step are swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                try
                {
                    try
                    {
                        if (bufor != null)
                        {
                            bufor.Dispose();
                        }

                        if (tmpbkg != null)
                        {
                            tmpbkg.Dispose();
                        }

                        bufor = null;
                        tmpbkg = null;
                        bkg = null;
                        mask = null;
                        bitmap = null;
                        disposed = true;
                    }
                    catch { }
                }
                finally
                {
                    try
                    {
                        base.Dispose(disposing);
                    }
                    catch { }
                }
            }
        }
    }
}
