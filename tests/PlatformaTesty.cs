/*
 * Checks that BitmapProvider.Initialize leaves no bitmap slot and no pixel-array slot empty, and
 * that the first bitmap is 120 by 40 and the first pixel array is a 45 by 45 sheet of one colour.
 */
using SubiektGTMobile.AppCode;
using Xunit;

namespace Testy
{
    public class PlatformaTesty
    {
        [Fact]
        public void BitmapProvider_wypelnia_sloty_z_zasobow()
        {
            BitmapProvider.Initialize();

            Assert.All(BitmapProvider.bitmaps, b => Assert.NotNull(b));
            Assert.Equal(new System.Drawing.Size(120, 40), BitmapProvider.bitmaps[0].Size);
            Assert.All(BitmapProvider.bitmapArrays, a => Assert.NotNull(a));
            // The grid sheet is the transparent key's green, read back as RGB565 2016.
            Assert.Equal(45 * 45, BitmapProvider.bitmapArrays[0].Length);
            Assert.All(BitmapProvider.bitmapArrays[0], p => Assert.Equal(2016, p));
        }
    }
}
