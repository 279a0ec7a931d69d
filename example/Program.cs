/*
 * Builds one window holding six PowerButtonDemo buttons, each set up differently (plain, gradient,
 * toggle, drop-down menu, hyperlink and image), above a status label docked at the bottom. Each
 * button's handler writes what it reported into that label. Main creates and wires every control
 * first, adds them all to the form in one call, and only then starts the message loop with
 * Application.Run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvatra.PowerTouch;
using Pelvatra.PowerTouch.PowerButtonDemoEnum;

// A form hosting a few PowerButtonDemo buttons; the status line shows what they report.
static class Program
{
	/// <summary>
	/// Windows Forms expects its UI thread to be a single-threaded COM apartment, so this attribute
	/// must stay on Main.
	/// </summary>
	[STAThread]
	static void Main()
	{
		Application.EnableVisualStyles();
		Form form = new Form { Text = "PowerButtonDemo example", ClientSize = new Size(420, 170) };
		Label status = new Label { Dock = DockStyle.Bottom, Height = 24, Text = "Ready" };

		PowerButtonDemo plain = new PowerButtonDemo { Name = "plain", Text = "&Plain", Location = new Point(20, 20), Size = new Size(110, 30) };
		plain.Click += delegate { status.Text = "Plain clicked"; };

		PowerButtonDemo gradient = new PowerButtonDemo { Name = "gradient", Text = "Gradient", Location = new Point(150, 20), Size = new Size(110, 30),
			FlatStyle = asdFlatStyle.Flat, Gradient = true, GradientColor1 = Color.White, GradientColor2 = Color.SteelBlue,
			GradientStyle = asdGradientFillStyle.GradientStyleVertical, CornerStyle = "1;1;1;1" };
		gradient.Click += delegate { status.Text = "Gradient clicked"; };

		PowerButtonDemo toggle = new PowerButtonDemo { Name = "toggle", Text = "Toggle", Location = new Point(280, 20), Size = new Size(110, 30), ToggleButton = true };
		// ButtonToggled carries the new state: it is raised after a left release over the button
		// has flipped that state.
		toggle.ButtonToggled += delegate(object sender, bool state) { status.Text = "Toggle " + (state ? "on" : "off"); };

		PowerButtonDemo menu = new PowerButtonDemo { Name = "menu", Text = "Menu", Location = new Point(20, 80), Size = new Size(110, 30), Menu = true };
		// Each pass of the loop has its own text variable, so every Click handler below reports
		// its own item's text, not the last one.
		foreach (string text in new[] { "Open", "-", "Save" }) {
			PowerButtonDemoMenuItem item = new PowerButtonDemoMenuItem { Text = text };
			// With a shortcut set, pressing Ctrl+S while this form is active raises the item's
			// Click through the button's message filter, without dropping the menu.
			if (text == "Save") { item.Shortcut = Shortcut.CtrlS; }
			item.Click += delegate { status.Text = "Menu item " + text; };
			menu.MenuItems.Add(item);
		}

		PowerButtonDemo link = new PowerButtonDemo { Name = "link", Text = "Link", Location = new Point(140, 80), Size = new Size(140, 30),
			Hyperlink = true, ShowHyperlink = true, HyperlinkAddress = "https://example.org/", FlatStyle = asdFlatStyle.Flat,
			BorderStyle = asdBorderStyle.None, TooltipText = "Opens the example page" };
		link.Click += delegate { status.Text = "Link opened"; };

		PowerButtonDemo image = new PowerButtonDemo { Name = "image", Text = "Image", Location = new Point(290, 80), Size = new Size(110, 40),
			Image = SystemIcons.Information.ToBitmap(), ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight,
			ImageEffectWhenMouseOver = asdImageEffect.Lighter };
		image.Click += delegate { status.Text = "Image clicked"; };

		form.Controls.AddRange(new Control[] { plain, gradient, toggle, menu, link, image, status });
		Application.Run(form);
	}
}
