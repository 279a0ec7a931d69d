/*
 * Tests the button's behaviour by sending it raw Windows messages (key, mouse and dialog-key
 * messages), reading what its events report and sampling pixels from the bitmaps TestHost.Draw
 * returns. Each test builds a TestHost with a setup callback, usually Flat plus a few colours, and
 * disposes it at the end. Menus that would block the thread are closed by MenuTests.CloseMenuSoon,
 * which must be called before the press that opens them.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvatra.PowerTouch.PowerButtonDemoEnum;
using Xunit;

namespace PowerButtonDemo.Tests
{
	// Clicking, hovering, keys, toggling and the button's other ways of working, through the
	// messages Windows Forms hands its WndProc.
	public class BehaviorTests
	{
		/// <summary>
		/// Shared setup callback: the flat style and silenced sounds make sampled pixels show plain
		/// fill colours and keep the tests silent.
		/// </summary>
		private static void Flat(Pelvatra.PowerTouch.PowerButtonDemo b)
		{
			b.FlatStyle = asdFlatStyle.Flat;
			b.ClickSound = asdClickSound.NoSound;
			b.MouseInSound = asdClickSound.NoSound;
		}

		[Fact]
		public void MouseReleaseOverTheButtonClicksOnceAndOutsideNot()
		{
			using (TestHost host = new TestHost(Flat)) {
				int clicks = 0;
				MouseButtons pressed = MouseButtons.None;
				// GetMousePressedButton is read inside the handler, so the test checks which
				// button the control reports while Click is being raised.
				host.Button.Click += delegate { clicks++; pressed = host.Button.GetMousePressedButton(); };
				host.Click();
				Assert.Equal(1, clicks);
				Assert.Equal(MouseButtons.Left, pressed);
				host.MouseDown(20, 15);
				// The release at x 300 counts as outside the button, so the count stays at 1 from
				// the first click.
				host.MouseMove(300, 15, 1);
				host.MouseUp(300, 15);
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void WhileMouseDownRepeatsAfterTheGracePeriodUntilRelease()
		{
			using (TestHost host = new TestHost(Flat)) {
				int count = 0;
				host.Button.WhileMouseDown += delegate { count++; };
				host.MouseMove(20, 15);
				host.MouseDown(20, 15);
				// Timing trace: no raise within the first 200 ms, at least two within the next 700
				// ms, and none in the 300 ms after the release.
				TestHost.Pump(200);
				Assert.Equal(0, count);
				TestHost.Pump(700);
				Assert.True(count >= 2, "raised " + count + " times");
				host.MouseUp(20, 15);
				int after = count;
				TestHost.Pump(300);
				Assert.Equal(after, count);
			}
		}

		[Fact]
		public void LeavingIsNoticedByTheTimerWithoutAMouseLeave()
		{
			Color mouseIn = Color.FromArgb(0, 255, 255);
			// Red and cyan are distinct, so pixel (5, 5) shows which back colour was painted.
			using (TestHost host = new TestHost(b => { Flat(b); b.BackColor = Color.Red; b.MouseInBackColor = mouseIn; })) {
				host.MouseMove(50, 15);
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(mouseIn), TestHost.Rgb(bmp.GetPixel(5, 5))); }
				// The pointer itself is elsewhere on the screen, so the check finds another window.
				TestHost.Pump(300);
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Color.Red), TestHost.Rgb(bmp.GetPixel(5, 5))); }
			}
		}

		[Fact]
		public void LeavingAfterAPressDroppedAMenuIsNoticedToo()
		{
			Color mouseIn = Color.FromArgb(0, 255, 255);
			using (TestHost host = new TestHost(b => {
				Flat(b); b.BackColor = Color.Red; b.MouseInBackColor = mouseIn;
				b.Menu = true; b.MenuItems.Add(new Pelvatra.PowerTouch.PowerButtonDemoMenuItem { Text = "Open" });
			})) {
				host.MouseMove(95, 15);
				// The press drops the menu, which runs its own loop until the posted Escape closes it.
				MenuTests.CloseMenuSoon(host.Button);
				host.MouseDown(95, 15);
				TestHost.Pump(300);
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Color.Red), TestHost.Rgb(bmp.GetPixel(5, 5))); }
				// So after the context menu of a right press.
				host.Button.ContextMenu = new ContextMenu(new[] { new MenuItem("Copy") });
				MenuTests.CloseMenuSoon(host.Button);
				// 0x0204 is WM_RBUTTONDOWN, wParam 2 is MK_RBUTTON, and lParam holds y 15 in the
				// high word and x 20 in the low word.
				TestHost.Send(host.Button, 0x0204, 2, (15 << 16) | 20);
				host.MouseMove(20, 15);
				TestHost.Pump(300);
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Color.Red), TestHost.Rgb(bmp.GetPixel(5, 5))); }
			}
		}

		[Fact]
		public void SpaceMnemonicAcceptAndCancelClick()
		{
			using (TestHost host = new TestHost(b => { Flat(b); b.Text = "&Go"; })) {
				int clicks = 0;
				host.Button.Click += delegate { clicks++; };
				host.Button.Focus();
				// WM_KEYDOWN then WM_KEYUP with virtual key 32, the space bar; the pair gives
				// exactly one click.
				TestHost.Send(host.Button, 0x0100, 32, 0);
				TestHost.Send(host.Button, 0x0101, 32, 0);
				Assert.Equal(1, clicks);

				// ProcessMnemonic is protected, so reflection calls it; 'g' matches the ampersand
				// letter in "&Go", and it returns true.
				MethodInfo mnemonic = typeof(Control).GetMethod("ProcessMnemonic", BindingFlags.NonPublic | BindingFlags.Instance);
				Assert.True((bool)mnemonic.Invoke(host.Button, new object[] { 'g' }));
				Assert.Equal(2, clicks);

				// The form's ProcessDialogKey sends Enter to AcceptButton and Escape to
				// CancelButton, so each one adds a single click.
				MethodInfo dialogKey = typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance);
				host.Form.AcceptButton = host.Button;
				dialogKey.Invoke(host.Form, new object[] { Keys.Enter });
				Assert.Equal(3, clicks);
				host.Form.AcceptButton = null;
				host.Form.CancelButton = host.Button;
				dialogKey.Invoke(host.Form, new object[] { Keys.Escape });
				Assert.Equal(4, clicks);
			}
		}

		[Fact]
		public void RightPressShowsTheContextMenu()
		{
			using (TestHost host = new TestHost(Flat)) {
				int popups = 0, clicks = 0;
				host.Button.ContextMenu = new ContextMenu(new[] { new MenuItem("Copy") });
				host.Button.ContextMenu.Popup += delegate { popups++; };
				host.Button.Click += delegate { clicks++; };
				MenuTests.CloseMenuSoon(host.Button);
				TestHost.Send(host.Button, 0x0204, 2, (15 << 16) | 20);
				Assert.Equal(1, popups);
				// The right press raises Popup once and no Click.
				Assert.Equal(0, clicks);
			}
		}

		[Fact]
		public void ToggleButtonFlipsOnEachClickAndStaysDown()
		{
			Color down = Color.FromArgb(255, 255, 0);
			using (TestHost host = new TestHost(b => { Flat(b); b.ToggleButton = true; b.DownBackColor = down; })) {
				bool? state = null;
				host.Button.ButtonToggled += delegate(object sender, bool s) { state = s; };
				host.Click();
				Assert.True(state);
				Assert.True(host.Button.GetToggleState());
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(down), TestHost.Rgb(bmp.GetPixel(5, 5))); }
				host.Click();
				Assert.False(state);
				Assert.False(host.Button.GetToggleState());
			}
		}

		[Fact]
		public void InactiveButtonTakesNoClickNorTabStop()
		{
			using (TestHost host = new TestHost(Flat)) {
				int clicks = 0;
				host.Button.Click += delegate { clicks++; };
				// Once inactive, neither the simulated click nor PerformClick counts, and TabStop
				// is off; turning Active back on makes PerformClick work again.
				host.Button.Active = false;
				host.Click();
				host.Button.PerformClick();
				Assert.Equal(0, clicks);
				Assert.False(host.Button.TabStop);
				host.Button.Active = true;
				host.Button.PerformClick();
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void DialogResultClosesTheModalForm()
		{
			using (TestHost host = new TestHost(Flat)) {
				Form dialog = new Form { ClientSize = new Size(150, 80) };
				Pelvatra.PowerTouch.PowerButtonDemo ok = new Pelvatra.PowerTouch.PowerButtonDemo { DialogResult = DialogResult.OK, Size = new Size(80, 25) };
				Flat(ok);
				dialog.Controls.Add(ok);
				// The left down and up at (10, 10) are sent once the dialog is shown, inside its
				// modal loop; the OK DialogResult ends ShowDialog with OK.
				dialog.Shown += delegate { TestHost.Send(ok, 0x0201, 1, (10 << 16) | 10); TestHost.Send(ok, 0x0202, 0, (10 << 16) | 10); };
				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				Assert.Equal((int)DialogResult.OK, ok.GetResult());
				dialog.Dispose();
			}
		}

		[Fact]
		public void DefaultAndFocusBordersAreDrawnAndRemoved()
		{
			using (TestHost host = new TestHost(b => { Flat(b); b.BackColor = Color.Red; b.ForeColor = Color.Blue; b.Text = ""; })) {
				host.Button.NotifyDefault(true);
				// The top-edge pixel at (50, 0) reads 0 only while the button is notified as
				// default.
				using (Bitmap bmp = host.Draw()) { Assert.Equal(0, TestHost.Rgb(bmp.GetPixel(50, 0))); }
				host.Button.NotifyDefault(false);
				using (Bitmap bmp = host.Draw()) { Assert.NotEqual(0, TestHost.Rgb(bmp.GetPixel(50, 0))); }

				host.Button.Focus();
				TestHost.Pump(50);
				// Counts blue ForeColor pixels along row 3 from x 10 to 79; with empty text and a
				// red fill, only the focus border can draw them, so more than 20 means it is shown
				// and 0 means it is gone.
				Func<Bitmap, int> dots = bmp => {
					int n = 0;
					for (int x = 10; x < 80; x++) { if (TestHost.Rgb(bmp.GetPixel(x, 3)) == TestHost.Rgb(Color.Blue)) { n++; } }
					return n;
				};
				using (Bitmap bmp = host.Draw()) { Assert.True(dots(bmp) > 20); }
				host.Button.ShowFocusBorder = false;
				using (Bitmap bmp = host.Draw()) { Assert.Equal(0, dots(bmp)); }
			}
		}

		[Fact]
		public void DisposingInAClickHandlerIsSafe()
		{
			using (TestHost host = new TestHost(b => { Flat(b); b.ToggleButton = true; })) {
				// The toggle handler disposes the button partway through its own click; the test
				// passes when Click returns without throwing and the button ends disposed.
				host.Button.ButtonToggled += delegate { host.Button.Dispose(); };
				host.Click();
				Assert.True(host.Button.IsDisposed);
			}
		}
	}
}
