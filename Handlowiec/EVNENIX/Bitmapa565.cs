/*
 * LockBits565 locks the area as 32-bit read-write and packs each pixel into a newly allocated
 * unmanaged RGB565 buffer. It records the 32-bit lock and the requested mode under that buffer's
 * address. UnlockBits565 looks the record up by Scan0, expands the pixels back unless the mode was
 * ReadOnly, then unlocks the bitmap and frees the buffer. Each LockBits565 must be paired with
 * exactly one UnlockBits565 that gets the returned BitmapData. The shared dictionary is locked, so
 * pairs may run on different threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace EVNENIX
{
    /// <summary>
    /// libgdiplus (Mono) can neither draw into nor lock a 16-bit RGB565 bitmap, so the program's
    /// bitmaps are 32-bit and its RGB565 pixel loops get the locked area through these methods: a
    /// copy in RGB565 with that format's row length (Stride), written back on UnlockBits565 unless
    /// it was locked read-only.
    /// </summary>
    public static class Bitmapa565
    {
        /// <summary>
        /// Keyed by the copy's Scan0, which is unique while the buffer is allocated; the value
        /// holds the real 32-bit lock and the mode the caller asked for.
        /// </summary>
        private static Dictionary<IntPtr, KeyValuePair<BitmapData, ImageLockMode>> zablokowane = new Dictionary<IntPtr, KeyValuePair<BitmapData, ImageLockMode>>();

        public unsafe static BitmapData LockBits565(this Bitmap bmp, Rectangle rect, ImageLockMode flags)
        {
            // Always read-write, whatever flags says, because the write-back goes through this
            // same lock.
            BitmapData dane32 = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
            BitmapData dane = new BitmapData();
            dane.Width = rect.Width;
            dane.Height = rect.Height;
            dane.PixelFormat = PixelFormat.Format16bppRgb565;
            // Rows are padded to a multiple of 4 bytes: width 5 gives 10 bytes, rounded to 12.
            dane.Stride = (rect.Width * 2 + 3) & ~3;
            dane.Scan0 = Marshal.AllocHGlobal(dane.Stride * rect.Height);
            for (int y = 0; y < rect.Height; ++y)
            {
                uint* z = (uint*)((byte*)dane32.Scan0 + y * dane32.Stride);
                ushort* d = (ushort*)((byte*)dane.Scan0 + y * dane.Stride);
                // Keeps the top 5, 6 and 5 bits of red, green and blue and drops alpha: 0x00FF8040
                // becomes 0xF800 | 0x0400 | 0x0008 = 0xFC08.
                for (int x = 0; x < rect.Width; ++x)
                    d[x] = (ushort)(((z[x] >> 8) & 0xF800) | ((z[x] >> 5) & 0x07E0) | ((z[x] >> 3) & 0x001F));
            }
            lock (zablokowane)
                zablokowane.Add(dane.Scan0, new KeyValuePair<BitmapData, ImageLockMode>(dane32, flags));
            return dane;
        }

        public unsafe static void UnlockBits565(this Bitmap bmp, BitmapData bitmapdata)
        {
            KeyValuePair<BitmapData, ImageLockMode> blokada;
            lock (zablokowane)
            {
                // The indexer throws for data not returned by LockBits565 or already unlocked;
                // nothing is then unlocked or freed.
                blokada = zablokowane[bitmapdata.Scan0];
                zablokowane.Remove(bitmapdata.Scan0);
            }
            BitmapData dane32 = blokada.Key;
            if (blokada.Value != ImageLockMode.ReadOnly)
            {
                for (int y = 0; y < bitmapdata.Height; ++y)
                {
                    uint* z = (uint*)((byte*)dane32.Scan0 + y * dane32.Stride);
                    ushort* d = (ushort*)((byte*)bitmapdata.Scan0 + y * bitmapdata.Stride);
                    for (int x = 0; x < bitmapdata.Width; ++x)
                    {
                        uint r = (uint)(d[x] >> 11), g = (uint)((d[x] >> 5) & 0x3F), b = (uint)(d[x] & 0x1F);
                        // Replicating the high bits into the low ones maps 31 to 255 and 0 to 0
                        // (green 32 becomes 130); alpha is set opaque.
                        z[x] = 0xFF000000 | (((r << 3) | (r >> 2)) << 16) | (((g << 2) | (g >> 4)) << 8) | (b << 3) | (b >> 2);
                    }
                }
            }
            // The buffer is freed last, after it has been read and the bitmap unlocked.
            bmp.UnlockBits(dane32);
            Marshal.FreeHGlobal(bitmapdata.Scan0);
        }
    }
}
