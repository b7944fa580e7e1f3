/*
 * Tests Ido's rendering and clock: AssertShows checks each picture glyph by glyph against the
 * embedded digit images, and the cases cover recolouring, background modes, countdown borrow and
 * wrap, reset, fields over 99 and window capture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SecondPointAddIn1;
using SecondPointAddIn1.Properties;
using Xunit;

public class IdoTests
{
	/// <summary>
	/// This is the ink the tests expect when no recolour has been applied.
	/// </summary>
	static readonly Color Digit = ColorTranslator.FromHtml("#FFB219");

	static Ido At(int ora, int perc, int masodperc)
	{
		return new Ido { ora = ora, perc = perc, masodperc = masodperc };
	}

	// The picture must hold the glyphs of text ("hh:mm:ss") from x = 2 at y = 3 with 2-pixel gaps:
	// their drawn pixels in ink, the others in the colour that background gives for each point.
	static void AssertShows(Image image, string text, Color ink, Func<int, int, Color> background)
	{
		// Each digit's value is its index here, so c - '0' picks the glyph for the characters '0'
		// to '9'.
		Bitmap[] digits = { Resources.nullt, Resources.egyt, Resources.kettot, Resources.haromt, Resources.negyt,
			Resources.ott, Resources.hatt, Resources.hett, Resources.nyolct, Resources.kilenct };
		Bitmap picture = (Bitmap)image;
		Assert.Equal(new Size(350, 79), picture.Size);
		// Glyphs follow each other with a gap of 2, so a glyph 20 pixels wide starting at x = 2
		// puts the next one at 24.
		int x = 2;
		foreach (char c in text)
		{
			Bitmap glyph = c == ':' ? Resources.pottyt : digits[c - '0'];
			for (int i = 0; i < glyph.Width; i++)
			{
				for (int j = 0; j < glyph.Height; j++)
				{
					// A fully transparent glyph pixel (alpha 0) must show the background at that
					// picture position. Any other glyph pixel must be the ink, whatever its own
					// colour.
					Color expected = glyph.GetPixel(i, j).A == 0 ? background(x + i, 3 + j) : ink;
					// ToArgb compares only the colour values, because Color equality also weighs
					// named-colour identity.
					Assert.True(expected.ToArgb() == picture.GetPixel(x + i, 3 + j).ToArgb(), c + " at " + (x + i) + "," + (3 + j));
				}
			}
			x += glyph.Width + 2;
		}
	}

	[Fact]
	public void Szam2digit_SplitsEachFieldIntoTwoDigitsOnTheBackgroundColour()
	{
		Ido ido = At(7, 45, 0);
		ido.bgcolor = Color.Black;
		AssertShows(ido.szam2digit(), "07:45:00", Digit, (x, y) => Color.Black);
	}

	[Fact]
	public void Changeallcolor_RecoloursFromTheOriginalPicturesEachTime()
	{
		Ido ido = At(12, 34, 56);
		ido.newcolor = ColorTranslator.FromHtml("#00A0FF");
		ido.changeallcolor();
		// With no bgcolor set, the expected background is white.
		AssertShows(ido.szam2digit(), "12:34:56", ido.newcolor, (x, y) => Color.White);
		// Recolouring again must still give exactly the new ink, so each call has to work from the
		// original glyphs. The last step restores the default ink.
		ido.newcolor = ColorTranslator.FromHtml("#FF0000");
		ido.changeallcolor();
		AssertShows(ido.szam2digit(), "12:34:56", ido.newcolor, (x, y) => Color.White);
		ido.newcolor = Digit;
		ido.changeallcolor();
		AssertShows(ido.szam2digit(), "12:34:56", Digit, (x, y) => Color.White);
	}

	[Theory]
	[InlineData(1, 0, 1, 1, 0, 0)]
	[InlineData(0, 10, 0, 0, 9, 59)]
	[InlineData(1, 0, 0, 0, 59, 59)]
	[InlineData(0, 0, 0, 23, 59, 59)]
	public void MinuszEgyMasodperc_BorrowsThroughMinutesAndHoursAndWraps(int ora, int perc, int masodperc, int ora2, int perc2, int masodperc2)
	{
		Ido ido = At(ora, perc, masodperc);
		ido.minusz_egy_masodperc();
		Assert.Equal(new[] { ora2, perc2, masodperc2 }, new[] { ido.ora, ido.perc, ido.masodperc });
	}

	[Fact]
	public void Reset_ZeroesTheTimeAndKeepsTheColour()
	{
		Ido ido = At(12, 34, 56);
		ido.newcolor = ColorTranslator.FromHtml("#00A0FF");
		ido.changeallcolor();
		ido.reset();
		AssertShows(ido.szam2digit(), "00:00:00", ido.newcolor, (x, y) => Color.White);
	}

	[Fact]
	public void Szam2digit_WhenTransparentDrawsOverTheOldImageUnlessNewSlide()
	{
		Bitmap old = new Bitmap(350, 79);
		for (int x = 0; x < 350; x++)
		{
			for (int y = 0; y < 79; y++)
			{
				// Colours differ by column and row, so a background copied from a wrong offset
				// fails; x is taken modulo 256 because the width exceeds 255.
				old.SetPixel(x, y, Color.FromArgb(255, x % 256, y, 40));
			}
		}
		Ido ido = At(0, 59, 59);
		ido.transparent = true;
		ido.oldimage = old;
		AssertShows(ido.szam2digit(), "00:59:59", Digit, (x, y) => old.GetPixel(x, y));
		ido.newslide = true;
		// With newslide set, the old image is ignored and the background pixels stay fully
		// transparent.
		AssertShows(ido.szam2digit(), "00:59:59", Digit, (x, y) => Color.FromArgb(0, 0, 0, 0));
	}

	[Fact]
	public void Szam2digit_ThrowsForAFieldAbove99()
	{
		Assert.ThrowsAny<Exception>(() => At(100, 0, 0).szam2digit());
	}

	[Fact]
	public void CaptureImage_CopiesTheWindowRegion()
	{
		Color blue = Color.FromArgb(255, 20, 60, 200), red = Color.FromArgb(255, 220, 30, 10);
		using (Form form = new Form { BackColor = blue, ClientSize = new Size(200, 150) })
		{
			form.Controls.Add(new Panel { BackColor = red, Bounds = new Rectangle(50, 40, 30, 20) });
			form.Show();
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			// The panel at (50,40) falls at (10,10) inside the 30 by 20 region taken from (40,30),
			// so pixels with x and y of at least 10 must be red.
			Bitmap captured = (Bitmap)new Ido().CaptureImage(40, 30, 30, 20, form.Handle.ToInt32());
			Assert.Equal(new Size(30, 20), captured.Size);
			for (int x = 0; x < 30; x++)
			{
				for (int y = 0; y < 20; y++)
				{
					Assert.Equal((x >= 10 && y >= 10 ? red : blue).ToArgb(), captured.GetPixel(x, y).ToArgb());
				}
			}
		}
	}
}
