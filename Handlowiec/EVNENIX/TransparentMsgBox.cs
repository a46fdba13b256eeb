/*
 * Shows a message as a full-screen overlay panel on top of a parent form, either as a non-blocking
 * notice or as a blocking dialog with one or two buttons. Each public show call first moves to the
 * parent's UI thread through a static delegate. The first show over a form copies that form's
 * screen into an off-screen bitmap, recolours every pixel outside the message rectangle and draws
 * the message frame into it; OnPaint only copies that bitmap to the panel. The dialog variant
 * pumps Application.DoEvents until a button click sets DialogResult, then hides itself. Hiding
 * disposes the bitmap and detaches the panel, so the next show rebuilds it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Status;
using System.Drawing;

namespace EVNENIX
{
	public class TransparentMsgBox : Panel
	{
		/// <summary>
		/// Shows the text of dialog messages only; the non-dialog show hides it and draws its text
		/// straight into the bitmap.
		/// </summary>
		private SubiektGTMobile.MobilnyTextBox mobilnyTextBox1;

		/// <summary>
		/// Screen-sized off-screen image that OnPaint copies out; it is null from a button click or
		/// hide until the next show creates it again.
		/// </summary>
		private Bitmap bufor;
		private Bitmap textAreaBitmap; 
		/// <summary>
		/// The key last passed to TextAreaBitmap, returned by its getter.
		/// </summary>
		private uint textAreaBitmapInt; 
		private Rectangle buforRect;
		private Rectangle textAreaBitmapRect;
		private Graphics buforGr;
		private IntPtr buforHdc;
		private ColorButton b1;
		private ColorButton b2;
		private ColorButton b3;

		/// <summary>
		/// Bounds of the message rectangle in pixels; with ScaleFactor 1 on a 240x320 screen they
		/// are left 10, right 229, top 77, bottom 242, and only pixels outside them are recoloured.
		/// </summary>
		private ushort messageLeft;
		private ushort messageRight;
		private ushort messageTop;
		private ushort messageBottom;


		private bool disposed;
		/// <summary>
		/// Polled by the wait loop in _ShowDialogMessageBox; the DialogResult setter clears it,
		/// which ends the wait.
		/// </summary>
		private bool dialogResultNotSet;

		/// <summary>
		/// Set by each show call, it decides whether b1 only drops the buffer (dialog) or also
		/// hides the panel and notifies the parent form.
		/// </summary>
		private bool dialog;
		private DialogResult dialogResult;
		private Font font;
		private RectangleF textArea;
		private Rectangle textBorderRectangle;
		private SolidBrush textBrush;
		private StringFormat textFormat; 



		private delegate void HideDelegate();
		/// <summary>
		/// Form passed to the last show call; HideMessageBox uses it to decide whether to marshal
		/// to that form's thread.
		/// </summary>
		private System.Windows.Forms.Form callingForm;

		private delegate void MessageDelegate(System.Windows.Forms.Form parent, string message,  bool buttonVisible, string buttonTxt);
		public delegate DialogResult MessageDlgDelegate(System.Windows.Forms.Form parent, string message, uint buttons, string button1txt, string button2txt, StringAlignment sa); 
		/// <summary>
		/// These delegates are static but bound to instance methods in the constructor, so a
		/// cross-thread show or hide runs on the most recently constructed instance.
		/// </summary>
		private static MessageDelegate msgDel;
		public static MessageDlgDelegate dlgMsgDel;
		private static HideDelegate hideDel;




		[DllImport("coredll.dll")]
		public static extern bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth,
		   int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		
		
		public TransparentMsgBox()
		{
			this.Bounds = new Rectangle(0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
			buforRect = new Rectangle(0,0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
			// The scale factor keeps the margins in proportion on larger screens; the ushort casts
			// drop any fraction.
			messageLeft = (ushort) (10f * AppCode.PDA.ScaleFactor);
			messageRight = (ushort) (Screen.PrimaryScreen.Bounds.Width - 11f  * AppCode.PDA.ScaleFactor);
			messageTop = (ushort) (77 * AppCode.PDA.ScaleFactor);
			messageBottom = (ushort) (Screen.PrimaryScreen.Bounds.Height - 78 * AppCode.PDA.ScaleFactor);

			textArea = new RectangleF(20 * AppCode.PDA.ScaleFactor, 87* AppCode.PDA.ScaleFactor, Screen.PrimaryScreen.Bounds.Width - 41 * AppCode.PDA.ScaleFactor, Screen.PrimaryScreen.Bounds.Height -207 * AppCode.PDA.ScaleFactor);
			// Width and height come from the message bounds, so with ScaleFactor 1 on 240x320 this
			// is 10,77 with size 219x165.
			textBorderRectangle = new Rectangle((int) messageLeft, (int) messageTop, messageRight - messageLeft, messageBottom - messageTop);
			font = new Font("Tahoma", 9, FontStyle.Bold);
			textBrush = new SolidBrush(Color.Black);
			textFormat = new StringFormat();
			textFormat.Alignment = StringAlignment.Center;
			textFormat.LineAlignment = StringAlignment.Near;
			mobilnyTextBox1 = new SubiektGTMobile.MobilnyTextBox();
			mobilnyTextBox1.BackColor = Color.AliceBlue;
			mobilnyTextBox1.Parent = this;
			mobilnyTextBox1.Font = font;
			mobilnyTextBox1.Location = new Point(AppCode.PDA.Przeskaluj(20), AppCode.PDA.Przeskaluj(87));
			mobilnyTextBox1.Size = new Size(Screen.PrimaryScreen.Bounds.Width - AppCode.PDA.Przeskaluj(41), Screen.PrimaryScreen.Bounds.Height - AppCode.PDA.Przeskaluj(224));
			mobilnyTextBox1.Ramka = true;
			mobilnyTextBox1.KolorRamki = Color.LightBlue;

			b1 = new ColorButton();
			b1.Parent = this;
			b1.Font = font;
			b1.Click += new EventHandler(b1Click);
			b1.Pressed = (uint) SubiektGTMobile.AppCode.DarkLightElement.Red;
			b1.NotPressed = (uint) SubiektGTMobile.AppCode.DarkLightElement.LightRed;
			// (width - 240*scale)/2 centres a 240-unit strip on wider screens; with ScaleFactor 1
			// on 240x320, b1 is at x 60 with width 120 and y 190, while b2 (x 40) and b3 (x 140)
			// are each 60 wide on the same row.
			b1.Bounds = new Rectangle( (int) (60f * AppCode.PDA.ScaleFactor + (Screen.PrimaryScreen.Bounds.Width - 240 * AppCode.PDA.ScaleFactor) / 2f), Screen.PrimaryScreen.Bounds.Height - (int) (130f * AppCode.PDA.ScaleFactor), (int) (120f * AppCode.PDA.ScaleFactor), (int) (40f * AppCode.PDA.ScaleFactor));
			
			b2 = new ColorButton();
			b2.Parent = this;
			b2.Font = font;
			b2.Pressed = (uint) SubiektGTMobile.AppCode.DarkLightElement.Blue;
			b2.NotPressed = (uint) SubiektGTMobile.AppCode.DarkLightElement.LightBlue; 
			b2.Click += new EventHandler(b2Click);
			b2.Bounds = new Rectangle( (int) (40f * AppCode.PDA.ScaleFactor + ( Screen.PrimaryScreen.Bounds.Width - 240 * AppCode.PDA.ScaleFactor) / 2f ), Screen.PrimaryScreen.Bounds.Height - (int) (130f * AppCode.PDA.ScaleFactor), (int) (60f * AppCode.PDA.ScaleFactor), (int) (40f * AppCode.PDA.ScaleFactor));
			
			b3 = new ColorButton();
			b3.Parent = this;
			b3.Font = font;
			b3.Pressed = (uint) SubiektGTMobile.AppCode.DarkLightElement.Blue;
			b3.NotPressed = (uint) SubiektGTMobile.AppCode.DarkLightElement.LightBlue;
			b3.Click += new EventHandler(b3Click); 
			b3.Bounds = new Rectangle( (int) ( 140f* AppCode.PDA.ScaleFactor + (Screen.PrimaryScreen.Bounds.Width - 240 * AppCode.PDA.ScaleFactor) / 2f ), Screen.PrimaryScreen.Bounds.Height - (int) (130f * AppCode.PDA.ScaleFactor), (int) (60f * AppCode.PDA.ScaleFactor), (int) (40f * AppCode.PDA.ScaleFactor));

			msgDel = new MessageDelegate(_ShowMessageBox);
			dlgMsgDel = new MessageDlgDelegate(_ShowDialogMessageBox);
			hideDel = new HideDelegate(_HideMessageBox);
		}

		public uint TextAreaBitmap
		{
			get { return textAreaBitmapInt; }
			set 
			{
				// The show methods draw this bitmap into the message rectangle, so it needs to be
				// set before any of them runs.
				textAreaBitmap = SubiektGTMobile.AppCode.BitmapProvider.bitmaps[value];
				textAreaBitmapRect = new Rectangle(0, 0, textAreaBitmap.Width, textAreaBitmap.Height);
				textAreaBitmapInt = value;
			}
		}


		public DialogResult DialogResult
		{
			get	{ return dialogResult; }
			// Clearing dialogResultNotSet here is what releases a waiting dialog, so every button
			// handler ends by assigning this property.
			set { dialogResult = value; dialogResultNotSet = false; }
		}

		private void b1Click(object sender, EventArgs e)
		  {
			 if (dialog)
			 {
				 if (bufor != null)
				 {
					 bufor.Dispose();
				 }
				 bufor = null;
			 }
			 else
			 {
				// The parent form is read before hiding, because hiding sets Parent to null.
				MasterForm form = (MasterForm) this.Parent;
				this.HideMessageBox();		 
				form.MessageBoxButtonClicked();
			 }
			 DialogResult = DialogResult.OK;
		  }
		private void b2Click(object sender, System.EventArgs e)
		{
			if (bufor != null)
			{
				bufor.Dispose();
			}
			bufor = null;
			// In the two-button layout b2 carries the first button text and returns OK, while b3
			// carries the second and returns Cancel.
			DialogResult = DialogResult.OK;
		
		}
		private void b3Click(object sender, System.EventArgs e)
		{
			if (bufor != null)
			{
				bufor.Dispose();
			}
			bufor = null;
			DialogResult = DialogResult.Cancel;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			
			Graphics gr = e.Graphics;	
			
			// The buffer is null after a button click or hide, until the panel leaves the screen;
			// a paint in between has nothing to draw.
			if (bufor != null)
				gr.DrawImage(bufor, 0, 0);
			
			gr.Dispose();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//nie chcemy czyścić okna
		}

		protected override void Dispose (bool disposing)
		{
			// The disposed flag makes repeated calls do nothing, and the finally block makes sure
			// the base Dispose runs even if releasing a resource throws.
			if (!disposed)
			{
				try
				{
					if (buforGr != null){buforGr.Dispose();}
					if (bufor != null){bufor.Dispose();}
					if (b1 != null){b1.Dispose();}
					if (b2 != null){b2.Dispose();}
					if (b3 != null){b3.Dispose();}
					if (font != null){font.Dispose();}
					if (textBrush != null){textBrush.Dispose();}
					if (textFormat != null){textFormat.Dispose();}
					buforHdc = IntPtr.Zero;
					bufor = null;
					textAreaBitmap = null;
					buforGr = null;
					font = null;
					b1 = null;
					b2 = null;
					b3 = null;
					textBrush = null;
					textFormat = null;	   
					this.disposed = true;
				}
				finally
				{
					base.Dispose (disposing);          
				}					
			}
		}

 

		public void ShowMessageBox(Form parent, string message, bool buttonVisible, string buttonTxt)
		{

			// Stored so that a later HideMessageBox can marshal to the same form's thread.
			this.callingForm = parent;
			if (!parent.InvokeRequired)
			{
				this._ShowMessageBox(parent, message, buttonVisible, buttonTxt);
			}
			else
			{
				// Invoke blocks the calling thread until the panel has been drawn on the parent's
				// thread.
				parent.Invoke(msgDel, new object[]{parent, message, buttonVisible, buttonTxt} );
			}
		}

		private void _ShowMessageBox(Form parent, string message, bool buttonVisible, string buttonText)
		{
			this.dialog = false;
			this.textFormat.Alignment = StringAlignment.Center;
			mobilnyTextBox1.Visible = false;

			// The buffer is created lazily at screen size and kept while the panel stays on the
			// same parent, so repeated notices reuse it.
			if (this.bufor == null)
			{
				this.bufor = new Bitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
				this.buforGr = Graphics.FromImage(bufor);
			}

			// The screen is only captured when the panel is not yet on this parent; a repeat call
			// over the same form keeps the recoloured background and only redraws the message area
			// over the old text.
			if (this.Parent != parent)
			{
				Graphics screenGr = parent.CreateGraphics();
				IntPtr screenHdc = screenGr.GetHdc();
				this.buforHdc = this.buforGr.GetHdc();
				BitBlt(this.buforHdc, 0, 0, this.bufor.Width, this.bufor.Height, screenHdc, 0, 0, 0x00CC0020);
				this.buforGr.ReleaseHdc(this.buforHdc);
				screenGr.ReleaseHdc(screenHdc);
				screenGr.Dispose();

				unsafe
				{		
					System.Drawing.Imaging.BitmapData imageData = this.bufor.LockBits565(this.buforRect, System.Drawing.Imaging.ImageLockMode.ReadWrite);
					// Stride is in bytes and pixels are 16-bit, so stride/2 minus width gives the
					// unused ushorts at the end of each row; it is 0 when a row fills the stride
					// exactly.
					int imageRowRemainder = (imageData.Stride >> 1) - this.bufor.Width;			
					ushort * pOffset = (ushort *) imageData.Scan0;
					ushort rb,g;

					for (int y = 0; y < this.bufor.Height; ++ y)
					{
						for (int x = 0; x < this.bufor.Width; ++x)
						{
							if (x < this.messageLeft || x >= this.messageRight || y < this.messageTop || y >= this.messageBottom)
							{//poza krawędziami okna
								// The red and blue fields are masked, shifted right by 2, masked
								// again so no bits leak between fields, and offset by a constant;
								// for a pixel of 0xFFFF this gives 0x9811, and the green part
								// gives 0x05A0, so the pixel becomes 0x9DB1, while 0x0000 becomes
								// 0x63CA.
								rb = (ushort) (((*pOffset & 0xF81F) >> 2) & 0xF81F);
								rb += 0x602A;
								rb &= 0xF81F;
								g = (ushort) (((*pOffset & 0x07E0) >> 2) & 0x07E0);
								g += 0x03C0;
								g &= 0x07E0;
								*pOffset = (ushort) (rb +  g);	
							}
							++pOffset;
						}
						pOffset =  pOffset + imageRowRemainder + imageRowRemainder;//oraz skip two right edge lines (LCD pixel buffer correction
					}
					this.bufor.UnlockBits565(imageData);
				}
			}

			//message
			this.buforGr.DrawImage(textAreaBitmap, textBorderRectangle, textAreaBitmapRect, GraphicsUnit.Pixel); 
			this.buforGr.DrawString(message, font, textBrush, textArea, textFormat);
 
			//button
			b2.Visible = false;
			b3.Visible = false;
			// Without a visible button the notice stays until some code calls HideMessageBox.
			if (buttonVisible)
			{
				b1.ButtonText = buttonText;
				b1.Visible = true;
			}
			else
			{
				b1.Visible = false;	
			}

			if (this.Parent != parent)
			{
				// Attaching the panel to the form and bringing it to the front makes it cover the
				// whole form.
				this.Parent = parent;
				this.BringToFront();
			}

			this.Invalidate();
			Application.DoEvents(); //force the bitmap to be displayed
		}



		public void ShowMessageBox(Form parent, string message, bool buttonVisible)
		{
			this.ShowMessageBox(parent, message, buttonVisible, null);
		}

		/// <summary>
		/// One button reads "Ok".
		/// </summary>
		public DialogResult ShowDialogMessageBox(Form parent, string message, uint buttons)
		{
			return this.ShowDialogMessageBox(parent, message, buttons, "Ok", null);
		}

		public DialogResult ShowDialogMessageBox(Form parent, string message, uint buttons, string b1Text)
		{
			return this.ShowDialogMessageBox(parent, message, buttons, b1Text, null);
		}

		public DialogResult ShowDialogMessageBox(Form parent, string message, uint buttons, string b1Text, string b2Text)
		{

			return this.ShowDialogMessageBox(parent, message, buttons, b1Text, b2Text, StringAlignment.Center);
		}
		/// <summary>
		/// Invoke returns an object, so the result is cast back to DialogResult after the call has
		/// run on the parent's thread.
		/// </summary>
		public DialogResult ShowDialogMessageBox(Form parent, string message, uint buttons, string button1txt, string button2txt, StringAlignment sa)
		{
			this.callingForm = parent;
			if (!parent.InvokeRequired)
			{
				return this._ShowDialogMessageBox(parent, message, buttons, button1txt, button2txt, sa);
			}
			else
			{
				return (DialogResult) parent.Invoke(dlgMsgDel, new object[]{parent, message, buttons, button1txt, button2txt, sa} );
			}
		}

		private DialogResult _ShowDialogMessageBox(Form parent, string message, uint buttons, string b1Text, string b2Text, StringAlignment sa)
		{
			this.dialog = true;
			if (this.bufor == null)
			{
				this.bufor = new Bitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
				this.buforGr = Graphics.FromImage(bufor);
			}
			this.textFormat.Alignment = sa;
			this.textFormat.FormatFlags = StringFormatFlags.NoClip; 
   
			// The parent is repainted first so the screen copy taken below reflects its current
			// content.
			parent.Invalidate();	
			Application.DoEvents(); //force the screen to redraw
			if (this.Parent != parent)
			{
				Graphics screenGr = parent.CreateGraphics();
				IntPtr screenHdc = screenGr.GetHdc();
				this.buforHdc = this.buforGr.GetHdc();
				BitBlt(this.buforHdc, 0, 0, this.bufor.Width, this.bufor.Height, screenHdc, 0, 0, 0x00CC0020);
				this.buforGr.ReleaseHdc(this.buforHdc);
				screenGr.ReleaseHdc(screenHdc);
				screenGr.Dispose();

				unsafe
				{		
					System.Drawing.Imaging.BitmapData imageData = this.bufor.LockBits565(this.buforRect, System.Drawing.Imaging.ImageLockMode.ReadWrite);
					int imageRowRemainder = (imageData.Stride >> 1) - this.bufor.Width;			
					ushort * pOffset = (ushort *) imageData.Scan0;
					ushort rb,g;
					for (int y = 0; y < this.bufor.Height; ++ y)
					{
						for (int x = 0; x < this.bufor.Width; ++x)
						{
							if (x < this.messageLeft || x >= this.messageRight || y < this.messageTop || y >= this.messageBottom)
							{
								rb = (ushort) (((*pOffset & 0xF81F) >> 2) & 0xF81F);
								rb += 0x602A;
								rb &= 0xF81F;
								g = (ushort) (((*pOffset & 0x07E0) >> 2) & 0x07E0);
								g += 0x03C0;
								g &= 0x07E0;
								*pOffset = (ushort) (rb +  g);	
							}
							++pOffset;
						}
						pOffset =  pOffset + imageRowRemainder + imageRowRemainder;//oraz skip two right edge lines (LCD pixel buffer correction
					}
					this.bufor.UnlockBits565(imageData);
				}
			}
			//message
			this.buforGr.DrawImage(textAreaBitmap, textBorderRectangle, textAreaBitmapRect, GraphicsUnit.Pixel); 
			
			// The text box centres its text only for centred alignment; any other alignment turns
			// centring off.
			mobilnyTextBox1.WysrodkujTekst = sa == StringAlignment.Center ? true : false;
			mobilnyTextBox1.Text = message;
			mobilnyTextBox1.Visible = true;
			
			//buttons
			b1.Visible = false;
			b2.Visible = false;
			b3.Visible = false;
			
			switch (buttons)
			{
				// With zero buttons the method returns Retry at once, without attaching the panel
				// or waiting for input.
				case 0:
					return System.Windows.Forms.DialogResult.Retry;
				case 1: //one button
					b1.Visible = true;
					b1.ButtonText = b1Text;
					break;
				// Any count of 2 or more gives the two-button layout.
				default:
					b2.ButtonText = b1Text;
					b3.ButtonText = b2Text;
					b2.Visible = true;
					b3.Visible = true;
					break;
			}
			if (this.Parent != parent)
			{
				this.Parent = parent;
				this.BringToFront();
			}

			
			// The result is reset just before waiting so a value left from an earlier dialog
			// cannot end this wait.
			this.dialogResultNotSet = true;
			this.dialogResult = DialogResult.None;
		

			this.Invalidate();

			// Under Mono a tapped control holds the mouse until its Click handler returns; taking
			// the mouse and letting it go frees it, so the buttons get the next taps.
			this.Capture = true;
			this.Capture = false;

			// This loop keeps the caller blocked while DoEvents still delivers taps and paints,
			// until a button handler sets DialogResult.
			while (this.dialogResultNotSet)
			{
				Application.DoEvents();
			}
			this.HideMessageBox();
			return this.dialogResult;
		}

		private void _HideMessageBox()
		{
			if (bufor != null)
			{
				bufor.Dispose();
			}
			bufor = null;
			// Removing the panel from the form and invalidating the form lets the form repaint the
			// area the overlay covered.
			System.Windows.Forms.Form parent = (Form)this.Parent;
			this.Parent = null;
			if (parent != null)
			{
			
				parent.Invalidate();
			}
			
		}



		public void HideMessageBox()
		{
			try
			{
				// callingForm is null until a show method has run; the catch below then hides
				// directly on the current thread.
				if (!this.callingForm.InvokeRequired)
				{
					this._HideMessageBox();
				}
				else
				{
					this.callingForm.Invoke(hideDel);
				}
			
			}
			catch (NullReferenceException)
			{
				this._HideMessageBox();
			}
		}
			


		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Every key is marked handled while the panel has focus.
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = true;
		}
	}
}
