/*
 * Draws a custom push button that shows one of two bitmaps, picked by index from a shared bitmap
 * table, depending on whether the mouse is held down, with one or two centered lines of text on
 * top. The Pressed and NotPressed setters load the images. The text properties and
 * SetButtonTextArea set what is written and where, and each of them or a mouse press triggers a
 * repaint. OnPaint composes everything into an off-screen bitmap that is created and disposed
 * within the same call, then copies it to the screen in one step. Layout rectangles and the bold
 * font are computed only once, on the first paint, from the control's size at that moment.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EVNENIX
{
	/// <summary>
	/// Kontrolka służąca do namalowania wszystkich przycisków aplikacji (wylczenie 
	/// standardowych przycisków Subiektowych)
	/// </summary>
	public class ColorButton : UserControl
	{
        /// <summary>
        /// Main caption; changing it invalidates the control so the new text appears on the next
        /// paint, drawn alone in textArea or as the upper line above ButtonTextSecondLine.
        /// </summary>
        public String ButtonText
        {
            get
            {
                return textt;
            }
            set
            {
                textt = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Optional second line, drawn bold below the first. The getter turns null into an empty
        /// string and the setter ignores null, so the line is removed by assigning an empty string,
        /// which OnPaint treats like null and answers with the single-line layout.
        /// </summary>
        public String ButtonTextSecondLine
        {
            get 
            {
                return texttSl != null ? texttSl : "";
            }
            set
            {
                if (value != null)
                {
                    texttSl = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Para służąca do obsługi indeksu w tablicy - do właściwości Pressed
        /// </summary>
        private UInt32 pressedInt = 8;
        /// <summary>
        /// Para służąca do obsługi indeksu w tablicy - do właściwości NotPressed
        /// </summary>
        private UInt32 notPressedInt = 9;

        /// <summary>
        /// Zmienna informuje czy ustawiono obszary tekstu
        /// </summary>
        private Boolean textAreaNotSet = true;
        
        /// <summary>
        /// Returns X, Y, Width and Height of the single-line text area in that order, the same
        /// layout SetButtonTextArea expects; before the first paint, and with no custom area, all
        /// four values are zero.
        /// </summary>
        public float[] GetButtonTextArea()
        {
            return new float[] { textArea.X, textArea.Y, textArea.Width, textArea.Height };
        }

        /// <summary>
        /// Takes X, Y, Width and Height in that order, so the array needs at least four elements. A
        /// non-null value marks the area as custom, which keeps OnPaint from overwriting it. Null
        /// only sets the flag again, and the default areas are computed on the first paint alone,
        /// so a null passed after the control has been painted leaves the previous area in place.
        /// </summary>
        public void SetButtonTextArea(float[] value)
        {
            if (value != null)
            {
                textArea = new RectangleF(value[0], value[1], value[2], value[3]);
                textAreaNotSet = false;
            }
            else
            {
                textAreaNotSet = true;
            }
        }

        /// <summary>
        /// Pole służy do przechowywania wskazania do aktualnego napisu, którego wyboru dokonali użytkownicy
        /// </summary>
        private String textt = "";

        #region "Metody i właściwości niezbędne do poprawnego malowania kontrolki"

        /// <summary>
        /// Obrazek będący buforem kontrolki -> aby nie popadać w zmiany
        /// </summary>
        private Bitmap bufor;
        /// <summary>
        /// Obrazek służący do przechowywania domyślnego wyglądu przycisku
        /// </summary>
        private Bitmap pressed;
        /// <summary>
        /// Obrazek służący do przehowywania wyglądu przycisku podczas naciśnięcia
        /// </summary>
        private Bitmap notPressed;

        /// <summary>
        /// Prostokąt określający, gdzie będzie znajdować się obszar obrazka w stanie wciśniętym
        /// </summary>
        private Rectangle pressedRect;
        /// <summary>
        /// Prostokąt określający, gdzie będzie znajdować się obszar obrazka w stanie niewciśniętym
        /// </summary>
        private Rectangle notPressedRect;
       

        /// <summary>
        /// Obszar, w którym będzie znajdował się tekst przycisku, jeżeli nie ma do figurowania napisu w drugiej lini
        /// </summary>
        private RectangleF textArea;
        /// <summary>
        /// Obszar, w którym będzie znajdował się tekst przycisku, jeżeli wyświetlany jest też drugi -> szkoda, że nie nazwano 
        /// by prościej -.-
        /// </summary>
        private RectangleF halfTextarea1;
        
        /// <summary>
        /// Obszar, w którym będzie znajdował się tekst przycisku, jeżeli wyświetlany jest też drugi -> szkoda, że nie nazwano 
        /// by prościej -.-
        /// </summary>
        private RectangleF halfTextarea2;

        /// <summary>
        /// Prostokąt, który z założenia ma zmieścić całość wyświetlanego przycisku - niezbędny do narysowania grafiki
        /// </summary>
        private Rectangle wholeRect;

        /// <summary>
        /// Kontekst graficzny zawierający informacje o tym, gdzie ma zostać narysowany bufor
        /// </summary>
        private Graphics gr;
        /// <summary>
        /// Obiekt, zawierający informacje o tym, jaka czcionka {kolor, rozmiar czcionki, właściwości, krój czcionki} ma zostać 
        /// narysowany tekst
        /// </summary>
        private SolidBrush textBrush;

        /// <summary>
        /// Obiekt zawiera informację o kolorze czcionki w sytuacji, gdy kontrolka jest wyłączona
        /// </summary>
        private SolidBrush textDisabledBrush;

        /// <summary>
        /// Obiekt przechowywujący informację o tym jak ma zostać ustawiona czcionka w buforze
        /// </summary>
        private StringFormat textFormat;
       


        /// <summary>
        /// Zmienna informująca, czy wykonywane jest jakieś ostatnio kliknięcie
        /// </summary>
        private Boolean isPressed;
        /// <summary>
        /// Zmienna informująca, czy był już wykonywany dispose - może nie ma to większego znaczenia
        /// Podaje na jego temat, aby uprzątnąć za sobą
        /// </summary>
        private Boolean disposed;

        /// <summary>
        /// Informuje, czy kontrolka została już narysowana
        /// </summary>
        private Boolean wasPainted;

        /// <summary>
        /// Obiekt pogrubionej czcionki
        /// </summary>
        private Font boldfont;

        /// <summary>
        /// Pole służy do przechowywania wskazania do aktualnego napisu, którego wyboru dokonali użytkownicy w drugiej linii
        /// </summary>
        private String texttSl;

        #endregion

        /// <summary>
        /// Obraz, określający, jak ma wyglądać przycisk, kiedy jest wciśnięty
        /// Określone przez indeks z tablicy
        /// </summary>
        public UInt32 Pressed
        {
            get
            {
                return pressedInt;
            }
            // Looks the bitmap up in the shared table by index and sizes the source rectangle to
            // the whole image. Any failure, such as an index past the end of the table, is
            // swallowed: the previous bitmap and rectangle stay, yet the new index is still stored
            // and returned by the getter.
            set
            {
                try
                {
                    pressed = SubiektGTMobile.AppCode.BitmapProvider.bitmaps[value];
                    pressedRect = new Rectangle(0, 0, pressed.Width, pressed.Height);
                }
                catch { }
                pressedInt = value;
            }
        }
        /// <summary>
        /// Obraz, określający, jak ma wyglądać przycisk, kiedy nie jest wciśnięty
        /// Określony przez indeks z listy
        /// </summary>
        public UInt32 NotPressed
        {
            get
            {
                return notPressedInt;
            }
            // Same lookup as Pressed, for the image shown while the button is up.
            set
            {
                try
                {
                    notPressed = SubiektGTMobile.AppCode.BitmapProvider.bitmaps[value];
                    notPressedRect = new Rectangle(0, 0, notPressed.Width, notPressed.Height);
                }
                catch { }
                notPressedInt = value;
            }
        }


        /// <summary>
        /// Standardowy konstruktor nowej kontrolki
        /// </summary>
        public ColorButton()
		{
		}

		/// <summary>
		/// Metoda wywoływana po naciśnięciu przycisku myszy na kontrolce
		/// </summary>
        /// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The state is set before redrawing so OnPaint picks the pressed image; Update forces
			// the repaint to run now, so the pressed look is on screen before base.OnMouseDown
			// raises MouseDown to subscribers.
			isPressed = true;
			Invalidate();
            Update();
			base.OnMouseDown(e);
		}

        /// <summary>
        /// Metoda wywoływana po zwolnieniu przycisku myszy na kontrolce
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Mirror of OnMouseDown: the released look is painted synchronously before MouseUp
            // handlers run.
            isPressed = false;
            Invalidate();
            Update();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Metoda wywoływana dla wyświetlenia tła kontrolki - nie ma potrzeby implementować jej 
        /// ponieważ wszystkie tło jest rysowane w bufrze narysowanym metodą OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        
        /// <summary>
        /// Przesłonięta metoda służąca do malowania - w niej dokonywane są wszytskie akcje związane z malowaniem kontrolki
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The layout uses the size at the first paint only; a later resize does not recompute
            // wholeRect, the text areas or the bold font, so the image is still stretched into the
            // original rectangle.
            if (!wasPainted)
            {
                wholeRect = new Rectangle(0, 0, Width, Height);

                if(textAreaNotSet)
                {
                    textArea = new RectangleF(0, 0, Width, Height);
                    // Splits the height two-fifths to three-fifths using integer division: for
                    // Height 40 the first area spans 0 to 16 and the second 16 to 40; for Height
                    // 37, 37 / 5 = 7, giving 14 and 21, so the bottom 2 pixels belong to neither
                    // area.
                    halfTextarea1 = new RectangleF(0, 0, Width, Height / 5 * 2);
                    halfTextarea2 = new RectangleF(0, Height / 5 * 2, Width, Height / 5 * 3);
                }

                // Bold face of the control's font family at a fixed size of 11, used only for the
                // second line.
                boldfont = new Font(Font.Name, 11, FontStyle.Bold);
                wasPainted = true;
            }

            // All drawing objects are created fresh on every paint and disposed at the end of it,
            // so between paints these fields are null.
            bufor = new Bitmap(Width, Height);
            gr = Graphics.FromImage((Image)bufor);
            textBrush = new SolidBrush(Color.Black);
            textDisabledBrush = new SolidBrush(Color.LightGray);
            textFormat = new StringFormat();
            textFormat.Alignment = StringAlignment.Center;
            textFormat.LineAlignment = StringAlignment.Center;

            // With no pressed image loaded the bitmap step is skipped and only the text is drawn
            // into the buffer.
            if(pressed != null)
            {
                if (isPressed)
                {
                    // The whole source image is scaled into the control rectangle, so bitmaps of
                    // any size fill the button.
                    gr.DrawImage((Image)pressed, wholeRect, pressedRect, GraphicsUnit.Pixel);
                }
                else
                {
                    gr.DrawImage((Image)notPressed, wholeRect, notPressedRect, GraphicsUnit.Pixel);
                }
            }

            // wyświetlanie tekstu

            if (Enabled)
            {
                // A null or empty second line selects the single-line layout; LineAlignment is set
                // again in each branch because the two-line branch changes it on the same format
                // object.
                if (String.IsNullOrEmpty(texttSl))
                {
                    textFormat.LineAlignment = StringAlignment.Center;
                    gr.DrawString(textt, Font, textBrush, textArea, textFormat);
                }
                else
                {

                    // The first line is pushed to the bottom of the upper area and the second to
                    // the top of the lower one, so both lines sit close together around the
                    // two-fifths split.
                    textFormat.LineAlignment = StringAlignment.Far;
                    gr.DrawString(textt, Font, textBrush, halfTextarea1, textFormat);
                    textFormat.LineAlignment = StringAlignment.Near;
                    gr.DrawString(texttSl, boldfont, textBrush, halfTextarea2, textFormat);

                }

            }
            else
            {
                // The disabled state uses the same layout with the light gray brush instead of the
                // black one.
                if (String.IsNullOrEmpty(texttSl))
                {
                    textFormat.LineAlignment = StringAlignment.Center;
                    gr.DrawString(textt, Font, textDisabledBrush, textArea, textFormat);
                }
                else
                {
                    textFormat.LineAlignment = StringAlignment.Far;
                    gr.DrawString(textt, Font, textDisabledBrush, halfTextarea1, textFormat);
                    textFormat.LineAlignment = StringAlignment.Near;
                    gr.DrawString(texttSl, boldfont, textDisabledBrush, halfTextarea2, textFormat);
                }
            }
            Graphics g = e.Graphics;
            // The finished buffer is copied to the screen in a single call, which together with
            // the empty OnPaintBackground keeps the separate drawing steps from showing one by
            // one.
            g.DrawImage((Image)bufor, 0, 0);
            g.Dispose();
            g = null;
            // Releasing the per-paint objects right away and clearing their fields keeps Dispose
            // from disposing them a second time.
            gr.Dispose();
            gr = null;
            bufor.Dispose();
            bufor = null;
            textBrush.Dispose();
            textBrush = null;
            textDisabledBrush.Dispose();
            textDisabledBrush = null;
            textFormat.Dispose();
            textFormat = null;
        }

        /// <summary>
        /// Dispose - metoda sprzątająca po zakończonej pracy obiektu klasy 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(Boolean disposing)
        {
            // The disposed flag makes repeated Dispose calls do nothing, and the finally block
            // makes sure the base control is disposed even if releasing one of the drawing objects
            // throws.
            if (!disposed)
            {
                try
                {
                    // These fields are normally null between paints; they are non-null only if a
                    // paint stopped before its clean-up.
                    if (gr != null)
                    {
                        gr.Dispose();
                    }
                    if (bufor != null)
                    {
                        bufor.Dispose();
                    }
                    if (textBrush != null)
                    {
                        textBrush.Dispose();
                    }
                    if (textDisabledBrush != null)
                    {
                        textDisabledBrush.Dispose();
                    }
                    if (textFormat != null)
                    {
                        textFormat.Dispose();
                    }
                    //właściwie bez sensu, ale aby nie było jakiś problemów
                    gr = null;
                    bufor = null;
                    textBrush = null;
                    textDisabledBrush = null;
                    textFormat = null;

                    // The two button images come from the shared bitmap table, so they are only
                    // dereferenced here, not disposed, leaving them usable by anything else
                    // holding the same entries.
                    pressed = null;
                    notPressed = null;
                    disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
	}
}
