/*
 * Keeps four spinners for left, top, width and height in step with the shown window's Bounds, in
 * both directions. Editing a spinner writes a whole rectangle to the window through ChangeBounds.
 * A BoundsChanged event from the window refills the spinners through WindowBounds. The shared
 * _loading flag makes ChangeBounds ignore spinner changes made by code, so values are not written
 * back to the window. SetWindow moves the BoundsChanged subscription from the old window to the
 * new one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Window position base.
	/// </summary>
	public class WindowPropertiesPosition : WindowPropertiesBase
	{
		#region Member data

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Position-related properties grouping box.
		/// </summary>
		protected CollapsibleGroupBox groupBoxPosition;

		/// <summary>
		/// The height of the window.
		/// </summary>
		protected NumericUpDown _updownHeight;

		/// <summary>
		/// Height label.
		/// </summary>
		protected Label labelHeight;

		/// <summary>
		/// The width of the window.
		/// </summary>
		protected NumericUpDown _updownWidth;

		/// <summary>
		/// Width label.
		/// </summary>
		protected Label labelWidth;

		/// <summary>
		/// The window's top position.
		/// </summary>
		protected NumericUpDown _updownTop;

		/// <summary>
		/// Window Top Position label.
		/// </summary>
		protected Label labelTop;

		/// <summary>
		/// The window's left position.
		/// </summary>
		protected NumericUpDown _updownLeft;

		/// <summary>
		/// Window left position label.
		/// </summary>
		protected Label labelLeft;

		#endregion

		#region Construction and Initialization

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
		/// Initializes the designer-created controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxPosition = new DocToHelpUI.CollapsibleGroupBox();
			this._updownHeight = new System.Windows.Forms.NumericUpDown();
			this.labelHeight = new System.Windows.Forms.Label();
			this._updownWidth = new System.Windows.Forms.NumericUpDown();
			this.labelWidth = new System.Windows.Forms.Label();
			this._updownTop = new System.Windows.Forms.NumericUpDown();
			this.labelTop = new System.Windows.Forms.Label();
			this._updownLeft = new System.Windows.Forms.NumericUpDown();
			this.labelLeft = new System.Windows.Forms.Label();
			this.groupBoxBase.SuspendLayout();
			this.groupBoxPosition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._updownHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._updownWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._updownTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._updownLeft)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxPosition
			// 
			this.groupBoxPosition.Controls.Add(this._updownHeight);
			this.groupBoxPosition.Controls.Add(this.labelHeight);
			this.groupBoxPosition.Controls.Add(this._updownWidth);
			this.groupBoxPosition.Controls.Add(this.labelWidth);
			this.groupBoxPosition.Controls.Add(this._updownTop);
			this.groupBoxPosition.Controls.Add(this.labelTop);
			this.groupBoxPosition.Controls.Add(this._updownLeft);
			this.groupBoxPosition.Controls.Add(this.labelLeft);
			this.groupBoxPosition.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxPosition.Location = new System.Drawing.Point(0, 52);
			this.groupBoxPosition.Name = "groupBoxPosition";
			this.groupBoxPosition.Size = new System.Drawing.Size(304, 129);
			this.groupBoxPosition.TabIndex = 3;
			this.groupBoxPosition.TabStop = false;
			this.groupBoxPosition.Text = "Position";
			// 
			// _updownHeight
			// 
			this._updownHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._updownHeight.Location = new System.Drawing.Point(133, 98);
			this._updownHeight.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this._updownHeight.Name = "_updownHeight";
			this._updownHeight.Size = new System.Drawing.Size(165, 20);
			this._updownHeight.TabIndex = 7;
			this._updownHeight.ValueChanged += new System.EventHandler(this.ChangeBounds);
			// 
			// labelHeight
			// 
			this.labelHeight.AutoSize = true;
			this.labelHeight.Location = new System.Drawing.Point(17, 100);
			this.labelHeight.Name = "labelHeight";
			this.labelHeight.Size = new System.Drawing.Size(41, 13);
			this.labelHeight.TabIndex = 6;
			this.labelHeight.Text = "Height:";
			// 
			// _updownWidth
			// 
			this._updownWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._updownWidth.Location = new System.Drawing.Point(133, 72);
			this._updownWidth.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this._updownWidth.Name = "_updownWidth";
			this._updownWidth.Size = new System.Drawing.Size(165, 20);
			this._updownWidth.TabIndex = 5;
			this._updownWidth.ValueChanged += new System.EventHandler(this.ChangeBounds);
			// 
			// labelWidth
			// 
			this.labelWidth.AutoSize = true;
			this.labelWidth.Location = new System.Drawing.Point(17, 74);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new System.Drawing.Size(38, 13);
			this.labelWidth.TabIndex = 4;
			this.labelWidth.Text = "Width:";
			// 
			// _updownTop
			// 
			this._updownTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._updownTop.Location = new System.Drawing.Point(133, 46);
			this._updownTop.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this._updownTop.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
			this._updownTop.Name = "_updownTop";
			this._updownTop.Size = new System.Drawing.Size(165, 20);
			this._updownTop.TabIndex = 3;
			this._updownTop.ValueChanged += new System.EventHandler(this.ChangeBounds);
			// 
			// labelTop
			// 
			this.labelTop.AutoSize = true;
			this.labelTop.Location = new System.Drawing.Point(17, 48);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(29, 13);
			this.labelTop.TabIndex = 2;
			this.labelTop.Text = "Top:";
			// 
			// _updownLeft
			// 
			this._updownLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._updownLeft.Location = new System.Drawing.Point(133, 20);
			this._updownLeft.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this._updownLeft.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
			this._updownLeft.Name = "_updownLeft";
			this._updownLeft.Size = new System.Drawing.Size(165, 20);
			this._updownLeft.TabIndex = 1;
			this._updownLeft.ValueChanged += new System.EventHandler(this.ChangeBounds);
			// 
			// labelLeft
			// 
			this.labelLeft.AutoSize = true;
			this.labelLeft.Location = new System.Drawing.Point(17, 22);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(28, 13);
			this.labelLeft.TabIndex = 0;
			this.labelLeft.Text = "Left:";
			// 
			// WindowPropertiesPosition
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxPosition);
			this.Name = "WindowPropertiesPosition";
			this.Controls.SetChildIndex(this.groupBoxBase, 0);
			this.Controls.SetChildIndex(this.groupBoxPosition, 0);
			this.groupBoxBase.ResumeLayout(false);
			this.groupBoxBase.PerformLayout();
			this.groupBoxPosition.ResumeLayout(false);
			this.groupBoxPosition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._updownHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._updownWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._updownTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._updownLeft)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public WindowPropertiesPosition()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets a value indicating whether [position group collapsed].
		/// </summary>
		/// <value><c>true</c> if [position group collapsed]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool PositionGroupCollapsed
		{
			get { return this.groupBoxPosition.Collapsed; }
			set { this.groupBoxPosition.Collapsed = value; }
		}

		/// <summary>
		/// Gets or sets the window bounds.
		/// </summary>
		/// <value>The window bounds.</value>
		protected Rectangle WindowBounds
		{
			// The spinner ranges (±1,000,000,000 for left and top, 0 to 1,000,000,000 for size)
			// fit in an int, so these casts cannot overflow.
			get { return new Rectangle( (int)_updownLeft.Value, (int)_updownTop.Value, (int)_updownWidth.Value, (int)_updownHeight.Value); }
			set
			{
				// Without the flag, setting X alone would fire ChangeBounds and write a rectangle
				// with the new X but the old Y, width and height.
				_loading = true;
				_updownLeft.Value = value.X;
				_updownTop.Value = value.Y;
				_updownWidth.Value = value.Width;
				_updownHeight.Value = value.Height;
				_loading = false;

			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Loads the window data.
		/// </summary>
		public override void LoadWindowData()
		{
			base.LoadWindowData();

			// The base method sets Enabled to false when there is no window, so this return keeps
			// the reads below from dereferencing a null window.
			if (!this.Enabled) { return; }

			_loading = true;

			D2HWindow window = this.Window;
			_updownLeft.Value = window.Left;
			_updownTop.Value = window.Top;
			_updownWidth.Value = window.Width;
			_updownHeight.Value = window.Height;

			_loading = false;
		}

		/// <summary>
		/// Saves the window data.
		/// </summary>
		/// <returns></returns>
		public override bool SaveWindowData()
		{
			// The name is saved first; if the window rejects it, the bounds are not saved.
			if (!base.SaveWindowData()) { return false; }

			D2HWindow window = this.Window;
			if (window == null) { return true; }

			window.Bounds = new Rectangle(Convert.ToInt32(_updownLeft.Value), Convert.ToInt32(_updownTop.Value), Convert.ToInt32(_updownWidth.Value), Convert.ToInt32(_updownHeight.Value));

			return true;
		}

		/// <summary>
		/// Sets the window.
		/// </summary>
		/// <param name="window">The window.</param>
		protected override void SetWindow(D2HWindow window)
		{
			// Detaching from the old window first keeps its later bounds changes from overwriting
			// the spinners for the new window.
			if (_window != null) { _window.BoundsChanged -= new EventHandler(this._window_BoundsChanged); }
			// LoadWindowData runs inside this call and fills the spinners before the new
			// subscription is made.
			base.SetWindow(window);
			if (window != null) { window.BoundsChanged += new EventHandler(this._window_BoundsChanged); }
		}

		/// <summary>
		/// Resets the property controls.
		/// </summary>
		protected override void Reset()
		{
			// The base EnabledChanged handler calls this with _loading set, so zeroing the
			// spinners does not write to a window.
			base.Reset();

			_updownLeft.Value = 0;
			_updownTop.Value = 0;
			_updownWidth.Value = 0;
			_updownHeight.Value = 0;
		}

		#endregion

		#region Event handlers

		private void ChangeBounds(object sender, EventArgs e)
		{
			if (_loading) { return; }
			if (_window == null) { return; }
			// One spinner change writes all four values: changing width from 400 to 500 sets
			// Bounds to (Left, Top, 500, Height).
			_window.Bounds = this.WindowBounds;
		}

		private void _window_BoundsChanged(object sender, EventArgs e) { this.WindowBounds = _window.Bounds;	}


		#endregion

	}
}
