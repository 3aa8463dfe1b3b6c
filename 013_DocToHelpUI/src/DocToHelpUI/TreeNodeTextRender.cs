/*
 * Draws a tree node's text in the node's own font and colors, falling back to the tree's, with
 * selection and focus shown the way the tree would.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Draws the text of a node of an owner-drawn tree (DrawMode OwnerDrawText): in the node's own
	/// font and color, highlighted when selected.
	/// </summary>
	internal static class TreeNodeTextRender
	{
		public static void DrawNodeText(DrawTreeNodeEventArgs e)
		{
			TreeNode node = e.Node;
			if (node == null || e.Bounds.IsEmpty)
				return;
			TreeView tree = node.TreeView;
			Font font = node.NodeFont ?? tree.Font;
			bool selected = (e.State & TreeNodeStates.Selected) != 0;
			bool focused = selected && tree.Focused;
			// Selected in a focused tree gives the highlight color. Selected in an unfocused tree
			// that keeps showing selection gives the control color. Otherwise the node's back
			// color is used, or the tree's when the node has none.
			Color back = focused ? SystemColors.Highlight : selected && !tree.HideSelection ? SystemColors.Control : node.BackColor.IsEmpty ? tree.BackColor : node.BackColor;
			Color fore = focused ? SystemColors.HighlightText : node.ForeColor.IsEmpty ? tree.ForeColor : node.ForeColor;
			Size size = TextRenderer.MeasureText(e.Graphics, node.Text, font);
			// Width comes from the measured text rather than e.Bounds, so the fill hugs the text;
			// the height stays the row's.
			Rectangle bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, size.Width, e.Bounds.Height);
			using (SolidBrush brush = new SolidBrush(back))
				e.Graphics.FillRectangle(brush, bounds);
			// NoPrefix shows '&' in node text literally instead of as a mnemonic underline.
			TextRenderer.DrawText(e.Graphics, node.Text, font, bounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
			// The focus rectangle is drawn only when the node has keyboard focus.
			if ((e.State & TreeNodeStates.Focused) != 0)
				ControlPaint.DrawFocusRectangle(e.Graphics, bounds, fore, back);
		}
	}
}
