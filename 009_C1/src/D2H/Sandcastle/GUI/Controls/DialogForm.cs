/*
 * Wraps any control in a modal dialog. SetContent docks the control to fill the form above a
 * right-aligned row of OK and Cancel buttons. CreateFormWithControl builds such a form in one
 * call, and subclasses call SetContent from their constructors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Sandcastle.GUI.Controls
{
	/// <summary>
	/// A dialog showing one control above OK and Cancel buttons.
	/// </summary>
	public class DialogForm : Form
	{
		public static DialogForm CreateFormWithControl(Control control)
		{
			DialogForm form = new DialogForm();
			form.SetContent(control);
			return form;
		}

		protected void SetContent(Control control)
		{
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			// With right-to-left flow, Cancel, added first, sits at the right edge and OK to its
			// left.
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = ok.Height + 12;
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			control.Dock = DockStyle.Fill;
			// The control is added before the button panel, so the panel docks first at the bottom
			// and the control takes the remaining space.
			Controls.Add(control);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(500, 400);
		}
	}
}
