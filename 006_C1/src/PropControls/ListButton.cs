using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace PropControls
{
	/// <summary>Button that can display popup list box on click.</summary>
	[ComVisible(false)]
	public class ListButton : Button
	{
		/// <summary>Creates new instance of ListButton.</summary>
		public ListButton()
		{
			_lb = new ListBox();
			_lb.Font = this.Font;
			_lb.BorderStyle = BorderStyle.FixedSingle;
			_lb.IntegralHeight = false;
			_lb.Dock = DockStyle.Fill;
			_lb.MouseUp += new MouseEventHandler(_lb_MouseUp);

			_frm = new Form();
			_frm.FormBorderStyle = FormBorderStyle.None;
			_frm.StartPosition = FormStartPosition.Manual;
			_frm.Font = this.Font;
			_frm.Controls.Add(_lb);
			_frm.Deactivate += new EventHandler(_frm_Deactivate);
		}

		/// <summary>
		/// Gets or sets text of the button, if it is not set explicitly - to text of Value (current selected item in list box).
		/// </summary>
		public override string Text
		{
			get
			{
				if (Value == null)
					return base.Text;
				else
					return Value.ToString();
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Collection of items in list box.
		/// When item value is changed - the content of list box popped by click to this button is changed.
		/// </summary>
		public IEnumerable Items
		{
			set
			{
				_lb.Items.Clear();
				foreach (object item in value)
					_lb.Items.Add(item);
			}
		}

		/// <summary>Current selected item in associated dropdown list box.</summary>
		public object Value
		{
			get
			{
				return _lb.SelectedItem;
			}

			set
			{
				_lb.SelectedItem = value;
				this.Invalidate(); // text will be changed
			}
		}

		/// <summary>Raises Click event.</summary>
		protected override void OnClick(EventArgs e)
		{
			if (ShowDialog() != DialogResult.OK)
				return;

			this.Invalidate();
			base.OnClick(e);
		}

		/// <summary>Shows popup form with list box in it.</summary>
		private DialogResult ShowDialog()
		{
			_frm.Location = this.PointToScreen(new Point(0, this.Height));
			// The popup is twice the button's width and at most five button heights tall; e.g. a
			// 20-pixel button allows up to 100 pixels.
			_frm.Size = new Size(this.Width * 2, Math.Min(_lb.PreferredHeight, 5 * this.Height));
			_frm.DialogResult = DialogResult.None;
			_frm.Show();
			// Pumps messages until the popup hides, so ShowDialog behaves modally while still
			// using a modeless form.
			while (_frm.Visible)
				Application.DoEvents();
			return _frm.DialogResult;
		}

		/// <summary>
		/// Losing focus hides the popup while DialogResult stays None, so the click counts as
		/// cancelled.
		/// </summary>
		private void _frm_Deactivate(object sender, EventArgs e)
		{
			_frm.Hide();
		}

		private void _lb_MouseUp(object sender, MouseEventArgs e)
		{
			// OK only for a release inside the list, so dragging out of it and letting go does not
			// select.
			if (((Control)sender).ClientRectangle.Contains(new Point(e.X, e.Y)))
			{
				_frm.DialogResult = DialogResult.OK;
				_frm.Hide();
			}
		}

		private ListBox _lb;
		private Form _frm;
	}
}
