/*
 * Checks helpers that need no window: picking an entry out of a semicolon list, writing a Shortcut
 * as menu text, and counting the days left of the trial.
 */
using System;
using System.Windows.Forms;
using Pelvatra.PowerTouch;
using Xunit;

namespace PowerButtonDemo.Tests
{
	// The rules the jobs rest on that need no window.
	public class RuleTests
	{
		[Fact]
		public void ParseIndexDataReadsSemicolonListsAndGivesZeroForWhatIsMissing()
		{
			// The index is zero-based: entry 2 of "6;5;4;3" is 4. An index past the end, a
			// non-numeric entry and a null list all give 0.
			Assert.Equal(4, Pelvatra.PowerTouch.PowerButtonDemo.ParseIndexData("6;5;4;3", 2));
			Assert.Equal(0, Pelvatra.PowerTouch.PowerButtonDemo.ParseIndexData("6;5", 3));
			Assert.Equal(0, Pelvatra.PowerTouch.PowerButtonDemo.ParseIndexData("6;x;4", 1));
			Assert.Equal(0, Pelvatra.PowerTouch.PowerButtonDemo.ParseIndexData(null, 0));
		}

		[Fact]
		public void KeyToStringWritesShortcutsAsMenusShowThem()
		{
			// Modifiers come before the key, joined by "+". Shortcut.None gives an empty string.
			Assert.Equal("Ctrl+S", InternalMenuItem.KeyToString(Shortcut.CtrlS));
			Assert.Equal("Ctrl+Shift+F5", InternalMenuItem.KeyToString(Shortcut.CtrlShiftF5));
			Assert.Equal("Alt+0", InternalMenuItem.KeyToString(Shortcut.Alt0));
			Assert.Equal("Del", InternalMenuItem.KeyToString(Shortcut.Del));
			Assert.Equal("", InternalMenuItem.KeyToString(Shortcut.None));
		}

		[Fact]
		public void TrialCountsWholeDaysAndEndsAfterThirty()
		{
			// Both arguments are day numbers, first use and today. The same day leaves 30, 29 days
			// later leaves 1, 30 days later leaves 0, and a today before the first use also gives
			// 0.
			Assert.Equal(30, Module.TrialDaysLeft(100, 100));
			Assert.Equal(1, Module.TrialDaysLeft(100, 129));
			Assert.Equal(0, Module.TrialDaysLeft(100, 130));
			Assert.Equal(0, Module.TrialDaysLeft(100, 99));
		}
	}
}
