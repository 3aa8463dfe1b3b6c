/*
 * Small GUI helpers: a combo-box item that pairs a stored value with display text, a step of a
 * pre-order walk through a TreeView, and an error-icon adapter. The adapter marks a text box whose
 * path names a file that does not exist.
 */
using System;
using System.IO;
using System.Windows.Forms;
using C1.D2H.Sandcastle.GUI.Resources;
using C1.Util;

namespace C1.D2H.Sandcastle.GUI
{
	internal static class GuiUtils
	{
		#region ComboBoxItemView

		/// <summary>
		/// A ComboBox shows each item's ToString, so Text is what the user sees, while Value
		/// carries the data behind it.
		/// </summary>
		public class ComboBoxItemView
		{
			public object Value;
			public string Text;

			public override string ToString()
			{
				return Text;
			}
		}

		#endregion

		public static class TreeViewUtils
		{
			/// <summary>
			/// Returns the node after this one in depth-first pre-order: first child, else next
			/// sibling, else the next sibling of the nearest ancestor that has one; null after the
			/// last node. For example, in A{B{C},D} the node after C is D.
			/// </summary>
			public static TreeNode GetNextTreeNode(TreeNode node)
			{
				if (node == null)
					return null;

				TreeNode toReturn = node.FirstNode;
				if (toReturn != null)
					return toReturn;

				toReturn = node.NextNode;
				if (toReturn != null)
					return toReturn;

				node = node.Parent;
				while (node != null)
				{
					if (node.NextNode != null)
						return node.NextNode;
					node = node.Parent;
				}
				return null;
			}
		}

		public class FilePathErrorProvider
		{
			#region Fields ---------------------------------------------------

			private ErrorProviderFixed _errorProvider;
			private TextBox _textBox;

			#endregion

			#region Construction ---------------------------------------------

			public FilePathErrorProvider(TextBox textBox)
			{
				if (textBox == null)
					throw new ArgumentNullException();

				_textBox = textBox;

				_errorProvider = new ErrorProviderFixed();
				_errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
				_errorProvider.ContainerControl = textBox.Parent as ContainerControl;
				_errorProvider.Icon = ResourceManager.GetIcon("error.ico");
				// A negative padding of the icon width plus 2 pulls the icon inside the text box's
				// right edge instead of placing it beside the box.
				_errorProvider.SetIconPadding(textBox, -_errorProvider.Icon.Width - 2);
				_errorProvider.SetIconAlignment(textBox, ErrorIconAlignment.MiddleRight);

			}

			#endregion

			#region Public ---------------------------------------------------

			/// <summary>
			/// A null or empty path, or an existing file, passes message as null; only a missing
			/// file passes the FileNotFoundException's message to SetError.
			/// </summary>
			public void Validate(string filePath)
			{
				string message = null;
				try
				{
					if (!string.IsNullOrEmpty(filePath) && !File.Exists(filePath))
						throw new FileNotFoundException();
				}
				catch (Exception ex)
				{
					message = ex.Message;
				}
				_errorProvider.SetError(_textBox, message);
			}

			#endregion
		}
	}
}
