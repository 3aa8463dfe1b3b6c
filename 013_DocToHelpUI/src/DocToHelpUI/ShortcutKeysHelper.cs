using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The commands the keyboard shortcuts of the trees and lists stand for: Ctrl+X (or
	/// Shift+Delete) cut, Ctrl+C (or Ctrl+Insert) copy, Ctrl+V (or Shift+Insert) paste, F2 rename,
	/// Insert add, Delete delete, Enter open.
	/// </summary>
	internal static class ShortcutKeysHelper
	{
		public static ShortcutCommand ProcessKey(KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.Control | Keys.X:
				case Keys.Shift | Keys.Delete:
					return ShortcutCommand.Cut;
				case Keys.Control | Keys.C:
				case Keys.Control | Keys.Insert:
					return ShortcutCommand.Copy;
				case Keys.Control | Keys.V:
				case Keys.Shift | Keys.Insert:
					return ShortcutCommand.Paste;
				case Keys.F2:
					return ShortcutCommand.Rename;
				case Keys.Insert:
					return ShortcutCommand.Add;
				case Keys.Delete:
					return ShortcutCommand.Delete;
				case Keys.Enter:
					return ShortcutCommand.Open;
				default:
					return ShortcutCommand.None;
			}
		}
	}
}
