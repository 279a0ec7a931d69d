/*
 * Builds a 200 by 120 form at the screen origin holding one 100 by 30 button at (10,10). The
 * optional setup runs before the button is added and the form is shown, and the loop is then
 * pumped for 200 ms. Mouse input is handed straight to WndProc by reflection, with y packed into
 * the high 16 bits and x into the low 16. For example, (50,15) becomes 15 shifted left by 16, ORed
 * with 50, which is 983090. Draw renders the button alone, and Rgb drops alpha for comparison.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvatra.PowerTouch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerButtonDemo.Tests
{
	// A shown form with one button, driven as Windows Forms drives it: messages to the
	// control's WndProc, and the message loop run until they are handled.
	internal sealed class TestHost : IDisposable
	{
		public readonly Form Form;
		public readonly Pelvatra.PowerTouch.PowerButtonDemo Button;

		public TestHost(Action<Pelvatra.PowerTouch.PowerButtonDemo> setup = null)
		{
			Form = new Form { ClientSize = new Size(200, 120), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
			Button = new Pelvatra.PowerTouch.PowerButtonDemo { Location = new Point(10, 10), Size = new Size(100, 30), Text = "Test" };
			// Setup runs before the button is added, so its properties are in place for the first
			// paint.
			setup?.Invoke(Button);
			Form.Controls.Add(Button);
			Form.Show();
			Pump(200);
		}

		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			// The do-while handles at least one batch of messages even for Pump(0). The sleep lets
			// timers come due.
			do {
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			} while (DateTime.Now < end);
		}

		public static void Send(Control control, int msg, int wParam, int lParam)
		{
			// WndProc is protected, so it is reached by reflection. The message is handled at once
			// rather than queued.
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			object[] args = { Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) };
			wndProc.Invoke(control, args);
		}

		public void MouseDown(int x, int y) { Send(Button, 0x0201, 1, (y << 16) | x); }
		public void MouseUp(int x, int y) { Send(Button, 0x0202, 0, (y << 16) | x); }
		public void MouseMove(int x, int y, int buttons = 0) { Send(Button, 0x0200, buttons, (y << 16) | x); }

		/// <summary>
		/// The 50 ms pump lets work the button queues during the click finish before the test
		/// checks.
		/// </summary>
		public void Click(int x = 20, int y = 15)
		{
			MouseMove(x, y);
			MouseDown(x, y);
			MouseUp(x, y);
			Pump(50);
		}

		public Bitmap Draw()
		{
			Bitmap bmp = new Bitmap(Button.Width, Button.Height);
			Button.DrawToBitmap(bmp, new Rectangle(0, 0, Button.Width, Button.Height));
			return bmp;
		}

		/// <summary>
		/// Masking with 0xFFFFFF keeps only RGB, so a colour set in code compares equal to the
		/// pixel read back.
		/// </summary>
		public static int Rgb(Color c) { return c.ToArgb() & 0xFFFFFF; }

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
		}
	}
}
