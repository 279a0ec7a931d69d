/*
 * Covers sounds, hyperlinks, the tooltip and the trial licence. Recorded points an environment
 * variable at a temp file, runs an action against a flat button, and returns the lines written
 * there, so a test compares what was played or opened. The tooltip test reads the private
 * m_tooltip field by reflection and moves the real cursor. The trial test rewrites the FirstUse
 * registry value through FirstUse and restores it afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pelvatra.PowerTouch.PowerButtonDemoEnum;
using Xunit;

namespace PowerButtonDemo.Tests
{
	// Sounds, hyperlink, tooltip and the trial, read back from what the stand-in recorded.
	public class SoundLinkLicenceTests
	{
		private static string[] Recorded(string variable, Action<TestHost> act, Action<Pelvatra.PowerTouch.PowerButtonDemo> setup = null)
		{
			string log = Path.GetTempFileName();
			Environment.SetEnvironmentVariable(variable, log);
			try {
				// The caller's setup runs after the flat style, so it can override it. The host is
				// disposed before the log is read.
				using (TestHost host = new TestHost(b => { b.FlatStyle = asdFlatStyle.Flat; setup?.Invoke(b); })) {
					act(host);
				}
				return File.ReadAllLines(log);
			}
			finally {
				// Cleared in the finally block so a failing action leaves no log behind for later
				// tests.
				Environment.SetEnvironmentVariable(variable, null);
				File.Delete(log);
			}
		}

		[Fact]
		public void MouseEntryAndClickPlayTheLibrarySoundsOncePerEntry()
		{
			string[] lines = Recorded("WIN32STUB_SOUND_LOG", host => {
				// Two moves inside the button give one entry sound (resource 102), and the press
				// and release give the click sound (101). The PerformClick after NoSound adds
				// nothing, so there are two lines.
				host.MouseMove(20, 15);
				host.MouseMove(25, 15);
				host.MouseDown(25, 15);
				host.MouseUp(25, 15);
				host.Button.ClickSound = asdClickSound.NoSound;
				host.Button.PerformClick();
			});
			Assert.Equal(new[] {
				"resource 102 of PowerButtonDemo.dll: WAVE, 844 bytes",
				"resource 101 of PowerButtonDemo.dll: WAVE, 844 bytes" }, lines);
		}

		[Fact]
		public void CustomSoundFileIsPlayedFromMemoryUntilItsNameIsCleared()
		{
			string wave = Path.GetTempFileName();
			// A 60-byte buffer with a RIFF header, the length 52 (60 minus 8) at offset 4, and
			// "WAVEfmt ". That is enough for the log to report a WAVE of 60 bytes.
			byte[] data = new byte[60];
			System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(data, 0);
			BitConverter.GetBytes(data.Length - 8).CopyTo(data, 4);
			System.Text.Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(data, 8);
			File.WriteAllBytes(wave, data);
			try {
				string[] lines = Recorded("WIN32STUB_SOUND_LOG", host => {
					// A Custom sound with no file plays nothing, a set file plays once from
					// memory, and a cleared name plays nothing again, so only one line is logged.
					host.Button.ClickSound = asdClickSound.Custom;
					host.Button.PerformClick();
					host.Button.ClickSoundFile = wave;
					host.Button.PerformClick();
					host.Button.ClickSoundFile = "";
					host.Button.PerformClick();
				}, b => b.MouseInSound = asdClickSound.NoSound);
				Assert.Equal(new[] { "memory: WAVE, 60 bytes" }, lines);
			}
			finally {
				File.Delete(wave);
			}
		}

		[Fact]
		public void HyperlinkOpensItsAddressAndNothingWhenEmpty()
		{
			string[] lines = Recorded("WIN32STUB_SHELL_LOG", host => {
				host.Button.PerformClick();
				// The first click opens the address. The second, with an empty address, writes
				// nothing.
				host.Button.HyperlinkAddress = "";
				host.Button.PerformClick();
			}, b => { b.Hyperlink = true; b.HyperlinkAddress = "https://example.org/link"; });
			Assert.Equal(new[] { "open https://example.org/link" }, lines);
		}

		[Fact]
		public void HoveringBringsUpTheTooltip()
		{
			using (TestHost host = new TestHost(b => b.TooltipText = "Press me")) {
				ToolTip tip = (ToolTip)typeof(Pelvatra.PowerTouch.PowerButtonDemo).GetField("m_tooltip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.Button);
				// Without a window manager no form is active, and Mono then shows tips only with ShowAlways.
				tip.ShowAlways = true;
				string shown = null;
				tip.Popup += delegate(object sender, PopupEventArgs e) { shown = tip.GetToolTip(e.AssociatedControl); };
				// The cursor is held over (20,15) of the button for 1.5 seconds so the tip can
				// show, then put back so later tests do not start out hovering.
				System.Drawing.Point away = Cursor.Position;
				Cursor.Position = host.Button.PointToScreen(new System.Drawing.Point(20, 15));
				TestHost.Pump(1500);
				Cursor.Position = away;
				TestHost.Pump(100);
				Assert.Equal("Press me", shown);
				// A null TooltipText clears the tip to an empty string.
				host.Button.TooltipText = null;
				Assert.Equal("", tip.GetToolTip(host.Button));
			}
		}

		private static unsafe uint? FirstUse(uint? value)
		{
			// The trial's first day as the library keeps it in the registry; null leaves it.
			HKEY__* key;
			// The value is read before anything is written, so the old day can be handed back for
			// restoring. A failed query returns null.
			uint day = 0, type, size = 4;
			fixed (char* path = "Software\\Pelvatra\\PowerButtonDemo", name = "FirstUse") {
				Module.RegOpenKeyExW((HKEY__*)unchecked((int)0x80000001), (ushort*)path, 0, 3, &key);
				bool found = Module.RegQueryValueExW(key, (ushort*)name, null, &type, (byte*)&day, &size) == 0;
				if (value.HasValue) {
					uint set = value.Value;
					Module.RegSetValueExW(key, (ushort*)name, 0, 4, (byte*)&set, 4);
				}
				Module.RegCloseKey(key);
				return found ? day : (uint?)null;
			}
		}

		[Fact]
		public void ExpiredTrialRefusesTheControlAndTheDialogTellsTheDaysLeft()
		{
			// Whole days since the Unix epoch, the unit TrialDaysLeft counts in.
			uint today = (uint)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400);
			uint? saved = FirstUse(today - 31);
			try {
				// First use 31 days back is past the 30-day trial, so construction throws. At 29
				// days back, 1 day is left, and the dialog's first control shows it.
				Assert.Throws<LicenseException>(() => new Pelvatra.PowerTouch.PowerButtonDemo());
				FirstUse(today - 29);
				using (Pelvatra.PowerTouch.PowerButtonDemo b = new Pelvatra.PowerTouch.PowerButtonDemo()) {
					string shown = null;
					Form dialog = b.GetDemoDialog();
					// The handler reads the text and closes the dialog, so ShowDemoDialog returns.
					dialog.Shown += delegate { shown = dialog.Controls[0].Text; dialog.Close(); };
					b.ShowDemoDialog();
					Assert.Contains("Days left: 1", shown);
				}
			}
			finally {
				// Writes back the saved day, or today if no value existed before.
				FirstUse(saved ?? today);
			}
		}
	}
}
