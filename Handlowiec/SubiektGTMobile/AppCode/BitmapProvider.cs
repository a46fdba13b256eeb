/*
 * Builds a fixed table of UI images once and hands them out by slot number. It also builds a
 * second table of raw 16-bit pixel arrays. Both are cut from a few embedded sprite sheets.
 * Initialize must run before anything else: it fills the three public static arrays that Obrazek
 * reads and DisposeStatic releases, and by its end all 86 image slots and all 13 pixel-array slots
 * hold a value. Each image comes from drawing a fixed rectangle of a sheet into a new bitmap whose
 * size is that rectangle's size times PDA.ScaleFactor, with a few widths taken from the screen
 * instead. The pixel arrays go through the same drawing step and are then copied pixel by pixel
 * out of a locked RGB565 view, each with a key value stored next to it. DisposeStatic frees the
 * images and drops all three arrays, after which Obrazek answers null.
 */
using System.Drawing;
using System.Windows.Forms;
using SubiektGTMobile.Properties;
using EVNENIX.AppCode;
using EVNENIX;


namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// Everything is static, so one shared set of images serves the whole program, and the slot
    /// numbers used below are the only way to reach any of them.
    /// </summary>
    public static class BitmapProvider
    {
        /// <summary>
        /// Scaled 32-bit images. Each slot is created once in Initialize and disposed in
        /// DisposeStatic.
        /// </summary>
        public static Bitmap[] bitmaps;
        /// <summary>
        /// Raw pixel copies, one ushort per pixel, stored row after row with no padding. The width
        /// is not stored, so a reader must use the scaled size Initialize used. That is the 45-unit
        /// tile size for slots 0 to 5 and 7 to 10, the same size pushed up to odd values for slot
        /// 6, and the 16-unit size for slots 11 and 12.
        /// </summary>
        public static ushort[][] bitmapArrays;
        /// <summary>
        /// Parallel to bitmapArrays by index: the pixel value that slot treats as transparent.
        /// Initialize stores 2016 for every slot except 6, which gets 0.
        /// </summary>
        public static ushort[] bitmapArraysTransparentColors;

        /// <summary>
        /// The image in slot nr, or null before Initialize and past the last slot.
        /// </summary>
        public static Bitmap Obrazek(uint nr)
        {
            // Because nr is a uint it can never be negative, and the bare catch swallows whatever
            // the lookup throws, so callers get null rather than an exception and must test for it
            // before drawing.
            try
            {
                // After Initialize every one of the 86 slots holds an image, so an index below 86
                // yields a bitmap here until DisposeStatic runs.
                return bitmaps[nr];
            }
            catch
            {
                // DisposeStatic sets the table back to null, so this path also covers lookups made
                // during or after shutdown.
                return null;
            }
        }


        /// <summary>
        /// Must run before any image is requested. The unsafe modifier is needed only for the
        /// pointer copies into bitmapArrays in the grid section. Each call allocates new arrays and
        /// replaces the static references with them.
        /// </summary>
        public unsafe static void Initialize()
        {
            // Slots 0 to 85. The groups below fill them out of numeric order (84 and 85 early, 12
            // to 17 after 78, 74 from its own resource), but by the end every index has been
            // assigned.
            bitmaps = new Bitmap[86];
            // Thirteen pixel-array slots, all filled in the grid section near the end; slot 6 is
            // filled after 7 to 10.
            bitmapArrays = new ushort[13][];
            // Entries start at 0 and each is overwritten in the grid section once its array has
            // been copied.
            bitmapArraysTransparentColors = new ushort[13];
            // let's load resources in an old stupid way :/
            // buttons:
            int x;
            int y;
            // w and h are a frame's size in sheet pixels, and x and y are that size after scaling.
            // x and y carry over from one group to the next, so a group that doesn't set them
            // again reuses the previous size.
            int w;
            int h;
            Bitmap imgBtns;
            // The first run of images comes from this one sheet. Its frames lie side by side in a
            // single row starting at sheet row 0, and each is addressed by its left x. Most are 40
            // high, one pair is 30 high and the separators are 2 high.
            imgBtns = Resources.btn_PNG;
            // option button (left side):
            w = 120;
            h = 40;
            // The cast truncates toward zero. With a ScaleFactor of 1.5, 120 becomes 180 and 40
            // becomes 60, but the 65-wide frames further down become 97 (97.5 with the fraction
            // dropped).
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Format32bppRgb has no alpha channel, so transparency in the sheet does not survive
            // into these images; only the pixel arrays built later carry a key value for that.
            bitmaps[0] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(bitmaps[0]);
            // The destination is the whole scaled bitmap and the source is the 120x40 frame at the
            // sheet's left edge, so DrawImage stretches the frame by ScaleFactor. At a factor of 1
            // the sizes match and the frame is drawn one to one.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(0, 0, 120, 40), GraphicsUnit.Pixel);
            // Each Graphics is released right after its single draw, while the bitmap it drew into
            // stays in the table.
            g.Dispose();
            // option button (left side) - press
            bitmaps[1] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[1]);
            // These four frames sit side by side. This one starts at 120, directly after the
            // first, and the next two start at 240 and 360, so the four 120-wide states cover
            // sheet columns 0 to 480.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(120, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // option button (left side) - disabled
            bitmaps[2] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[2]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(240, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // option button (left side) - mouse over
            bitmaps[3] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[3]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(360, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // wide option button (right side):
            w = 240;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // The 240-wide frames at 480 and 720 follow the four 120-wide ones, and x and y were
            // recomputed above for the new width.
            bitmaps[4] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[4]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(480, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // wider option button (right side):
            bitmaps[5] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[5]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(720, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // bigger exit button (left side):
            w = 120;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Slots 84 and 85 reuse the left halves of the frames read for slots 4 and 5. They
            // start at the same sheet x (480 and 720) but take only 120 of those frames' 240
            // columns.
            bitmaps[84] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[84]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(480, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // bigger exit button (left side) - press
            bitmaps[85] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[85]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(720, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // big option button
            w = 120;
            h = 40;
            // Recomputed even though 120x40 is already in x and y from slots 84 and 85; the result
            // is the same.
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[6] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[6]);
            // Frames at 960 and 1080, directly after the 240-wide frame that starts at 720 and
            // ends at 960.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(960, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // big option button - press
            bitmaps[7] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[7]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(1080, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // wide big option button
            w = 240;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[8] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[8]);
            // Frames at 1200 and 1440, continuing the run from 1080 + 120. This pair ends at 1680.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(1200, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // wide big option button - press
            bitmaps[9] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[9]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(1440, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // up/dn button:
            w = 60;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[18] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[18]);
            // The run jumps to 2968. The columns from 2160 up to 2968 are read further down for
            // slots 12 to 17, the last of which ends at 2924 + 44 = 2968.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(2968, 0, 60, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // up/dn button - press:
            bitmaps[19] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[19]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(3028, 0, 60, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // settings up/dn buttons (white)
            w = 65;
            h = 40;
            // A 65-wide frame doesn't scale to a whole number for every factor: at 1.5 this gives
            // a 97 by 60 bitmap.
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[37] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[37]);
            // This frame starts at 4464, where slot 36's frame ends (4424 + 40). The two 65-wide
            // frames together reach column 4594.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4464, 0, 65, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[38] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[38]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4529, 0, 65, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // little up/dn buttons:
            w = 40;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Square 40x40 frames at 4596 and 4636; slot 50's frame begins at 4676, where the
            // second one ends.
            bitmaps[48] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[48]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4596, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[49] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[49]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4636, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // default button
            w = 200;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Two 200-wide frames at 4676 and 4876, which together end at 5076.
            bitmaps[50] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[50]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4676, 0, 200, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // default button - press
            bitmaps[51] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[51]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4876, 0, 200, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // wider default button:
            w = 240;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // This pair starts at 5236, 160 columns after the previous pair ends, and spans to
            // 5716, where slot 54 begins.
            bitmaps[52] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[52]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(5236, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // wider default button - press
            bitmaps[53] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[53]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(5476, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button with left edge (right side):
            w = 122;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Slots 54 to 61 come from four 240-wide strips. The strip at 5716 holds 54 then 56
            // and its copy at 5956 holds 55 then 57. The strip at 6196 holds 58 then 60 and its
            // copy at 6436 holds 59 then 61. So each odd slot's x is its even partner's x plus
            // 240.
            bitmaps[54] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[54]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(5716, 0, 122, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button with left edge (right side) - press:
            bitmaps[55] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[55]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(5956, 0, 122, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button with right edge (right side):
            w = 118;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // 122 + 118 = 240, so this frame starts at 5838, where slot 54's frame ends, and
            // closes the first strip.
            bitmaps[56] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[56]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(5838, 0, 118, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button with right edge (right side) - press:
            bitmaps[57] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[57]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6078, 0, 118, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button with right and left edge (right side):
            w = 60;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // This 60-wide frame and slot 60's 180-wide frame fill the strip at 6196 (60 + 180 =
            // 240).
            bitmaps[58] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[58]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6196, 0, 60, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button with right and left edge (right side) - press:
            bitmaps[59] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[59]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6436, 0, 60, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // another wide button (right side):
            w = 180;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[60] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[60]);
            // Its partner for slot 61 is read at 6256 + 240 = 6496.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6256, 0, 180, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // another wide button (right side) - press:
            bitmaps[61] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[61]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6496, 0, 180, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // another little up/dn buttons:
            w = 40;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Starts at 6676, where slot 61's frame ends (6496 + 180); the second 40x40 frame
            // follows at 6716.
            bitmaps[62] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[62]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6676, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[63] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[63]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6716, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // yet another default button:
            w = 120;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Two 120-wide frames at 6756 and 6876, directly after the 40-wide pair that ends at
            // 6756.
            bitmaps[64] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[64]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6756, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // yet another default button - press
            bitmaps[65] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[65]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6876, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // tiniest button ever:
            w = 40;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Two 40x40 frames at 6996 and 7036, following the 120-wide pair that ends at 6996.
            bitmaps[66] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[66]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(6996, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // tiniest button ever - press:
            bitmaps[67] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[67]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7036, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button next to keyboard:
            w = 60;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Two 60-wide frames at 7076 and 7136, followed by two 80-wide frames at 7196 and
            // 7276.
            bitmaps[68] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[68]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7076, 0, 60, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // button next to keyboard - press:
            bitmaps[69] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[69]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7136, 0, 60, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // big clear button
            w = 80;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[70] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[70]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7196, 0, 80, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // big clear button - press:
            bitmaps[71] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[71]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7276, 0, 80, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // small button
            w = 50;
            // The only 30-high frames in this row. The source rectangle is 30 high as well, so
            // only rows 0 to 29 of this strip are read and the bitmap is scaled from that.
            h = 30;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[72] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[72]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7356, 0, 50, 30), GraphicsUnit.Pixel);
            g.Dispose();
            // small button - press
            bitmaps[73] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[73]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7406, 0, 50, 30), GraphicsUnit.Pixel);
            g.Dispose();
            // msgbox buttons
            w = 130;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Slot 74 is skipped here; it is filled later from a separate resource.
            bitmaps[75] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[75]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7456, 0, 130, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // msgbox buttons - press
            bitmaps[76] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[76]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7586, 0, 130, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // msgbox separator
            w = Screen.PrimaryScreen.Bounds.Width / 2;
            h = 2;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[77] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[77]);
            // Takes rows 0 and 1 of the strip at 7716, stretched to the screen-derived width.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7716, 0, 130, 2), GraphicsUnit.Pixel);
            g.Dispose();
            // same as msgbox separator with white rendered on top... 
            bitmaps[78] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[78]);
            // The same 130-wide strip at rows 2 and 3, into a bitmap of the same size, since x and
            // y are shared with slot 77.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7716, 2, 130, 2), GraphicsUnit.Pixel);
            g.Dispose();
            // Two 120-wide frames at 2160 and 2280, read for slots 12 and 13.
            w = 120;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[12] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[12]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(2160, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[13] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[13]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(2280, 0, 120, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // wider version
            w = 240;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Frames at 2400 and 2640, which end at 2880, where slot 16's frame starts.
            bitmaps[14] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[14]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(2400, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[15] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[15]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(2640, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // arrows for navigation bar:
            w = 44;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[16] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[16]);
            // Two 44-wide frames at 2880 and 2924, ending at 2968, where slot 18 was read.
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(2880, 0, 44, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[17] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[17]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(2924, 0, 44, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // The screen width minus 84. On a 240-wide screen this is 156, the width of the source
            // frame at 4188, so at factor 1 nothing is stretched. Wider screens stretch it
            // horizontally, and the result is then multiplied by ScaleFactor.
            w = Screen.PrimaryScreen.Bounds.Width - 84;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[33] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[33]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4188, 0, 156, 40), GraphicsUnit.Pixel);
            g.Dispose();
            w = 40;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Three 40x40 frames at 4344, 4384 and 4424. The first starts where slot 33's 156-wide
            // frame ends (4188 + 156), and the last ends at 4464, where slot 37 begins.
            bitmaps[34] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[34]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4344, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[35] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[35]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4384, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[36] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[36]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(4424, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // super tiny button
            bitmaps[80] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[80]);
            g.DrawImage(imgBtns, new Rectangle(0, 0, x, y), new Rectangle(7846, 0, 40, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // end of btns
            imgBtns.Dispose();
            // let's load resources in an old stupid way :/
            // else:
            Bitmap img;
            // The second sheet holds slots 22 to 25, 10 and 11, all 47 high and taken from row 0.
            img = Resources.kbd;
            // virtual keyboard  
            w = 24;
            h = 47;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[22] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[22]);
            // The 24-wide frames for slots 22 and 23 lie 104 columns apart, at 0 and 104. The same
            // spacing holds for the 80-wide frames of slots 24 and 25, at 24 and 128.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 0, 24, 47), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[23] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[23]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(104, 0, 24, 47), GraphicsUnit.Pixel);
            g.Dispose();
            w = 80;
            h = 47;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[24] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[24]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(24, 0, 80, 47), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[25] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[25]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(128, 0, 80, 47), GraphicsUnit.Pixel);
            g.Dispose();
            w = 50;
            h = 47;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            // Two 50-wide frames at 352 and 402.
            bitmaps[10] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[10]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(352, 0, 50, 47), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[11] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[11]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(402, 0, 50, 47), GraphicsUnit.Pixel);
            g.Dispose();
            // Released before img is pointed at the next sheet. The slices already drawn from it
            // hold their own pixels, so they stay usable.
            img.Dispose();
            // others
            img = Globals.TypSystemHandlowego == Globals.TypSystemuHandlowegoEnum.GT ? Resources.btn2_PNG : Resources.btn2_navireo_PNG;
            // first/last page arrows:
            w = 120;
            // The sheet picked just above depends on Globals.TypSystemHandlowego. Both choices are
            // read with the same rectangles below, so the two sheets have to share one layout.
            h = 60;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[81] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[81]);
            // Two 120x60 frames side by side at (0,153) and (120,153).
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 153, 120, 60), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[82] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[82]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(120, 153, 120, 60), GraphicsUnit.Pixel);
            g.Dispose();
            w = 240;
            h = 48;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[20] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[20]);
            // Two 240x48 bands, from rows 55 and 105 of the left 240 columns.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 55, 240, 48), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[21] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[21]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 105, 240, 48), GraphicsUnit.Pixel);
            g.Dispose();
            // bars, header, background
            w = 78;
            h = 4;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[26] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[26]);
            // Thin strips and blocks near the top of the sheet. Slot 27 is rows 0 to 3 across 240
            // columns, and slot 26 is rows 4 to 7 of the first 78 columns. Slots 28 and 29 sit
            // beside it from row 4, at x 78 and 160 (78 + 82 = 160).
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 4, 78, 4), GraphicsUnit.Pixel);
            g.Dispose();
            w = 240;
            h = 4;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[27] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[27]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 0, 240, 4), GraphicsUnit.Pixel);
            g.Dispose();
            w = 82;
            h = 51;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[28] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[28]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(78, 4, 82, 51), GraphicsUnit.Pixel);
            g.Dispose();
            w = 80;
            h = 51;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[29] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[29]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(160, 4, 80, 51), GraphicsUnit.Pixel);
            g.Dispose();
            w = 32;
            h = 32;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[79] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[79]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 13, 32, 32), GraphicsUnit.Pixel);
            g.Dispose();
            img.Dispose();
            // In this sheet, each image cut from the left 240 columns has a twin 240 columns to
            // the right. The pairs are stored as 30/42, 31/43, 39/44, 40/45 and 41/46.
            img = Resources.home_btn;
            w = 240;
            h = 63;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[30] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[30]);
            // The full 240-column band of rows 0 to 62 and its twin at x 240.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 0, 240, 63), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[42] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[42]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(240, 0, 240, 63), GraphicsUnit.Pixel);
            g.Dispose();
            w = 118;
            h = 60;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[31] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[31]);
            // The 60-high band starting at row 63, split at column 118 into a 118-wide and a
            // 122-wide piece (slots 31 and 39). The twins start at 240 and 358.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 63, 118, 60), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[43] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[43]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(240, 63, 118, 60), GraphicsUnit.Pixel);
            g.Dispose();
            w = 122;
            h = 60;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[39] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[39]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(118, 63, 122, 60), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[44] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[44]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(358, 63, 122, 60), GraphicsUnit.Pixel);
            g.Dispose();
            w = 118;
            h = 68;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[40] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[40]);
            // The 68-high band starting at row 123, split at 118 the same way into slots 40 and
            // 41, with twins in 45 and 46.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 123, 118, 68), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[45] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[45]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(240, 123, 118, 68), GraphicsUnit.Pixel);
            g.Dispose();
            w = 122;
            h = 68;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[41] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[41]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(118, 123, 122, 68), GraphicsUnit.Pixel);
            g.Dispose();
            bitmaps[46] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[46]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(358, 123, 122, 68), GraphicsUnit.Pixel);
            g.Dispose();
            img.Dispose();
            // Another sheet chosen by Globals.TypSystemHandlowego, read as a single 240x320 image
            // into slot 47.
            img = Globals.TypSystemHandlowego == Globals.TypSystemuHandlowegoEnum.GT ? Resources.home_bkg_PNG : Resources.home_bkg_navireo_PNG;
            //240 x 320 (Ipaq h1990)
            w = 240;
            h = 320;
            // The width is the screen width as it stands, not multiplied by ScaleFactor, while the
            // height is scaled. At factor 1 on a 240x320 screen both match the source.
            x = Screen.PrimaryScreen.Bounds.Width;
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[47] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[47]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 0, 240, 320), GraphicsUnit.Pixel);
            g.Dispose();
            img.Dispose();
            // The whole 219x165 image, scaled, goes into slot 74, the one slot the first sheet
            // skipped.
            img = Resources.msgbox;
            w = 219;
            h = 165;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[74] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[74]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 0, 219, 165), GraphicsUnit.Pixel);
            g.Dispose();
            img.Dispose();
            img = Resources.home_bkg_add_PNG;
            // This image's size is read from the image itself rather than written into the code.
            // Its width is stretched to the screen width and its height is multiplied by
            // ScaleFactor.
            int imgw = img.Width;
            int imgh = img.Height;
            x = Screen.PrimaryScreen.Bounds.Width;
            y = (int)(imgh * PDA.ScaleFactor);
            bitmaps[83] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[83]);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 0, imgw, imgh), GraphicsUnit.Pixel);
            g.Dispose();
            img.Dispose();
            // The grid sheet feeds all 13 pixel arrays and also bitmaps[32]. Its 45-wide tiles are
            // read at multiples of w.
            img = Resources.grid;
            w = 45;
            h = 45;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            Bitmap bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = System.Drawing.Graphics.FromImage(bmp);
            // Here the source rectangle uses w and h directly, so they must stay the sheet's 45x45
            // tile size while tiles are read. Changing them changes what is read from the sheet,
            // not only the output size.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            // The lock gives the pixels in RGB565, so every pixel is exactly one ushort. The
            // pointer walk below depends on this.
            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            // Exactly x*y entries, one per pixel, with no room for the row padding that is skipped
            // below.
            bitmapArrays[0] = new ushort[x * y];
            // Pins the array so the garbage collector can't move it while it is written through a
            // raw pointer. If x or y were 0, the array would be empty and taking the address of
            // element 0 would throw.
            fixed (ushort* bits = &bitmapArrays[0][0])
            {
                // Reads start at the first locked source row.
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                // Stride is the byte length of one source row and can include padding. Halving it
                // gives ushorts per row, and subtracting x leaves the padding to skip. If x is 45
                // and the stride is 92 bytes, offset is 46 - 45 = 1.
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    // Skips the padding so p lands on the first pixel of the next row. pBits needs
                    // no skip, since the array has no padding.
                    p += offset;
                }
            }
            // The copy is complete, so the lock is released and the temporary bitmap is freed;
            // only its pixels in bitmapArrays[0] remain.
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            // The key value for slot 0; the same 2016 is set for every grid array except slot 6.
            bitmapArraysTransparentColors[0] = 2016;
            // blue grid
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            // Tile k of the strip starts at 45 times k, so this one is read from column 45.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(w * 1, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[1] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[1][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[1] = 2016;
            // round grid blue
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            // Tile 2 starts at 90. Tiles 3, 4 and 5 follow at 135, 180 and 225, and tile 6 at 270
            // is kept for slot 6.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(w * 2, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[2] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[2][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[2] = 2016;
            // round grid orange
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(w * 3, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[3] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[3][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[3] = 2016;
            // round grid weight
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(w * 4, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[4] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[4][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[4] = 2016;
            // round grid calc
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(w * 5, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[5] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[5][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[5] = 2016;
            // Array slot 7 is read from 555. Tile 6 at 270 ends at 315, where the 240-wide frame
            // for bitmaps[32] starts, and 315 + 240 = 555.
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(555, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            // Slot 7 is filled before slot 6, which is done after 7 to 10 because its block
            // changes x and y.
            bitmapArrays[7] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[7][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[7] = 2016;
            // round grid product
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            // Tiles continue every 45 columns (600, 645, 690 for slots 8 to 10), and the 16-pixel
            // frames start at 735, where the last tile ends.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(600, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[8] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[8][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[8] = 2016;
            // playlist icon
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(645, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[9] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[9][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[9] = 2016;
            // receipt icon
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(690, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[10] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[10][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            bitmapArraysTransparentColors[10] = 2016;
            // search bar - very special case
            // let's grow by 1
            if ((x & 1) == 0) x++;
            // Together with the line before it, this forces both sizes to be odd by adding 1 to an
            // even value. At a factor of 2 the 90x90 tile becomes 91x91, while at factor 1 the
            // 45x45 size stays as it is. The source rectangle is still 45x45, so it is stretched
            // to the new size.
            if ((y & 1) == 0) y++;
            bmp = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bmp);
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(w * 6, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = bmp.LockBits565(new Rectangle(0, 0, x, y),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly);
            // x*y uses the grown size here, so this array can be longer than the other tile arrays
            // and must be read with the odd width.
            bitmapArrays[6] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[6][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            bmp.UnlockBits565(bmpData);
            bmp.Dispose();
            // Unlike every other pixel slot, this one stores 0 as its key value.
            bitmapArraysTransparentColors[6] = 0;
            // x and y are set again from w and h, dropping the growth made for slot 6.
            w = 240;
            h = 40;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            bitmaps[32] = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(bitmaps[32]);
            // The 240x40 frame at (315,0), lying between tile 6 and the tile read for array slot
            // 7.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(315, 0, 240, 40), GraphicsUnit.Pixel);
            g.Dispose();
            // calc is a temporary like bmp. Two 16x16 frames from column 735 become array slots 11
            // and 12.
            Bitmap calc = null;
            w = 16;
            h = 16;
            x = (int)(w * PDA.ScaleFactor);
            y = (int)(h * PDA.ScaleFactor);
            calc = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(calc);
            // The source uses w and h (16), taken from (735,0).
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(735, 0, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = calc.LockBits565(new Rectangle(0, 0, x, y),
                System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[11] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[11][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            calc.UnlockBits565(bmpData);
            calc.Dispose();
            bitmapArraysTransparentColors[11] = 2016;
            calc = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            g = Graphics.FromImage(calc);
            // The second frame starts at row 16 + 13 = 29, so 13 rows lie between the two frames.
            g.DrawImage(img, new Rectangle(0, 0, x, y), new Rectangle(735, h * 1 + 13, w, h), GraphicsUnit.Pixel);
            g.Dispose();
            bmpData = calc.LockBits565(new Rectangle(0, 0, x, y),
                System.Drawing.Imaging.ImageLockMode.ReadOnly);
            bitmapArrays[12] = new ushort[x * y];
            fixed (ushort* bits = &bitmapArrays[12][0])
            {
                ushort* p = (ushort*)bmpData.Scan0.ToPointer();
                ushort* pBits = bits;
                int offset = (bmpData.Stride / 2) - x;
                for (int yy = 0; yy < y; ++yy)
                {
                    for (int xx = 0; xx < x; ++xx)
                    {
                        *pBits++ = *p++;
                    }
                    p += offset;
                }
            }
            calc.UnlockBits565(bmpData);
            calc.Dispose();
            bitmapArraysTransparentColors[12] = 2016;
            // The last use of the grid sheet, after bitmaps[32] and both 16-pixel frames were
            // drawn from it.
            img.Dispose();
        }


        /// <summary>
        /// Set only by DisposeStatic; once it is true, further calls return at once.
        /// </summary>
        public static bool disposed = false;
        public static void DisposeStatic()
        {
            // Guards against a second run; bitmaps is already null by then, so the null checks
            // below would cope as well.
            if (disposed) return;
            if (bitmaps != null)
            {
                for (int i = 0; i < bitmaps.Length; ++i)
                    if (bitmaps[i] != null)
                    {
                        // Each image is disposed and its slot cleared, so the table never holds a
                        // reference to a disposed bitmap, even briefly.
                        bitmaps[i].Dispose();
                        bitmaps[i] = null;
                    }
            }
            // The table reference goes too, after which Obrazek's catch turns every lookup into
            // null.
            bitmaps = null;
            if (bitmapArrays != null)
            {
                // The pixel arrays are plain managed memory with nothing to dispose, so clearing
                // the slots and the array reference only lets the garbage collector reclaim them.
                for (int i = 0; i < bitmapArrays.GetLength(0); ++i)
                    if (bitmapArrays[i] != null)
                    {
                        bitmapArrays[i] = null;
                    }
                bitmapArrays = null;
            }
            // The key values are dropped as well, so reading bitmapArraysTransparentColors after
            // this throws a NullReferenceException.
            bitmapArraysTransparentColors = null;
            disposed = true;
        }
    }
}
