/*
 * Exercises the button's drop-down menu. MenuButton sets up a silent flat button with a three-item
 * tree: Open, a "-" separator, and More, which holds Save bound to Ctrl+S. The tests click, drop,
 * pick items and send shortcuts against that tree. Dropping a menu blocks until the menu closes,
 * so CloseMenuSoon is called before each drop to let it return. Items are also driven through the
 * ContextMenu that CreateContextMenu builds from the tree. Hyperlink opening is read from the file
 * named by WIN32STUB_SHELL_LOG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelvatra.PowerTouch;
using Pelvatra.PowerTouch.PowerButtonDemoEnum;
using Xunit;

namespace PowerButtonDemo.Tests
{
	// The menu button: its part, dropping, its items, their clicks and shortcuts.
	public class MenuTests
	{
		private static PowerButtonDemoMenuItem Item(string text, Shortcut shortcut = Shortcut.None)
		{
			return new PowerButtonDemoMenuItem { Text = text, Shortcut = shortcut };
		}

		private static void MenuButton(Pelvatra.PowerTouch.PowerButtonDemo b)
		{
			b.FlatStyle = asdFlatStyle.Flat;
			// Both sounds are off, so moves and clicks here play nothing.
			b.ClickSound = asdClickSound.NoSound;
			b.MouseInSound = asdClickSound.NoSound;
			b.Menu = true;
			b.MenuItems.Add(Item("Open"));
			b.MenuItems.Add(Item("-"));
			PowerButtonDemoMenuItem more = Item("More");
			b.MenuItems.Add(more);
			// The tests reach Save as MenuItems[2].MenuItems[0], so the order of these adds
			// matters.
			more.MenuItems.Add(Item("Save", Shortcut.CtrlS));
		}

		/// <summary>
		/// Must be called before the action that drops the menu, because that action returns only
		/// once the menu closes.
		/// </summary>
		internal static void CloseMenuSoon(Control button)
		{
			Module.SendMessageW(button.Handle.ToInt32(), 0x0100, 0x1B, 0);
		}

		[Fact]
		public void SplitButtonClicksOnItsMainPartAndDropsTheMenuFromItsMenuPart()
		{
			using (TestHost host = new TestHost(MenuButton)) {
				Pelvatra.PowerTouch.PowerButtonDemo b = host.Button;
				int clicks = 0, pressed = 0;
				List<bool> dropped = new List<bool>();
				b.Click += delegate { clicks++; };
				b.MenuButtonPressed += delegate { pressed++; };
				b.MenuDropped += delegate(object sender, bool state) { dropped.Add(state); };

				// (20,15) lies on the main part of the 100-wide button, so it clicks without
				// pressing the menu part. (95,15) lies in the menu part at the right edge.
				host.Click(20, 15);
				Assert.Equal(1, clicks);
				Assert.Equal(0, pressed);

				// The dropped menu runs its own loop until it closes: Escape, posted now, closes it.
				bool openWhileDropped = false;
				// Checked inside the handler because the menu is open only during the drop.
				// Afterwards IsOpenedMenuOfTypePowerButton gives null.
				b.MenuDropped += delegate(object sender, bool state) {
					if (state) { openWhileDropped = Pelvatra.PowerTouch.PowerButtonDemo.IsOpenedMenuOfTypePowerButton(host.Form) == b; }
				};
				CloseMenuSoon(b);
				host.MouseDown(95, 15);
				Assert.Equal(1, pressed);
				Assert.True(openWhileDropped);
				// MenuDropped fires true on open and false on close, in that order.
				Assert.Equal(new[] { true, false }, dropped);
				Assert.Null(Pelvatra.PowerTouch.PowerButtonDemo.IsOpenedMenuOfTypePowerButton(host.Form));
				dropped.Clear();

				// Choosing an item of the menu the button builds maps it back by its ID.
				int saved = 0;
				b.MenuItems[2].MenuItems[0].Click += delegate { saved++; };
				// The built menu mirrors the tree: index 2 is More with its one child. Clicking
				// that child reaches the Click handler of the button's own Save item.
				ContextMenu menu = b.CreateContextMenu(b.MenuItems);
				Assert.Equal(1, menu.MenuItems[2].MenuItems.Count);
				menu.MenuItems[2].MenuItems[0].PerformClick();
				Assert.Equal(1, saved);
			}
		}

		[Fact]
		public void DropdownStyleDropsFromAnywhereAndTheTriangleShowsOnItsSide()
		{
			using (TestHost host = new TestHost(b => { MenuButton(b); b.BackColor = Color.White; b.MenuButtonTriangleColor = Color.Red; b.Text = ""; })) {
				// By default the red triangle sits near the right edge at (91,14). LeftAligned
				// moves it to (8,14) and leaves the right side white.
				using (Bitmap bmp = host.Draw()) { Assert.Equal(TestHost.Rgb(Color.Red), TestHost.Rgb(bmp.GetPixel(91, 14))); }
				host.Button.MenuButtonAlignment = asdMenuAlignment.LeftAligned;
				using (Bitmap bmp = host.Draw()) {
					Assert.Equal(TestHost.Rgb(Color.Red), TestHost.Rgb(bmp.GetPixel(8, 14)));
					Assert.Equal(TestHost.Rgb(Color.White), TestHost.Rgb(bmp.GetPixel(91, 14)));
				}

				int clicks = 0, pressed = 0;
				host.Button.Click += delegate { clicks++; };
				host.Button.MenuButtonPressed += delegate { pressed++; };
				// In the DropdownMenu style, a press at (60,15), away from the right-hand part,
				// still drops the menu and raises MenuButtonPressed without a Click.
				host.Button.MenuButtonStyle = asdMenuButtonStyle.DropdownMenu;
				CloseMenuSoon(host.Button);
				host.MouseDown(60, 15);
				Assert.Equal(1, pressed);
				Assert.Equal(0, clicks);

				int dropped = 0;
				host.Button.MenuDropped += delegate(object sender, bool state) { if (state) { dropped++; } };
				// With MenuAutoDrop on, a mouse move alone drops the menu, counted once here.
				host.Button.MenuAutoDrop = true;
				TestHost.Send(host.Button, 0x02A3, 0, 0);
				CloseMenuSoon(host.Button);
				host.MouseMove(60, 15);
				Assert.Equal(1, dropped);
			}
		}

		[Fact]
		public void SelectingAnItemRaisesSelectAndAHyperlinkItemOpensItsAddress()
		{
			string log = Path.GetTempFileName();
			// The shell call writes each address it opens to this file. The variable is cleared
			// and the file deleted in the finally block, so other tests see no log.
			Environment.SetEnvironmentVariable("WIN32STUB_SHELL_LOG", log);
			try {
				using (TestHost host = new TestHost(MenuButton)) {
					PowerButtonDemoMenuItem open = host.Button.MenuItems[0];
					open.Hyperlink = true;
					open.HyperlinkAddress = "https://example.org/menu";
					int selected = 0, clicked = 0;
					open.Select += delegate { selected++; };
					open.Click += delegate { clicked++; };
					ContextMenu menu = host.Button.CreateContextMenu(host.Button.MenuItems);
					// Select and click on the built item reach the Select and Click of the
					// button's item. As a hyperlink, the item also opens its address, logged as
					// one "open" line.
					menu.MenuItems[0].PerformSelect();
					menu.MenuItems[0].PerformClick();
					Assert.Equal(1, selected);
					Assert.Equal(1, clicked);
					Assert.Equal(new[] { "open https://example.org/menu" }, File.ReadAllLines(log));
				}
			}
			finally {
				Environment.SetEnvironmentVariable("WIN32STUB_SHELL_LOG", null);
				File.Delete(log);
			}
		}

		[Fact]
		public void ShortcutOfAnEnabledItemClicksItWhileItsFormIsActive()
		{
			using (TestHost host = new TestHost(MenuButton)) {
				PowerButtonDemoMenuItem save = host.Button.MenuItems[2].MenuItems[0];
				int saved = 0;
				save.Click += delegate { saved++; };
				// The button is found by its item's shortcut text, written as KeyToString writes
				// it.
				Assert.Same(host.Button, Pelvatra.PowerTouch.PowerButtonDemo.SearchInsideActiveForm(host.Form, "Ctrl+S"));
				// A matching key clicks Save and returns true. An unbound key returns false, and
				// so does Save's own key once Save is disabled, with no click.
				Assert.True(Pelvatra.PowerTouch.PowerButtonDemo.ProcessMenuShortcut(host.Form, Keys.Control | Keys.S));
				Assert.Equal(1, saved);
				Assert.False(Pelvatra.PowerTouch.PowerButtonDemo.ProcessMenuShortcut(host.Form, Keys.Control | Keys.O));
				save.Enabled = false;
				Assert.False(Pelvatra.PowerTouch.PowerButtonDemo.ProcessMenuShortcut(host.Form, Keys.Control | Keys.S));
				Assert.Equal(1, saved);
			}
		}

		[Fact]
		public void ItemTreeKeepsOwnerParentIndexAndRemovesDisposedItemsWithTheirChildren()
		{
			using (TestHost host = new TestHost(MenuButton)) {
				PowerButtonDemoMenuItemCollection items = host.Button.MenuItems;
				PowerButtonDemoMenuItem more = items[2], save = more.MenuItems[0];
				// A child's Parent and GetOwner point back up. SearchForMenuItem descends into
				// nested lists to find Save.
				Assert.True(more.IsParent);
				Assert.Same(more, save.Parent);
				Assert.Same(host.Button, save.GetOwner());
				Assert.Same(save, host.Button.SearchForMenuItem(items, "Ctrl+S"));

				// Setting Index moves the item within its collection: More going from 2 to 0
				// shifts Open and "-" down by one.
				more.Index = 0;
				Assert.Equal(new[] { "More", "Open", "-" }, new[] { items[0].Text, items[1].Text, items[2].Text });

				int disposed = 0;
				more.Disposed += delegate { disposed++; };
				save.Disposed += delegate { disposed++; };
				// Disposing a parent also disposes its child (two events), removes it from its
				// collection (3 items down to 2) and empties its own list.
				more.CallDispose();
				Assert.Equal(2, disposed);
				Assert.Equal(2, items.Count);
				Assert.False(items.Contains(more));
				Assert.Equal(0, more.MenuItems.Count);

				PowerButtonDemoMenuItem loose = new PowerButtonDemoMenuItem { Text = "Never added" };
				loose.Disposed += delegate { disposed++; };
				// An item that was never added still raises Disposed.
				loose.CallDispose();
				Assert.Equal(3, disposed);
			}
		}
	}
}
