/*
 * Shows a whitespace-separated condition expression as a flowing run of auto-sized labels, one per
 * word, all painted through a shared renderer. Assigning Text clears every label and the hover,
 * pressed and highlight state, then rebuilds from the new string, so reading Text gives the words
 * joined by single spaces. When AllowSelection is on, each label gets mouse handlers, and the
 * arrow, Home and End keys move a single pressed label. Up and Down pick the label on the
 * neighbouring visual line whose centre is horizontally closest.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	[System.ComponentModel.ToolboxItem(false)]
	public class D2HAdvancedConditionView : FlowLayoutPanel
	{
		private Control _hit;
		private Control _pressed;
		private Office2007Renderer _renderer;
		private bool _allowSelection;
		/// <summary>
		/// Labels drawn highlighted even when not hovered; filled only by AddExpressionItem and
		/// emptied whenever Text is reassigned.
		/// </summary>
		private List<Control> _highlights = new List<Control>();

		public D2HAdvancedConditionView()
		{
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public Office2007Renderer Renderer
		{
			get
			{
				if (_renderer == null)
					return Office2007Renderer.DefaultRenderer;

				return _renderer;
			}
			set
			{
				_renderer = value;
			}
		}

		public bool AllowSelection
		{
			get { return _allowSelection; }
			set
			{
				_allowSelection = value;
				// Reassigning the current text rebuilds every label, so the new flag decides which
				// labels get mouse handlers and which are highlighted.
				Text = Text;	// force re-laying out of controls
			}
		}

		public void Add(string text)
		{
			if (string.IsNullOrEmpty(text))
				return;

			this.SuspendLayout();
			// Split() with no arguments breaks on any whitespace, so doubled spaces yield empty
			// entries that are skipped below; for example "A  and B" gives A, empty, and, B, and
			// builds three labels.
			foreach (string entry in text.Split())
			{
				if (entry != string.Empty)
					AddExpressionItem(entry, CanHighlight(entry));
			}

			this.ResumeLayout();
		}

		public override string Text 
		{
			get
			{
				string total = string.Empty;
				foreach (Control control in Controls)
					total += control.Text + " ";

				return total.Trim();
			}
			set
			{
				_hit = null;
				_pressed = null;
				_highlights.Clear();
				Controls.Clear();

				Add(value);
			}
		}

		private void control_Paint(object sender, PaintEventArgs e)
		{
			Control control = sender as Control;
			// A label looks highlighted while hovered, or when it was marked as a keyword when it
			// was created.
			bool highlight = control == _hit || _highlights.Contains(control);
			Renderer.RenderLabel(e.Graphics, control, true, control == _pressed, highlight);
		}

		private bool CanHighlight(string entry)
		{
			// With selection enabled no keyword highlighting is used, so hover is the only
			// highlight; otherwise OR and AND match in any letter case.
			if (_allowSelection)
				return false;
	
			return entry.ToUpper() == "OR" || entry.ToUpper() == "AND";
		}

		private void AddExpressionItem(string text, bool higlight)
		{
			Label label = new Label();

			label.AutoSize = true;
			label.Margin = new Padding(5, 5, 0, 0);
			label.Padding = new Padding(3);
			label.Text = text;

			label.Paint += new PaintEventHandler(control_Paint);

			if (higlight)
				_highlights.Add(label);

			if (_allowSelection)
			{
				label.MouseEnter += new System.EventHandler(control_MouseEnter);
				label.MouseLeave += new System.EventHandler(control_MouseLeave);
				label.MouseClick += new MouseEventHandler(control_MouseClick);
			}
			
			Controls.Add(label);
			ScrollControlIntoView(label);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			// A click on the panel itself, outside any label, clears the pressed label.
			PressedControl = null;
			base.OnMouseClick(e);
		}

		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			// Without selection, or with no labels, keys go straight to the base handling; the
			// Home and End cases below need at least one label.
			if (!_allowSelection || Controls.Count == 0)
			{
				base.OnPreviewKeyDown(e);
				return;
			}

			switch(e.KeyCode)
			{
				case Keys.Left:
					{
						PressedControl = GetPreviousControl(PressedControl);
						break;
					}
				case Keys.Right:
					{
						PressedControl = GetNextControl(PressedControl);
						break;
					}
				case Keys.Up:
					{
						// Up and Down keep the current label when nothing is pressed or there is
						// no line in that direction.
						Control control = GetNearYControl(PressedControl, false);
						if (control != null)
							PressedControl = control; 
						break;
					}
				case Keys.Down:
					{
						Control control = GetNearYControl(PressedControl, true);
						if (control != null)
							PressedControl = control; 
						break;
					}
				case Keys.Home:
					{
						PressedControl = Controls[0];
						break;
					}
				case Keys.End:
					{
						PressedControl= Controls[Controls.Count - 1];
						break;
					}
			}

			base.OnPreviewKeyDown(e);
		}

		private void control_MouseEnter(object sender, System.EventArgs e)
		{
			_hit = sender as Control;
			_hit.Invalidate(); 
		}

		private void control_MouseLeave(object sender, System.EventArgs e)
		{
			if (_hit != null)
			{
				_hit.Invalidate();
				_hit = null;
			}
		}

		private void control_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PressedControl = sender as Control;
		}

		private Control PressedControl
		{
			get { return _pressed;}
			set
			{
				// If a different label was pressed before, or the new value is null, the whole
				// panel and its children repaint so the old label loses its pressed look;
				// otherwise repainting the new label alone is enough, as when the same label is
				// clicked twice.
				bool isLastPressedNotNull = _pressed != null && _pressed != value;
				_pressed = value;

				if(_pressed != null && !isLastPressedNotNull)
					_pressed.Invalidate();
				else
					Invalidate(true);

				if (_pressed != null)
					ScrollControlIntoView(_pressed);	// make sure control is visible
			}
		}

		/// <summary>
		/// With nothing pressed, Left starts from the last label and Right from the first.
		/// </summary>
		private Control GetPreviousControl(Control control)
		{
			if (control != null)
				return GetNextControl(control, false);

			return Controls[Controls.Count - 1];
		}

		private Control GetNextControl(Control control)
		{
			if (control != null)
				return GetNextControl(control, true);

			return Controls[0];
		}

		private Control GetNearYControl(Control control, bool forward)
		{
			if (control == null)
				return null;

			// determine next line
			Control next = GetNextLineControl(control, forward);
			if (next == null)
				return null;

			// get all controls on that line and return the next control that is close
			List<Control> controls = GetLineControls(next, forward);
			// Example: on a line at Top 5, B spans x 50 to 90 (centre 70), and the next line holds
			// C at 5 to 60 (centre 32) and D at 65 to 100 (centre 82); Down from B reaches C
			// first, collects C and D, and picks D, 12 away against 38.
			return GetNearXControl(control.Left + control.Width/2, controls);
		}

		private Control GetNextLineControl(Control control, bool forward)
		{
			// first skip past the current line
			int y = control.Top;
			while (control != null)
			{
				// Walks in tab order until Top changes, so it relies on labels of one visual line
				// sharing the same Top.
				if (control.Top != y)
					break;

				control = GetNextControl(control, forward);
			}

			return control;
		}

		private List<Control> GetLineControls(Control control, bool forward)
		{
			int y = control.Top;
			List<Control> controls = new List<Control>();

			while (control != null)
			{
				if (control.Top != y)
					break;

				controls.Add(control);
				control = GetNextControl(control, forward);
			}

			return controls;
		}

		private Control GetNearXControl(int x, List<Control> controls)
		{
			// Starting at the panel width means a line whose centres are all at least that far
			// away yields null; on equal distances the first control in the list wins.
			int dist = Width;
			Control closest = null;
			int curDist;

			foreach (Control control in controls)
			{
				curDist = System.Math.Abs(x - (control.Left + control.Width/2));
				if (curDist < dist)
				{
					closest = control;
					dist = curDist;
				}
			}

			return closest;
		}
	}
}
