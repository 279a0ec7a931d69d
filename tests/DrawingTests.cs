/*
 * Checks how the button paints. Each test builds a TestHost around a configured button, changes
 * its properties, and reads single pixels of the bitmap that TestHost.Draw renders from the
 * control. Most tests start from Flat, which gives a red face and a blue border with no text, so
 * the colour of a sampled pixel tells which part of the painting reached it. Pixels are compared
 * through TestHost.Rgb, which drops alpha. Gradients and blends are checked against ranges rather
 * than exact values. Each Draw returns a new bitmap, which the test disposes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvatra.PowerTouch.PowerButtonDemoEnum;
using Xunit;

namespace PowerButtonDemo.Tests
{
	// The painting through the stand-in, read back with DrawToBitmap.
	public class DrawingTests
	{
		private static readonly Color Red = Color.FromArgb(255, 0, 0);
		private static readonly Color Blue = Color.FromArgb(0, 0, 255);
		/// <summary>
		/// Green is used only as the form's back colour, to show where the button lets the parent
		/// through.
		/// </summary>
		private static readonly Color Green = Color.FromArgb(0, 128, 0);

		/// <summary>
		/// Shared setup: a flat look, empty text so no glyphs land on sampled pixels, a red face
		/// and a blue border. Callers that set more properties call this first, so their own
		/// settings win.
		/// </summary>
		private static void Flat(Pelvatra.PowerTouch.PowerButtonDemo b)
		{
			b.FlatStyle = asdFlatStyle.Flat;
			b.Text = "";
			b.BackColor = Red;
			b.BorderColor = Blue;
		}

		[Fact]
		public void BackgroundAndBorderColoursStandWhereTheSettingsPutThem()
		{
			using (TestHost host = new TestHost(Flat))
			using (Bitmap bmp = host.Draw()) {
				// TestHost sizes the button 100 by 30, so x 0 is the left border column, y 29 is
				// the bottom border row, and (50,15) is the middle of the face.
				Assert.Equal(TestHost.Rgb(Blue), TestHost.Rgb(bmp.GetPixel(0, 15)));
				Assert.Equal(TestHost.Rgb(Blue), TestHost.Rgb(bmp.GetPixel(50, 29)));
				Assert.Equal(TestHost.Rgb(Red), TestHost.Rgb(bmp.GetPixel(50, 15)));
			}
		}

		[Fact]
		public void GradientRunsFromColourOneToColourTwoAndItsVariantsTurnIt()
		{
			Action<Pelvatra.PowerTouch.PowerButtonDemo> setup = b => {
				Flat(b);
				// With no border, the gradient ends can be read directly one pixel in, at x 1 and
				// x 98.
				b.BorderStyle = asdBorderStyle.None;
				b.Gradient = true;
				b.GradientColor1 = Red;
				b.GradientColor2 = Blue;
			};
			using (TestHost host = new TestHost(setup)) {
				using (Bitmap bmp = host.Draw()) {
					// The default style and variant run from colour one at the left to colour two
					// at the right. The limits of 240 and 15 allow for the small step of
					// interpolation one pixel in from the edge.
					Assert.True(bmp.GetPixel(1, 15).R > 240 && bmp.GetPixel(1, 15).B < 15);
					Assert.True(bmp.GetPixel(98, 15).B > 240 && bmp.GetPixel(98, 15).R < 15);
				}
				// Variant three is expected to mirror the gradient about the middle: red at both
				// ends and blue at column 49.
				host.Button.GradientStyleVariant = asdGradientStyleVariant.GradientStyleVariant3;
				using (Bitmap bmp = host.Draw()) {
					Assert.True(bmp.GetPixel(1, 15).R > 240 && bmp.GetPixel(98, 15).R > 240);
					Assert.True(bmp.GetPixel(49, 15).B > 240);
				}
				// Diagonal down with variant one runs from top-left to bottom-right. Corner with
				// variant four reverses that, putting colour one at the bottom-right. Both use the
				// looser limit of 200 for corner pixels.
				host.Button.GradientStyle = asdGradientFillStyle.GradientStyleDiagonalDown;
				host.Button.GradientStyleVariant = asdGradientStyleVariant.GradientStyleVariant1;
				using (Bitmap bmp = host.Draw()) {
					Assert.True(bmp.GetPixel(1, 1).R > 200 && bmp.GetPixel(98, 28).B > 200);
				}
				host.Button.GradientStyle = asdGradientFillStyle.GradientStyleCorner;
				host.Button.GradientStyleVariant = asdGradientStyleVariant.GradientStyleVariant4;
				using (Bitmap bmp = host.Draw()) {
					Assert.True(bmp.GetPixel(98, 28).R > 200 && bmp.GetPixel(1, 1).B > 200);
				}
			}
		}

		[Fact]
		public void BorderStylesDrawTheirLines()
		{
			using (TestHost host = new TestHost(Flat)) {
				host.Button.BorderStyle = asdBorderStyle.Dots;
				using (Bitmap bmp = host.Draw()) {
					int blue = 0;
					// Counts blue pixels across 20 columns of the top row. A dotted line should
					// colour about half of them, so 6 to 14 accepts the pattern without pinning
					// its phase or exact spacing.
					for (int x = 10; x < 30; x++) { if (TestHost.Rgb(bmp.GetPixel(x, 0)) == TestHost.Rgb(Blue)) { blue++; } }
					Assert.InRange(blue, 6, 14);
				}
				host.Button.BorderStyle = asdBorderStyle.DoubleLine;
				using (Bitmap bmp = host.Draw()) {
					// The double line is expected as blue rows 0 and 2, with the face colour
					// showing at row 1 between them.
					Assert.Equal(TestHost.Rgb(Blue), TestHost.Rgb(bmp.GetPixel(50, 0)));
					Assert.Equal(TestHost.Rgb(Red), TestHost.Rgb(bmp.GetPixel(50, 1)));
					Assert.Equal(TestHost.Rgb(Blue), TestHost.Rgb(bmp.GetPixel(50, 2)));
				}
				host.Button.BorderStyle = asdBorderStyle.None;
				using (Bitmap bmp = host.Draw()) {
					Assert.Equal(TestHost.Rgb(Red), TestHost.Rgb(bmp.GetPixel(50, 0)));
				}
			}
		}

		[Fact]
		public void RoundedCornerIsLeftOutOfTheButton()
		{
			// CornerStyle is a semicolon list read by ParseIndexData. Only the first entry here is
			// non-zero, and the checks show it rounds only the top-left corner.
			using (TestHost host = new TestHost(b => { Flat(b); b.CornerStyle = "1;0;0;0"; })) {
				host.Form.BackColor = Green;
				// The form is pumped so it repaints in green before the button is drawn, since the
				// cut corner shows the parent.
				TestHost.Pump(50);
				using (Bitmap bmp = host.Draw()) {
					Assert.Equal(TestHost.Rgb(Green), TestHost.Rgb(bmp.GetPixel(0, 0)));
					// The top-right corner stays square and keeps the border colour.
					Assert.Equal(TestHost.Rgb(Blue), TestHost.Rgb(bmp.GetPixel(99, 0)));
					Assert.Equal(TestHost.Rgb(Red), TestHost.Rgb(bmp.GetPixel(50, 15)));
				}
			}
		}

		[Fact]
		public void StateColoursFollowTheirPrecedence()
		{
			Color mouseIn = Color.FromArgb(0, 255, 255), down = Color.FromArgb(255, 255, 0), disabled = Color.FromArgb(128, 0, 128);
			using (TestHost host = new TestHost(b => { Flat(b); b.MouseInBackColor = mouseIn; b.DownBackColor = down; b.DisabledBackColor = disabled; })) {
				// Moving in gives the mouse-in colour, and pressing puts the down colour over it.
				// Turning EnableDownProperties off while still pressed falls back to mouse-in, so
				// the switch gates only the down colours.
				host.MouseMove(50, 15);
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(mouseIn), TestHost.Rgb(bmp.GetPixel(50, 15))); }
				host.MouseDown(50, 15);
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(down), TestHost.Rgb(bmp.GetPixel(50, 15))); }
				host.Button.EnableDownProperties = false;
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(mouseIn), TestHost.Rgb(bmp.GetPixel(50, 15))); }
				host.MouseUp(50, 15);
				TestHost.Send(host.Button, 0x02A3, 0, 0);
				host.Button.Enabled = false;
				// A disabled button shows DisabledBackColor. With EnableDisabledProperties off, it
				// shows plain BackColor (red), not the mouse-in colour.
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(disabled), TestHost.Rgb(bmp.GetPixel(50, 15))); }
				host.Button.EnableDisabledProperties = false;
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Red), TestHost.Rgb(bmp.GetPixel(50, 15))); }
			}
		}

		[Fact]
		public void StandardLookBevelsOutAndPressedIn()
		{
			Color upper = Color.FromArgb(250, 250, 250), lower = Color.FromArgb(60, 60, 60);
			// A 2-pixel bevel in the standard look: x 2 near the left edge carries the upper
			// shade, and x 97 near the right edge carries the lower shade.
			using (TestHost host = new TestHost(b => { Flat(b); b.FlatStyle = asdFlatStyle.Standard; b.Bevel = 2; b.BevelUpperShade = upper; b.BevelLowerShade = lower; })) {
				using (Bitmap bmp = host.Draw()) {
					Assert.Equal(TestHost.Rgb(upper), TestHost.Rgb(bmp.GetPixel(2, 15)));
					Assert.Equal(TestHost.Rgb(lower), TestHost.Rgb(bmp.GetPixel(97, 15)));
				}
				// With CoolButton the bevel is left off at rest, so x 2 shows the face. After a
				// move and a press, the left side takes the lower shade, with the bevel turned
				// inward.
				host.Button.CoolButton = true;
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Red), TestHost.Rgb(bmp.GetPixel(2, 15))); }
				host.MouseMove(50, 15);
				host.MouseDown(50, 15);
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(lower), TestHost.Rgb(bmp.GetPixel(2, 15))); }
			}
		}

		[Fact]
		public void TranslucentBackgroundBlendsWithTheParent()
		{
			// Level 128 is expected to mix the red face with the blue form about evenly, so R and
			// B both land near 128. The range 100 to 155 allows for rounding.
			using (TestHost host = new TestHost(b => { Flat(b); b.TranslucentStyle = asdTranslucentStyle.Background; b.TranslucentLevel = 128; })) {
				host.Form.BackColor = Color.FromArgb(0, 0, 255);
				TestHost.Pump(50);
				using (Bitmap bmp = host.Draw()) {
					Color c = bmp.GetPixel(50, 15);
					Assert.InRange(c.R, 100, 155);
					Assert.InRange(c.B, 100, 155);
				}
				host.Button.TranslucentLevel = 0;
				// Level 0 with style All leaves only the parent, so the centre pixel is the form's
				// blue.
				host.Button.TranslucentStyle = asdTranslucentStyle.All;
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Blue), TestHost.Rgb(bmp.GetPixel(50, 15))); }
			}
		}

		[Fact]
		public void ImageIsAlignedWithItsTransparentColourLeftOutAndDarkened()
		{
			// An 8 by 8 image filled with green at G 200, with its top-left pixel white.
			Bitmap image = new Bitmap(8, 8);
			using (Graphics g = Graphics.FromImage(image)) { g.Clear(Color.FromArgb(0, 200, 0)); }
			image.SetPixel(0, 0, Color.White);
			using (TestHost host = new TestHost(b => { Flat(b); b.Image = image; b.ImageAlign = ContentAlignment.TopLeft; b.ImageEffectWhenMouseOver = asdImageEffect.Darker; })) {
				using (Bitmap bmp = host.Draw()) {
					// Pixel (6,6) must stay the face red, not image or white. Pixel (8,8) lies
					// inside the image's green.
					Assert.Equal(TestHost.Rgb(Red), TestHost.Rgb(bmp.GetPixel(6, 6)));
					Assert.Equal(200, bmp.GetPixel(8, 8).G);
				}
				host.MouseMove(50, 15);
				// The darker effect on mouse-over drops G from 200 to 150, a quarter off.
				using (Bitmap bmp = host.Draw()) { Assert.Equal(150, bmp.GetPixel(8, 8).G); }
			}
		}

		[Fact]
		public void XPLookDrawsTheSchemeBorderAndOffice2003LookIsSavedAndRestored()
		{
			using (TestHost host = new TestHost(b => b.Text = "")) {
				// Without setup the button uses its XP look, and the top border row takes the
				// scheme's border colour.
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Color.FromArgb(0, 60, 116)), TestHost.Rgb(bmp.GetPixel(50, 0))); }
				host.Button.XPColorScheme = asdXPColorScheme.OliveGreen;
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Color.FromArgb(55, 98, 6)), TestHost.Rgb(bmp.GetPixel(50, 0))); }
				// A system without a colour scheme of its own counts as Blue.
				host.Button.XPColorScheme = asdXPColorScheme.AutoDetect;
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Color.FromArgb(0, 60, 116)), TestHost.Rgb(bmp.GetPixel(50, 0))); }

				host.Button.FlatStyle = asdFlatStyle.Flat;
				// The Office 2003 style switches Gradient on and the border to None.
				// GradientColor1 then follows the chosen scheme. Going back to DefaultStyle
				// restores Gradient off and a Solid border, the values from before the switch.
				host.Button.AppearanceStyle = asdAppearanceStyle.Office2003Style;
				Assert.True(host.Button.Gradient);
				Assert.Equal(asdBorderStyle.None, host.Button.BorderStyle);
				host.Button.XPColorScheme = asdXPColorScheme.Silver;
				Assert.Equal(Color.FromArgb(225, 226, 236).ToArgb(), host.Button.GradientColor1.ToArgb());
				host.Button.AppearanceStyle = asdAppearanceStyle.DefaultStyle;
				Assert.False(host.Button.Gradient);
				Assert.Equal(asdBorderStyle.Solid, host.Button.BorderStyle);
			}
		}
	}
}
