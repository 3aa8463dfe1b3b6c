using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// A scaled-down picture of a help window on the picture of the screen in the windows dialog:
	/// placed and sized as the window is for the target previewed, with its caption, its
	/// navigation pane and its buttons. Moving or sizing the picture moves or sizes the window.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HWindowPreviewForm : Form
	{
		private D2HWindow	_window;
		private D2HTarget	_target;
		private SizeF		_factor = new SizeF(1, 1);
		private bool		_canPreview;
		private bool		_placing;

		/// <summary>
		/// Raised when the author activates the picture.
		/// </summary>
		public event EventHandler PreviewActivated;

		/// <summary>
		/// Raised when the author closes the picture; the dialog may cancel it.
		/// </summary>
		public event FormClosingEventHandler PreviewClosing;

		public D2HWindowPreviewForm(D2HWindow window)
		{
			_window = window;
			TopLevel = false;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowIcon = false;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			BackColor = SystemColors.Window;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
			_window.BoundsChanged += new EventHandler(_window_Changed);
			_window.NameChanged += new EventHandler(_window_Changed);
		}

		#region properties

		/// <summary>
		/// The help window pictured.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HWindow Window
		{
			get { return _window; }
		}

		/// <summary>
		/// Whether the picture is shown for the current target.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanPreview
		{
			get { return _canPreview; }
			set { _canPreview = value; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Sets the ratio of the picture of the screen to the screen.
		/// </summary>
		public void Rescale(SizeF factor)
		{
			_factor = factor;
			UpdatePlacement();
		}

		/// <summary>
		/// Shows the window as it is for a target.
		/// </summary>
		public void Preview(D2HTarget target)
		{
			_target = target;
			if (!_canPreview || target == null)
			{
				Hide();
				return;
			}
			_window.Target = target;
			UpdatePlacement();
			Show();
			Invalidate();
		}

		/// <summary>
		/// Brings the picture to the front as the active one.
		/// </summary>
		public void SetActive()
		{
			ShowIcon = true;
			BringToFront();
			Activate();
		}

		#endregion

		#region overrides

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (PreviewActivated != null)
				PreviewActivated(this, e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (PreviewActivated != null)
				PreviewActivated(this, e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (PreviewClosing != null && e.CloseReason == CloseReason.UserClosing)
				PreviewClosing(this, e);
			base.OnFormClosing(e);
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			StoreBounds();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			StoreBounds();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_window.BoundsChanged -= new EventHandler(_window_Changed);
				_window.NameChanged -= new EventHandler(_window_Changed);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Draws the navigation pane (tri-pane windows) and a row with the window's buttons.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_target == null)
				return;
			Graphics g = e.Graphics;
			Rectangle rc = ClientRectangle;
			string buttons = GetButtons();
			if (buttons.Length > 0)
			{
				Rectangle bar = new Rectangle(rc.Left, rc.Top, rc.Width, Math.Min(rc.Height, Font.Height + 4));
				g.FillRectangle(SystemBrushes.Control, bar);
				g.DrawString(buttons, Font, SystemBrushes.ControlText, bar.Left + 2, bar.Top + 2);
				rc = new Rectangle(rc.Left, bar.Bottom, rc.Width, rc.Height - bar.Height);
			}
			if (_target.Type == TargetType.HtmlHelp && _window.TriPaneWindow && !_window.HideNavigationPane)
			{
				int width = Math.Min(rc.Width / 2, (int)(_window.NavigationPaneWidth * _factor.Width));
				Rectangle nav = new Rectangle(rc.Left, rc.Top, width, rc.Height);
				g.FillRectangle(SystemBrushes.ControlLight, nav);
				g.DrawLine(SystemPens.ControlDark, nav.Right, nav.Top, nav.Right, nav.Bottom);
			}
		}

		#endregion

		#region private

		private string GetButtons()
		{
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
			if (_target.Type == TargetType.WinHelp)
			{
				if (_window.ShowContentsButton) names.Add("Contents");
				if (_window.ShowIndexButton) names.Add("Index");
				if (_window.ShowFindButton) names.Add("Find");
				if (_window.ShowBackButton) names.Add("Back");
				if (_window.ShowPrintButton) names.Add("Print");
				if (_window.ShowBrowseButtons) names.Add("<< >>");
			}
			else if (_target.Type == TargetType.HtmlHelp)
			{
				if (_window.ShowHideShowButton) names.Add("Hide");
				if (_window.ShowLocateButton) names.Add("Locate");
				if (_window.ShowBackButton) names.Add("Back");
				if (_window.ShowForwardButton) names.Add("Forward");
				if (_window.ShowStopButton) names.Add("Stop");
				if (_window.ShowRefreshButton) names.Add("Refresh");
				if (_window.ShowHomeButton) names.Add("Home");
				if (_window.ShowPrintButton) names.Add("Print");
				if (_window.ShowOptionsButton) names.Add("Options");
			}
			return string.Join(" ", names.ToArray());
		}

		/// <summary>
		/// Places the picture at the window's bounds scaled to the picture of the screen.
		/// </summary>
		private void UpdatePlacement()
		{
			// the window's values are read for the target previewed: none before the first Preview
			if (_placing || _target == null)
				return;
			_placing = true;
			try
			{
				// only WinHelp and HTML Help windows have a caption of their own
				bool caption = _target.Type == TargetType.WinHelp || _target.Type == TargetType.HtmlHelp;
				Text = !caption || string.IsNullOrEmpty(_window.Caption) ? _window.Name : _window.Caption;
				Rectangle b = _window.AbsoluteBounds;
				Bounds = new Rectangle((int)(b.X * _factor.Width), (int)(b.Y * _factor.Height),
					Math.Max(1, (int)(b.Width * _factor.Width)), Math.Max(1, (int)(b.Height * _factor.Height)));
			}
			finally
			{
				_placing = false;
			}
		}

		/// <summary>
		/// The author moved or sized the picture: the window takes the bounds, scaled back.
		/// </summary>
		private void StoreBounds()
		{
			if (_placing || !Visible || _factor.Width <= 0 || _factor.Height <= 0)
				return;
			_placing = true;
			try
			{
				_window.AbsoluteBounds = new Rectangle((int)(Left / _factor.Width), (int)(Top / _factor.Height),
					(int)(Width / _factor.Width), (int)(Height / _factor.Height));
			}
			finally
			{
				_placing = false;
			}
		}

		private void _window_Changed(object sender, EventArgs e)
		{
			UpdatePlacement();
			Invalidate();
		}

		#endregion
	}
}
