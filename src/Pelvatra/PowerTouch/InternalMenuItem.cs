using System.Windows.Forms;

namespace Pelvatra.PowerTouch
{
	internal partial class InternalMenuItem
	{
		/// <summary>
		/// A chosen item goes to its button, which maps the menu ID back to its
		/// PowerButtonDemoMenuItem.
		/// </summary>
		protected override void OnClick(System.EventArgs e)
		{
			((PowerButtonDemo)m_Owner).OnMenuItemClicked(MenuItemID);
		}

		/// <summary>
		/// A shortcut's text as a menu shows it: the modifiers Ctrl, Shift and Alt in that order,
		/// then the key, such as "Ctrl+S", "Ctrl+Shift+F5" or "Alt+0". Shortcut.None gives "".
		/// </summary>
		internal static string KeyToString(Shortcut shortcut)
		{
			if (shortcut == Shortcut.None)
				return "";

			Keys keys = (Keys)shortcut;
			Keys key = keys & Keys.KeyCode;
			string strText = "";

			if ((keys & Keys.Control) != 0)
				strText += "Ctrl+";
			if ((keys & Keys.Shift) != 0)
				strText += "Shift+";
			if ((keys & Keys.Alt) != 0)
				strText += "Alt+";

			if (key >= Keys.D0 && key <= Keys.D9)
				return strText + (char)('0' + (key - Keys.D0));

			switch (key)
			{
				case Keys.Insert:
					return strText + "Ins";
				case Keys.Delete:
					return strText + "Del";
				case Keys.Back:
					return strText + "Bksp";
				case Keys.Left:
					return strText + "LeftArrow";
				case Keys.Right:
					return strText + "RightArrow";
				case Keys.Up:
					return strText + "UpArrow";
				case Keys.Down:
					return strText + "DownArrow";
			}
			return strText + key.ToString();
		}
	}
}
