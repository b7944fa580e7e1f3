/*
 * Keeps an hours, minutes and seconds counter and renders it as a 350×79 clock image built from
 * digit and separator glyph bitmaps loaded from embedded resources. The glyphs can be recolored:
 * every pixel of the fixed key color #FFB219 is swapped for newcolor whenever changeallcolor runs.
 * szam2digit picks a glyph for each digit and draws them left to right over either a solid
 * background color or a previously supplied image. minusz_egy_masodperc counts the time down and
 * wraps around, and CaptureImage copies a rectangle of a window into a new bitmap through GDI.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System.Drawing.Imaging;

namespace SecondPointAddIn1
{
	public class Ido
	{
		/// <summary>
		/// Raster-operation code that BitBlt in CaptureImage uses to copy pixels directly.
		/// </summary>
		private const int SRCCOPY = 13369376;

		/// <summary>
		/// Time fields have no range checks; only values 0–99 render as two digits, and
		/// minusz_egy_masodperc keeps them in clock range only if they start there.
		/// </summary>
		private int _Ora;

		private int _Perc;

		private int _masodperc;

		/// <summary>
		/// Per-render glyph slots filled by szam2digit; they reference the shared png bitmaps
		/// rather than copies.
		/// </summary>
		private Image _digit1;

		private Image _digit2;

		private Image _digit3;

		private Image _digit4;

		private Image _digit5;

		private Image _digit6;

		private Image _digit7;

		/// <summary>
		/// Separator glyph slot, set to png10 on every render.
		/// </summary>
		private Image _kettosp;

		/// <summary>
		/// Glyphs png0–png9 map to the digits 0–9 through convert; png10 is the separator drawn
		/// between fields.
		/// </summary>
		private Bitmap _png0;

		private Bitmap _png1;

		private Bitmap _png2;

		private Bitmap _png3;

		private Bitmap _png4;

		private Bitmap _png5;

		private Bitmap _png6;

		private Bitmap _png7;

		private Bitmap _png8;

		private Bitmap _png9;

		private Bitmap _png10;

		/// <summary>
		/// Solid fill used only when transparent is false.
		/// </summary>
		private Color _bgcolor;

		/// <summary>
		/// Replacement for key-color pixels; takes effect only after changeallcolor is called.
		/// </summary>
		private Color _newcolor;

		/// <summary>
		/// When set, the render draws oldimage as its background instead of bgcolor.
		/// </summary>
		private bool _transparent;

		/// <summary>
		/// In transparent mode, skips drawing oldimage and leaves the bitmap's initial fully
		/// transparent pixels.
		/// </summary>
		private bool _newslide;

		/// <summary>
		/// Must be set before a transparent render unless newslide is true, because szam2digit
		/// draws it at (0, 0) without scaling.
		/// </summary>
		private Image _oldimage;

		[DllImport("user32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "ReleaseDC", ExactSpelling = true, SetLastError = true)]
		private static extern int ReleaseDC(int hwnd, int hdc);

		[DllImport("user32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "GetDC", ExactSpelling = true, SetLastError = true)]
		private static extern int GetDC(int hwnd);

		[DllImport("GDI32.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "BitBlt", ExactSpelling = true, SetLastError = true)]
		private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		public int ora
		{
			get
			{
				return _Ora;
			}
			set
			{
				_Ora = value;
			}
		}

		public int perc
		{
			get
			{
				return _Perc;
			}
			set
			{
				_Perc = value;
			}
		}

		public int masodperc
		{
			get
			{
				return _masodperc;
			}
			set
			{
				_masodperc = value;
			}
		}

		private Image digit1
		{
			get
			{
				return _digit1;
			}
			set
			{
				_digit1 = value;
			}
		}

		private Image digit2
		{
			get
			{
				return _digit2;
			}
			set
			{
				_digit2 = value;
			}
		}

		private Image digit3
		{
			get
			{
				return _digit3;
			}
			set
			{
				_digit3 = value;
			}
		}

		private Image digit4
		{
			get
			{
				return _digit4;
			}
			set
			{
				_digit4 = value;
			}
		}

		private Image digit5
		{
			get
			{
				return _digit5;
			}
			set
			{
				_digit5 = value;
			}
		}

		private Image digit6
		{
			get
			{
				return _digit6;
			}
			set
			{
				_digit6 = value;
			}
		}

		private Image digit7
		{
			get
			{
				return _digit7;
			}
			set
			{
				_digit7 = value;
			}
		}

		private Image kettosp
		{
			get
			{
				return _kettosp;
			}
			set
			{
				_kettosp = value;
			}
		}

		private Bitmap png0
		{
			get
			{
				return _png0;
			}
			set
			{
				_png0 = value;
			}
		}

		private Bitmap png1
		{
			get
			{
				return _png1;
			}
			set
			{
				_png1 = value;
			}
		}

		private Bitmap png2
		{
			get
			{
				return _png2;
			}
			set
			{
				_png2 = value;
			}
		}

		private Bitmap png3
		{
			get
			{
				return _png3;
			}
			set
			{
				_png3 = value;
			}
		}

		private Bitmap png4
		{
			get
			{
				return _png4;
			}
			set
			{
				_png4 = value;
			}
		}

		private Bitmap png5
		{
			get
			{
				return _png5;
			}
			set
			{
				_png5 = value;
			}
		}

		private Bitmap png6
		{
			get
			{
				return _png6;
			}
			set
			{
				_png6 = value;
			}
		}

		private Bitmap png7
		{
			get
			{
				return _png7;
			}
			set
			{
				_png7 = value;
			}
		}

		private Bitmap png8
		{
			get
			{
				return _png8;
			}
			set
			{
				_png8 = value;
			}
		}

		private Bitmap png9
		{
			get
			{
				return _png9;
			}
			set
			{
				_png9 = value;
			}
		}

		private Bitmap png10
		{
			get
			{
				return _png10;
			}
			set
			{
				_png10 = value;
			}
		}

		public Color bgcolor
		{
			get
			{
				return _bgcolor;
			}
			set
			{
				_bgcolor = value;
			}
		}

		public Color newcolor
		{
			get
			{
				return _newcolor;
			}
			set
			{
				_newcolor = value;
			}
		}

		public bool transparent
		{
			get
			{
				return _transparent;
			}
			set
			{
				_transparent = value;
			}
		}

		public bool newslide
		{
			get
			{
				return _newslide;
			}
			set
			{
				_newslide = value;
			}
		}

		public Image oldimage
		{
			get
			{
				return _oldimage;
			}
			set
			{
				_oldimage = value;
			}
		}

		/// <summary>
		/// The caller owns the returned bitmap. The GDI+ HDC is released before the Graphics is
		/// disposed, and the window DC is returned afterwards.
		/// </summary>
		public Image CaptureImage(int x, int y, int width, int height, int HWND)
		{
			int windowDC = GetDC(HWND);
			Bitmap image = new Bitmap(width, height);
			Graphics graphics = Graphics.FromImage(image);
			IntPtr hdc = graphics.GetHdc();
			// SRCCOPY copies the window pixels starting at (x, y) unchanged into the new bitmap's
			// top-left corner.
			BitBlt(hdc, 0, 0, width, height, (IntPtr)windowDC, x, y, SRCCOPY);
			graphics.ReleaseHdc(hdc);
			graphics.Dispose();
			ReleaseDC(HWND, windowDC);
			return image;
		}

		/// <summary>
		/// Matches only pixels that are exactly opaque #FFB219, so edge pixels of any nearby shade
		/// keep their color; GetPixel and SetPixel visit every pixel one at a time.
		/// </summary>
		private void changecolor(Bitmap bmp)
		{
			for (int i = 0; i < bmp.Width; i++)
			{
				for (int j = 0; j < bmp.Height; j++)
				{
					if (bmp.GetPixel(i, j) == System.Drawing.ColorTranslator.FromHtml("#FFB219"))
					{
						bmp.SetPixel(i, j, newcolor);
					}
				}
			}
		}

		/// <summary>
		/// Disposes the previous copy and the temporary resource picture, and returns a fresh copy.
		/// </summary>
		private static Bitmap copypng(Bitmap old, Bitmap resource)
		{
			if (old != null)
			{
				old.Dispose();
			}
			// The resource bitmap is disposed once copied, so only the independent copy stays
			// alive.
			using (resource)
			{
				return new Bitmap(resource);
			}
		}

		/// <summary>
		/// Glyphs are reloaded from resources on every recolor, because a previous recolor has
		/// already replaced the key-color pixels; recoloring an old copy again would match nothing.
		/// </summary>
		private void loadpng()
		{
			png0 = copypng(png0, Properties.Resources.nullt);
			png1 = copypng(png1, Properties.Resources.egyt);
			png2 = copypng(png2, Properties.Resources.kettot);
			png3 = copypng(png3, Properties.Resources.haromt);
			png4 = copypng(png4, Properties.Resources.negyt);
			png5 = copypng(png5, Properties.Resources.ott);
			png6 = copypng(png6, Properties.Resources.hatt);
			png7 = copypng(png7, Properties.Resources.hett);
			png8 = copypng(png8, Properties.Resources.nyolct);
			png9 = copypng(png9, Properties.Resources.kilenct);
			png10 = copypng(png10, Properties.Resources.pottyt);
		}

		/// <summary>
		/// newcolor starts equal to the key color, so this first changeallcolor call only loads the
		/// glyphs.
		/// </summary>
		public Ido()
		{
			// Default color
			bgcolor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
			newcolor = System.Drawing.ColorTranslator.FromHtml("#FFB219");
			changeallcolor();
		}

		/// <summary>
		/// Call this after changing newcolor. Recoloring is skipped when newcolor is the key color,
		/// since swapping a color for itself changes nothing.
		/// </summary>
		public void changeallcolor()
		{
			loadpng();
			if (newcolor == System.Drawing.ColorTranslator.FromHtml("#FFB219"))
			{
				// Nothing to do (default colors)
			}
			else
			{
				changecolor(png0);
				changecolor(png1);
				changecolor(png2);
				changecolor(png3);
				changecolor(png4);
				changecolor(png5);
				changecolor(png6);
				changecolor(png7);
				changecolor(png8);
				changecolor(png9);
				changecolor(png10);
			}
		}

		/// <summary>
		/// Returns null for anything outside 0–9; png10 cannot be reached from here.
		/// </summary>
		private Image convert(int szam)
		{
			Image result = null;
			switch (szam)
			{
				case 0:
				result = png0;
				break;
				case 1:
				result = png1;
				break;
				case 2:
				result = png2;
				break;
				case 3:
				result = png3;
				break;
				case 4:
				result = png4;
				break;
				case 5:
				result = png5;
				break;
				case 6:
				result = png6;
				break;
				case 7:
				result = png7;
				break;
				case 8:
				result = png8;
				break;
				case 9:
				result = png9;
				break;
				default:
				result = null;
				break;
			}
			return result;
		}

		/// <summary>
		/// Splits each field into tens and units. For example, ora 7 becomes glyphs 0 and 7, and
		/// ora 12 becomes 1 and 2. A field of 100 or more, or a negative one, yields an
		/// out-of-range digit and therefore a null glyph. The caller owns the returned bitmap.
		/// </summary>
		public Image szam2digit()
		{
			int szam;
			int szam2;
			if (ora >= 10)
			{
				szam = ora / 10;
				szam2 = ora % 10;
				digit1 = convert(szam);
				digit2 = convert(szam2);
			}
			else
			{
				digit1 = convert(0);
				digit2 = convert(ora);
			}
			if (perc >= 10)
			{
				szam = perc / 10;
				szam2 = perc % 10;
				digit3 = convert(szam);
				digit4 = convert(szam2);
			}
			else
			{
				digit3 = convert(0);
				digit4 = convert(perc);
			}
			if (masodperc >= 10)
			{
				szam = masodperc / 10;
				szam2 = masodperc % 10;
				digit5 = convert(szam);
				digit6 = convert(szam2);
			}
			else
			{
				digit5 = convert(0);
				digit6 = convert(masodperc);
			}
			// The canvas size is fixed, so any glyphs whose combined widths run past 350 pixels
			// are clipped.
			int width = 350;
			int height = 79;
			kettosp = png10;
			System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height);
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bmp);
			try
			{
				if (transparent)
				{
					// Ugyanazt a vetítési dia képét teszi bele, aminél éppen van (hogy át legyen
					// látszódni látszólag csak a szöveg), ha van képünk betöltve.
					if (!newslide)
					{
						graphics.DrawImageUnscaled(oldimage, 0, 0);
					}
				}
				else
				{
					graphics.Clear(bgcolor);
				}
				// Glyphs are drawn at y = 3, starting at x = 2, and each one advances x by its own
				// width plus a 2-pixel gap. With 40-pixel digits, for example, digit2 starts at x
				// = 44.
				int diffx = 2;
				graphics.DrawImage(digit1, new System.Drawing.Rectangle(diffx, 3, digit1.Width, digit1.Height));
				diffx += digit1.Width + 2;
				graphics.DrawImage(digit2, new System.Drawing.Rectangle(diffx, 3, digit2.Width, digit2.Height));
				diffx += digit2.Width + 2;
				graphics.DrawImage(kettosp, new System.Drawing.Rectangle(diffx, 3, kettosp.Width, kettosp.Height));
				diffx += kettosp.Width + 2;
				graphics.DrawImage(digit3, new System.Drawing.Rectangle(diffx, 3, digit3.Width, digit3.Height));
				diffx += digit3.Width + 2;
				graphics.DrawImage(digit4, new System.Drawing.Rectangle(diffx, 3, digit4.Width, digit4.Height));
				diffx += digit4.Width + 2;
				graphics.DrawImage(kettosp, new System.Drawing.Rectangle(diffx, 3, kettosp.Width, kettosp.Height));
				diffx += kettosp.Width + 2;
				graphics.DrawImage(digit5, new System.Drawing.Rectangle(diffx, 3, digit5.Width, digit5.Height));
				diffx += digit5.Width + 2;
				graphics.DrawImage(digit6, new System.Drawing.Rectangle(diffx, 3, digit6.Width, digit6.Height));
				diffx += digit6.Width + 2;
			}
			finally
			{
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
			// "érték visszaadás"
			return bmp;
		}

		/// <summary>
		/// Borrows from the next larger unit on underflow, so 00:00:00 becomes 23:59:59 after both
		/// cascades run in this order.
		/// </summary>
		public void minusz_egy_masodperc()
		{
			masodperc--;
			if (masodperc == -1)
			{
				masodperc = 59;
				perc--;
			}
			if (perc == -1)
			{
				perc = 59;
				ora--;
			}
			if (ora == -1)
			{
				ora = 23;
			}
		}

		public void reset()
		{
			ora = 0;
			perc = 0;
			masodperc = 0;
		}
	}
}
