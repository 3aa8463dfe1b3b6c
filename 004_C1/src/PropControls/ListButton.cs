/*
 * Makes a button drop down a borderless form holding a ListBox, and treats the list's selected
 * item as its value and text. ShowDialog places the form under the button, then pumps messages
 * until the form hides. A mouse-up inside the list hides it with OK, while losing focus hides it
 * with None. Click is raised only for OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PropControls
{
	[ComVisible(false)]
	public class ListButton : Button
	{
		public ListButton()
		{
			_lb = new System.Windows.Forms.ListBox();
			_lb.Font = Font;
			_lb.BorderStyle = BorderStyle.FixedSingle;
			_lb.IntegralHeight = false;
			_lb.Dock = DockStyle.Fill;
			_lb.MouseUp += new MouseEventHandler(_lb_MouseUp);

			_frm = new Form();
			_frm.FormBorderStyle = FormBorderStyle.None;
			_frm.StartPosition = FormStartPosition.Manual;
			_frm.Font = Font;
			_frm.Controls.Add(_lb);
            _frm.Deactivate += new EventHandler(_frm_Deactivate);
		}
		public override string Text
		{
			get 
			{
				// Shows the selected item's text, or the button's own text when nothing is
				// selected.
				return (Value == null) ? base.Text : Value.ToString();
			}
			set 
			{
				base.Text = value;
			}
		}
		public IEnumerable Items
		{
			set
			{
				_lb.Items.Clear();
				foreach(Object item in value)
				{
					_lb.Items.Add(item);
				}
			}
		}
		public Object Value 
		{
			set
			{
				_lb.SelectedItem = value;
				Invalidate();
			}
			get
			{
				return _lb.SelectedItem;
			}
		}
		protected override void OnClick(System.EventArgs e)
		{
			if ( ShowDialog() != DialogResult.OK )
			{
				return;
			}

			Invalidate();
			base.OnClick (e);
		}
		DialogResult ShowDialog()
		{
			_frm.Location = PointToScreen(new Point(0, Height));
			// The list is twice the button's width and at most five button heights tall; for
			// example, a 23-pixel button with a 200-pixel list gives 115.
			_frm.Size = new Size(Width * 2, Math.Min(_lb.PreferredHeight, 5 * Height));

			// Reset on every call, so a Deactivate without a list click returns None rather than
			// an earlier OK.
			_frm.DialogResult = DialogResult.None;
			_frm.Show();
			while(_frm.Visible)
				Application.DoEvents();

			return _frm.DialogResult;
		}

		private void _frm_Deactivate(object sender, System.EventArgs e)
		{
			_frm.Hide();
		}

		private void _lb_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( ((Control)sender).ClientRectangle.Contains(new Point(e.X, e.Y)))
			{
				_frm.DialogResult = DialogResult.OK;
				_frm.Hide();
			}
		}

		private System.Windows.Forms.ListBox _lb;
		private System.Windows.Forms.Form _frm;
    }
}
