/*
 * Declares int-backed option sets for flat style, border, appearance, image layout and effect,
 * gradient variant and fill, translucency, menu button style, XP colour scheme, click sound and
 * menu alignment, plus the delegate signatures for toggle, menu, menu-item and mouse-down events.
 * The enums and delegates hold no state and do not reference one another, so each can be used on
 * its own.
 */
using System;

namespace Pelvatra.PowerTouch.PowerButtonDemoEnum
{
	public enum asdFlatStyle: int
	{
		Flat = 0,
		Popup = 1,
		Standard = 2,
		System = 3,
		XPStyle = 4,
		XPPopup = 5
	}

	public enum asdBorderStyle: int
	{
		None = 0,
		Solid = 1,
		Dots = 2,
		Dashes = 3,
		DoubleLine = 4
	}

	public enum asdAppearanceStyle: int
	{
		DefaultStyle = 0,
		Office2003Style = 1
	}

	public enum asdImageStyle: int
	{
		Normal = 0,
		Stretched = 1
	}

	public enum asdImageEffect: int
	{
		NoEffect = 0,
		Popup = 1,
		Lighter = 2,
		Darker = 3
	}

	public enum asdGradientStyleVariant: int
	{
		GradientStyleVariant1 = 0,
		GradientStyleVariant2 = 1,
		GradientStyleVariant3 = 2,
		GradientStyleVariant4 = 3
	}

	public enum asdGradientFillStyle: int
	{
		GradientStyleHorizontal = 0,
		GradientStyleVertical = 1,
		GradientStyleDiagonalDown = 2,
		GradientStyleDiagonalUp = 3,
		GradientStyleCorner = 4,
		GradientStyleXPStyle1 = 5,
		GradientStyleXPStyle2 = 6
	}

	public enum asdTranslucentStyle: int
	{
		NoTranslucent = 0,
		All = 1,
		Background = 2
	}

	public enum asdMenuButtonStyle: int
	{
		PushButtonAndDropdownMenu = 0,
		DropdownMenu = 1
	}

	public enum asdXPColorScheme: int
	{
		Blue = 0,
		OliveGreen = 1,
		Silver = 2,
		AutoDetect = 3
	}

	/// <summary>
	/// Custom is 99 rather than 3, so casting any int from 3 to 98 to this enum yields a value with
	/// no named member.
	/// </summary>
	public enum asdClickSound : int
	{
		NoSound = 0,
		Sound1 = 1,
		Sound2 = 2,
		Custom = 99
	}

	public enum asdMenuAlignment: int
	{
		LeftAligned = 0,
		RightAligned = 1,
	};

	/// <summary>
	/// The toggle and menu-drop handlers take the new state as a bool. The menu-item click, dispose
	/// and select handlers use the sender-plus-EventArgs shape.
	/// </summary>
	public delegate void ButtonToggledEventHandler(object sender, bool State);
	public delegate void MenuDroppedHandler(object sender, bool State);
	public delegate void MenuButtonPressedHandler(object sender);
	public delegate void MenuItemClickHandler(object sender, EventArgs e);
	public delegate void MenuItemDisposedHandler(object sender, EventArgs e);
	public delegate void MenuItemSelectHandler(object sender, EventArgs e);
	public delegate void WhileMouseDownEventHandler(object sender);
}
