/*
 * Holds a status enum and static helpers that share no state: two linear searches of a DataTable
 * column chosen by index, and a routine that scales encoded image bytes down to a thumbnail.
 * SkalujObrazek decodes the bytes and returns them unchanged if the image already fits. Otherwise
 * it computes a size that keeps the aspect ratio, draws the image onto a new bitmap and returns it
 * encoded as PNG.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;

namespace Tools
{
    public enum StatusZakonczeniaSynchronizacjiEnum
    {
        ok,
        blad,
        przerwane,
        nieWykonane,
        trwa,
        start,
        /// <summary>
        /// Nadawane gdy następuje prośba o przerwanie wątku
        /// </summary>
        przerywany
    }
    public class Tools
    {
        /// <summary>
        /// Always returns false, so any caller branching on it takes the false path.
        /// </summary>
        public static bool JestNavireo
        {
            get { return false; }
        }

        /// <summary>
        /// Sprawdza czy w kolumnie tabeli jest podana wartość
        /// </summary>
        /// <param name="wartoscSzukana"></param>
        /// <param name="tabela"></param>
        /// <param name="kolumna">Indeks kolumny w tabeli</param>
        /// <returns></returns>
        public static bool JestWTabeli(object wartoscSzukana, DataTable tabela, int kolumna)
        {
            // A null table, an empty table or a column index at or past the column count yields
            // false without throwing; a negative index is not checked and reaches the row indexer.
            if (tabela == null || tabela.Rows.Count == 0) return false;
            if (kolumna >= tabela.Columns.Count) return false;
            foreach (DataRow dr in tabela.Rows)
            {
                // The match uses the cell's Equals, so types must agree: a boxed int 5 does not
                // equal a boxed long 5.
                if (dr[kolumna].Equals(wartoscSzukana)) return true;
            }
            return false;
        }

        /// <summary>
        /// Zwraca pierwszy wiersz tabeli w którym kolumnie jest wartość klucza
        /// </summary>
        /// <param name="klucz"></param>
        /// <param name="tabela"></param>
        /// <param name="kolumna">indeks kolumny</param>
        /// <returns></returns>
        public static DataRow ZnajdzWiersz(object klucz, DataTable tabela, int kolumna)
        {
            if (tabela == null || tabela.Rows.Count == 0) return null;
            if (kolumna >= tabela.Columns.Count) return null;
            foreach (DataRow dr in tabela.Rows)
            {
                // Same guards and Equals rule as JestWTabeli; the first matching row in table
                // order wins.
                if (dr[kolumna].Equals(klucz)) return dr;
            }
            return null;
        }        
        /// <summary>
        /// Tworzy miniaturkę z obrazka w postaci tablicy bajtów
        /// </summary>
        /// <param name="obiekt"></param>
        /// <param name="szerokoscMiniatury"></param>
        /// <param name="wysokoscMiniatury"></param>
        /// <returns></returns>
        public static byte[] SkalujObrazek(byte[] obiekt, int szerokoscMiniatury, int wysokoscMiniatury)
        {
            System.Drawing.Image img = null;
            using (MemoryStream ms = new MemoryStream(obiekt, true))
            {
                try
                {
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    // The decoded image is copied into a second Bitmap because a GDI+ bitmap needs
                    // its source stream kept open, and this stream closes when the using block
                    // ends.
                    using (System.Drawing.Image zrodlo = new System.Drawing.Bitmap(ms))
                    {
                        img = new System.Drawing.Bitmap(zrodlo);
                    }
                }
                catch (Exception)
                {

                    // Bytes that cannot be decoded as an image give null rather than an exception.
                    return null;
                }
            }

            int szerokoscObrazka = img.Width;
            int wysokoscObrazka = img.Height;

            //w takim przypadku nie ma sensu przerabiać obrazka
            if (szerokoscObrazka < szerokoscMiniatury && wysokoscObrazka < wysokoscMiniatury)
            {
                // Both sides must be strictly smaller. For example, 100x50 into 200x200 returns
                // the caller's original array, not a PNG.
                return obiekt;
            }

            int _nowaSzerokoscObrazka;
            int _nowaWysokoscObrazka;


            if (wysokoscMiniatury > wysokoscObrazka && szerokoscMiniatury > szerokoscObrazka)
            {
                _nowaSzerokoscObrazka = szerokoscObrazka;
                _nowaWysokoscObrazka = wysokoscObrazka;
            }
            else if ((double)wysokoscMiniatury / szerokoscMiniatury > (double)wysokoscObrazka / szerokoscObrazka)
            {
                _nowaSzerokoscObrazka = szerokoscMiniatury;
                _nowaWysokoscObrazka = (int)(((double)_nowaSzerokoscObrazka / (double)szerokoscObrazka) * wysokoscObrazka);
            }
            else
            {
                // For example, 600x800 into 200x200 gives 1.0 > 1.33 as false, so the height
                // becomes 200 and the width becomes 150.
                _nowaWysokoscObrazka = wysokoscMiniatury;
                _nowaSzerokoscObrazka = (int)(((double)_nowaWysokoscObrazka / (double)wysokoscObrazka) * szerokoscObrazka);
            }

            //tworzenie miniaturki
            int inSrceWidth = (int)img.Width;
            int inSrceHeight = (int)img.Height;
            int inSrcLeftOffset = 0;
            int inSrcTopOffset = 0;
            int inDestLeftOffset = 0;
            int inDestTopOffset = 0;
            float ratio = 0.0f;
            float ratioH = (float)_nowaSzerokoscObrazka / (float)inSrceWidth;
            float ratioV = (float)_nowaWysokoscObrazka / (float)inSrceHeight;

            // Because the target size already keeps the aspect ratio, ratioH and ratioV differ
            // only by integer truncation. The smaller ratio is used, and the offset centres the
            // leftover pixels; for 800x600 to 200x150 both ratios are 0.25 and the offset is 0.
            if (ratioV < ratioH)
            {
                ratio = ratioV;
                inDestLeftOffset = System.Convert.ToInt16((_nowaSzerokoscObrazka - inSrceWidth * ratio) / 2);
            }
            else
            {
                ratio = ratioH;
                inDestTopOffset = System.Convert.ToInt16((_nowaWysokoscObrazka - inSrceHeight * ratio) / 2);
            }

            int destWidth = (int)(inSrceWidth * ratio);
            int destHeight = (int)(inSrceHeight * ratio);

            System.Drawing.Bitmap destImage = new System.Drawing.Bitmap(_nowaSzerokoscObrazka, _nowaWysokoscObrazka, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics grPhoto = System.Drawing.Graphics.FromImage(destImage);

            grPhoto.Clear(System.Drawing.Color.Transparent);
            grPhoto.DrawImage(img,
                new System.Drawing.Rectangle(inDestLeftOffset, inDestTopOffset, destWidth, destHeight),
                new System.Drawing.Rectangle(inSrcLeftOffset, inSrcTopOffset, inSrceWidth, inSrceHeight),
                System.Drawing.GraphicsUnit.Pixel);

            byte[] miniaturka;
            using (MemoryStream ms2 = new MemoryStream())
            {
                try
                {
                    // The output is always PNG, whatever the input format was.
                    destImage.Save(ms2, System.Drawing.Imaging.ImageFormat.Png);
                    miniaturka = ms2.ToArray();
                    return miniaturka;
                }
                catch (Exception)
                {
                    return null;
                }
                finally
                {
                    // Runs on both the success and failure paths. The byte array is already copied
                    // out, so disposing the graphics and both bitmaps here does not affect the
                    // returned value.
                    grPhoto.Dispose();
                    img.Dispose();
                    destImage.Dispose();
                }
            }
        }
    }


}
