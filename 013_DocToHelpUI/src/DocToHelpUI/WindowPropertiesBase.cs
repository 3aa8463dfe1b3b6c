using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Windows-specific base class used to pass common windows properties to a <see cref="WindowPropertiesBase"/>.
	/// </summary>
	[ToolboxItem(false)]
	public class WindowPropertiesBase : UserControl
	{
		#region Member data

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The "base" group box containing basic window properties.
		/// </summary>
		protected CollapsibleGroupBox groupBoxBase;

		/// <summary>
		/// The tree node currently in focus.
		/// </summary>
		protected TreeNode _node;

		/// <summary>
		/// The window currently displayed.
		/// </summary>
		protected D2HWindow _window;

		/// <summary>
		/// The form target.
		/// </summary>
		protected D2HTarget _target;

		/// <summary>
		/// Flag set when data is inserted into controls.
		/// </summary>
		protected bool _loading;

		/// <summary>
		/// The name of the window.
		/// </summary>
		protected TextBox _txtName;

		/// <summary>
		/// Window name label.
		/// </summary>
		protected Label labelName;

		#endregion

		#region Construction and initialization

		/// <summary>
		/// Resource cleanup. Called when the form is disposed.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> dispose all resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initializes the individual controls created in the visual designer.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxBase = new DocToHelpUI.CollapsibleGroupBox();
			this._txtName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.groupBoxBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxBase
			// 
			this.groupBoxBase.Controls.Add(this._txtName);
			this.groupBoxBase.Controls.Add(this.labelName);
			this.groupBoxBase.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxBase.Location = new System.Drawing.Point(0, 0);
			this.groupBoxBase.Name = "groupBoxBase";
			this.groupBoxBase.Size = new System.Drawing.Size(304, 48);
			this.groupBoxBase.TabIndex = 1;
			this.groupBoxBase.TabStop = false;
			this.groupBoxBase.Text = "Basic";
			// 
			// _txtName
			// 
			this._txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._txtName.Location = new System.Drawing.Point(133, 19);
			this._txtName.MaxLength = 255;
			this._txtName.Name = "_txtName";
			this._txtName.Size = new System.Drawing.Size(165, 20);
			this._txtName.TabIndex = 1;
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(17, 22);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 13);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name:";
			// 
			// WindowPropertiesBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.groupBoxBase);
			this.Name = "WindowPropertiesBase";
			this.Size = new System.Drawing.Size(304, 359);
			this.EnabledChanged += new System.EventHandler(this.WindowPropertiesBase_EnabledChanged);
			this.groupBoxBase.ResumeLayout(false);
			this.groupBoxBase.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowPropertiesBase"/> class.
		/// </summary>
		public WindowPropertiesBase()
		{
			this.InitializeComponent();

			// Cancelling validation keeps focus in the name box until the window accepts the name.
			this._txtName.Validating += new CancelEventHandler(this._txtName_Validating);
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets the main form.
		/// </summary>
		/// <value>The main form.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HMainForm MainForm { get { return (this.TopLevelControl as D2HBaseForm) != null ? ((D2HBaseForm)this.TopLevelControl).MainForm : null; } }

		/// <summary>
		/// Gets or sets the selected tree node.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNode SelectedNode
		{
			get { return _node; }
			set
			{
				_node = value;

				// A node whose Tag is not a D2HWindow counts as no selection, which disables and
				// clears the panel.
				this.Window = value != null ? value.Tag as D2HWindow : null;
			}
		}

		/// <summary>
		/// Gets or sets the window.
		/// </summary>
		/// <value>The window.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HWindow Window
		{
			get { return _window; }
			set { this.SetWindow(value); }
		}

		/// <summary>
		/// Gets or sets the target.
		/// </summary>
		/// <value>The target.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HTarget Target
		{
			get { return _target; }
			set { _target = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [basic group collapsed].
		/// </summary>
		/// <value><c>true</c> if [basic group collapsed]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BasicGroupCollapsed
		{
			get { return this.groupBoxBase.Collapsed; }
			set { this.groupBoxBase.Collapsed = value; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Loads the window data.
		/// </summary>
		public virtual void LoadWindowData()
		{
			// Derived handlers check this flag so that filling the controls does not write their
			// values back into the window.
			_loading = true;
			D2HWindow window = this.Window;

			if (window == null)
			{
				// Disabling raises EnabledChanged, which calls Reset. The event fires only when
				// Enabled actually changes.
				this.Enabled = false;
			}
			else
			{
				// The window takes the current target here. Target must therefore be set before
				// SelectedNode or Window, because both load at once.
				window.Target = _target;
				this._txtName.Text = window.Name;

				this.Enabled = true;
			}

			_loading = false;
		}

		/// <summary>
		/// Saves the window data.
		/// </summary>
		/// <returns></returns>
		public virtual bool SaveWindowData() { return this.UpdateWindowName(); }

		#endregion

		#region Protected methods

		/// <summary>
		/// Sets the window.
		/// </summary>
		/// <param name="window">The window.</param>
		protected virtual void SetWindow(D2HWindow window)
		{
			_window = window;
			this.LoadWindowData();
		}

		/// <summary>
		/// Clears all the form's controls.
		/// </summary>
		protected virtual void Reset()
		{
			this._txtName.Text = string.Empty;
		}

		#endregion

		#region Event handlers

		private void _txtName_Validating(object sender, CancelEventArgs e){ e.Cancel = !this.UpdateWindowName(); }

		private void WindowPropertiesBase_EnabledChanged(object sender, EventArgs e)
		{
			// EnabledChanged also fires when a parent is disabled while a window is still shown.
			// The flag stops Reset's cleared values from reaching that window.
			_loading = true;
			if (!this.Enabled) { this.Reset(); }
			_loading = false;
		}

		#endregion

		#region Private methods

		private bool UpdateWindowName()
		{
			D2HWindow window = this.Window;
			// With no window there is nothing to save, so this counts as success and lets
			// validation and saving pass.
			if (window == null) { return true; }

			try
			{
				// The Name setter may throw to reject a name. The message is then shown and false
				// is returned so callers stop.
				window.Name = _txtName.Text;
				return true;
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

		#endregion Private methods
	}
}
