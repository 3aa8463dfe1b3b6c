/*
 * A panel that shows log messages in a read-only, multiline text box under a title bar with a
 * close button. AddLine can be called from any thread: it re-posts itself to the UI thread,
 * appends the message on a new line, scrolls to the end and raises LogChanged. Clicking the close
 * button raises ClickCloseButton. The text box's context menu offers Copy, which is enabled only
 * while text is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// The panel to display team log.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HTeamLogPanel : BorderedUserControl
	{
		private System.ComponentModel.IContainer components;
		private DoubleBufferedPanel _titleBar;
		private System.Windows.Forms.Label _titleLabel;
		private System.Windows.Forms.TextBox _txtLog;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem _tsmiCopy;
		private HighlightButton _btnClose;
		private System.EventHandler _clickCloseButton;
		private System.EventHandler _logChanged;

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The context menu strip is created with this container, so disposing the container
			// disposes the menu too.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			_titleBar = new DoubleBufferedPanel();
			_titleLabel = new Label();
			_txtLog = new TextBox();
			contextMenuStrip = new ContextMenuStrip(components);
			_tsmiCopy = new ToolStripMenuItem();
			_titleBar.SuspendLayout();
			contextMenuStrip.SuspendLayout();
			SuspendLayout();
			_titleBar.Controls.Add(_titleLabel);
			_titleBar.Dock = DockStyle.Top;
			_titleBar.DoubleBufferEnabled = false;
			_titleBar.Location = new Point(0, 0);
			_titleBar.Name = "_titleBar";
			_titleBar.Padding = new Padding(3, 0, 0, 0);
			_titleBar.Size = new Size(269, 20);
			_titleBar.TabIndex = 0;
			_titleBar.Paint += _titleBar_Paint;
			_titleLabel.BackColor = Color.Transparent;
			_titleLabel.Dock = DockStyle.Left;
			_titleLabel.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			_titleLabel.Location = new Point(3, 0);
			_titleLabel.Name = "_titleLabel";
			_titleLabel.Size = new Size(130, 20);
			_titleLabel.TabIndex = 0;
			_titleLabel.Text = "Team Log";
			_titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			_txtLog.BackColor = SystemColors.Window;
			_txtLog.ContextMenuStrip = contextMenuStrip;
			_txtLog.Dock = DockStyle.Fill;
			_txtLog.Location = new Point(0, 20);
			_txtLog.Multiline = true;
			_txtLog.Name = "_txtLog";
			_txtLog.ReadOnly = true;
			_txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			_txtLog.Size = new Size(269, 371);
			_txtLog.TabIndex = 1;
			_txtLog.WordWrap = false;
			contextMenuStrip.Items.AddRange(new ToolStripItem[]
			{
				_tsmiCopy
			});
			contextMenuStrip.Name = "contextMenuStrip";
			contextMenuStrip.Size = new Size(103, 26);
			contextMenuStrip.ItemClicked += contextMenuStrip_ItemClicked;
			contextMenuStrip.Opening += contextMenuStrip_Opening;
			_tsmiCopy.Image = Resources.Copy;
			_tsmiCopy.Name = "_tsmiCopy";
			_tsmiCopy.Size = new Size(102, 22);
			_tsmiCopy.Text = "Copy";
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(_txtLog);
			Controls.Add(_titleBar);
			Name = "D2HTeamLogPanel";
			base.Padding = new Padding(0);
			base.Size = new Size(269, 391);
			_titleBar.ResumeLayout(false);
			contextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Occurs when Close button was cliked.
		/// </summary>
		public event EventHandler ClickCloseButton
		{
			// Synchronized locks on the instance, so concurrent subscribes and unsubscribes cannot
			// lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_clickCloseButton = (EventHandler)Delegate.Combine(_clickCloseButton, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_clickCloseButton = (EventHandler)Delegate.Remove(_clickCloseButton, value);
			}
		}

		/// <summary>
		/// Occurs when the log is changed.
		/// </summary>
		public event EventHandler LogChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_logChanged = (EventHandler)Delegate.Combine(_logChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_logChanged = (EventHandler)Delegate.Remove(_logChanged, value);
			}
		}

		public D2HTeamLogPanel()
		{
			InitializeComponent();
			// The designer label is hidden, and its text and font move to the title bar, which is
			// painted through Renderer.
			_titleBar.Text = _titleLabel.Text;
			_titleBar.Font = _titleLabel.Font;
			_titleLabel.Visible = false;
			// The close button is created here rather than in InitializeComponent, so it is docked
			// right inside the title bar.
			_btnClose = new HighlightButton(Resources.DragTabBtnClose);
			_btnClose.BackColor = Color.Transparent;
			_btnClose.Dock = DockStyle.Right;
			_titleBar.Controls.Add(_btnClose);
			_btnClose.Click += _btnClose_Click;
		}

		public void AddLine(string message)
		{
			// Off the UI thread, the call is queued with BeginInvoke and this call returns at
			// once; the queued call then takes the normal path below.
			if (this.InvokeRequired)
			{
				//UI thread is necessary to avoid crash
				this.BeginInvoke((MethodInvoker)delegate()
				{
					AddLine(message);
				});

				return;
			}

			// Null or empty messages add nothing and raise no LogChanged.
			if (string.IsNullOrEmpty(message))
			{
				return;
			}

			// The CRLF goes only between lines, so there is no leading blank line: "" then "a"
			// gives "a", and then "b" gives "a\r\nb".
			if (!string.IsNullOrEmpty(_txtLog.Text))
			{
				_txtLog.Text += "\r\n";
			}
			_txtLog.Text += message;

			// The message is non-empty here, so Length - 1 is at least 0; placing the caret on the
			// last character lets ScrollToCaret show the newest line.
			_txtLog.SelectionStart = _txtLog.Text.Length - 1;
			_txtLog.ScrollToCaret();

			OnLogChanged(EventArgs.Empty);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Keeps every base style bit and ORs one more extended window style flag on top.
				cp.ExStyle |= 33554432;
				return cp;
			}
		}

		/// <summary>
		/// Raises the <see cref="E:ClickCloseButton" /> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected virtual void OnClickCloseButton(EventArgs e)
		{
			if (_clickCloseButton != null)
			{
				_clickCloseButton(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="E:LogChanged" /> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected virtual void OnLogChanged(EventArgs e)
		{
			if (_logChanged != null)
			{
				_logChanged(this, e);
			}
		}

		private void _titleBar_Paint(object sender, PaintEventArgs e)
		{
			Renderer.RenderNavigationLabel(e.Graphics, _titleBar, false, false);
		}

		private void _btnClose_Click(object sender, EventArgs e)
		{
			OnClickCloseButton(EventArgs.Empty);
		}

		private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == _tsmiCopy)
			{
				_txtLog.Copy();
			}
		}

		private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Copy is disabled when nothing is selected, so clicking it always has text to copy.
			_tsmiCopy.Enabled = !string.IsNullOrEmpty(_txtLog.SelectedText);
		}
	}
}
