/*
 * A user control holding a single image button that starts a Doc-To-Help browse dialog and reports
 * what was picked. A click repaints the button, pumps pending messages, raises BrowseClick, and
 * then calls the full Browse overload with the stored Behavior, LinkType and BrowseParametries.
 * The shorter Browse overloads fill in the stored settings or Type.Missing and forward to that
 * same method. There, a Browsing handler can supply the result instead of the dialog, and any
 * non-null result is then raised through Browsed.
 */
namespace C1.D2HML.Gui
{
	using global::DocToHelp;
	using Application = System.Windows.Forms.Application;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using C1.Util.Localization;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class BrowseButton : System.Windows.Forms.UserControl
	{

		private System.ComponentModel.IContainer components;

		private string _text;
		/// <summary>
		/// Starts as Type.Missing, the same value the overloads without a parametries argument pass
		/// on to the dialog.
		/// </summary>
		private object _browseParametries;
		private BehaviorConstants _behavior;
		private LinkTypeConstants  _linkType ;
		private System.Windows.Forms.ToolTip toolTip;
		private PropControls.ButtonWithImage button;

		public BrowseButton()
		{
			InitializeComponent();
            // Runs after InitializeComponent because it uses the components container and child
            // controls that method creates.
            C1.Util.Localization.C1Localizer.LocalizeInheritedControl(this, this.components);
			_text = UIConst.Name.Browse;
			_browseParametries = Type.Missing ;
			_linkType = LinkTypeConstants.d2hLinkDefault;
			_behavior = BehaviorConstants.d2hBehaviorNone;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(C1.D2HML.Gui.BrowseButton));
            this.button = new PropControls.ButtonWithImage();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // button
            // 
            this.button.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button.Image = ((System.Drawing.Image)(resources.GetObject("button.Image")));
            this.button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button.ImageIndent = 5;
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(96, 24);
            this.button.TabIndex = 0;
            this.button.Text = "   &Browse...";
            this.button.Click += new System.EventHandler(this.BrowseClicked);
            // 
            // BrowseButton
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.button});
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.Name = "BrowseButton";
            this.Size = new System.Drawing.Size(96, 24);
            this.ResumeLayout(false);
        }
		#endregion

		#region Events
		[Category("Behavior")]
		public event BrowsingEventHandler Browsing;

		public event BrowseEventHandler Browsed;

		[Category("Behavior")]
		public event EventHandler BrowseClick;
		#endregion

		#region Properties
		[DefaultValue(BehaviorConstants.d2hBehaviorNone)]
		[Category("Appearance")]
		public BehaviorConstants Behavior 
		{
			get { return _behavior;}
			set { _behavior = value; }
		}

		[Category("Appearance")]
		[DefaultValue(LinkTypeConstants.d2hLinkDefault)]
		public LinkTypeConstants LinkType 
		{
			get { return _linkType;}
			set { _linkType = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue(null)]
		public object BrowseParametries 
		{
			get { return _browseParametries;}
			set { _browseParametries = value; }
		}

		[DefaultValue( "   &Browse..." )]
		[Category("Appearance")]
		public string BrowseText 
		{
			get { return _text; }
			set 
			{ 
				_text = value;
				button.Text = value;
			}
		}

		[Category("Appearance")]
		public string ToolTip 
		{
			// Returns the text the setter stored, which is the localized form of the assigned
			// value, so it can differ from what was set.
			get { return toolTip.GetToolTip(button); }
			set 
			{
				toolTip.SetToolTip(button, C1Localizer.GetString(value));
			}
		}
		#endregion

		#region Public Methods
		public object Browse(IWin32Window owner, bool hideOwner)
		{
			return Browse(_behavior, _linkType, owner, Type.Missing, hideOwner);
		}

		public object Browse(IWin32Window owner, object parametries, bool hideOwner)
		{
			return Browse(_behavior, _linkType, owner, parametries, hideOwner);
		}

		public object Browse(BehaviorConstants behavior, LinkTypeConstants linkType, IWin32Window owner, bool hideOwner) 
		{
			return Browse(behavior, linkType, owner, Type.Missing, hideOwner);
		}

		public object Browse(BehaviorConstants behavior, LinkTypeConstants linkType, 
			IWin32Window owner, object parametries, bool hideOwner)
		{
			// With no running instance the call returns null at once, before Browsing is raised
			// and with nothing to dispose.
			DocToHelpInstance DocToHelp = DocToHelpInstance.GetRunningDocToHelp(true, owner);
			if (DocToHelp == null) {
				return null;
			}
			try
			{
				object retVal = null;
				if (Browsing != null) {
					// A handler may set retVal to give the result itself; any non-null value skips
					// the dialog.
					Browsing( this, ref retVal);
				}
				if (retVal == null) {
					retVal = DocToHelp.ShowDialog(behavior, linkType, owner,
						parametries, hideOwner);
				}
				// A null result from both the handler and the dialog ends the call without raising
				// Browsed.
				if (retVal == null) {
					return null;
				}
				if (Browsed != null) {
					Browsed(this, new BrowseEventArgs(retVal));
				}
				return retVal;
			}
			// Global error handling
			catch (Exception e)	{
				// Any exception from the handlers or the dialog is shown as a warning owned by
				// owner and becomes a null result.
				MessageBox.Show( owner, e.Message, UIConst.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			finally
			{
				// Runs on every path through the try, including early returns and caught
				// exceptions, so the instance obtained above is always released.
				DocToHelp.Dispose();
			}
		}
		#endregion

		#region Private Methods
		private void BrowseClicked(object sender, System.EventArgs e)
		{
			// For VB6 Mouse-Lock:
			((Button)sender).Invalidate();
			// Handling pending messages lets the invalidated button repaint before the dialog
			// blocks.
			Application.DoEvents();
			if (BrowseClick != null)
				this.BrowseClick(sender,e);

			// The return value is dropped here, so click-driven results reach callers only through
			// the Browsed event.
			this.Browse( _behavior, _linkType,this.ParentForm, _browseParametries , true) ;
		}
		#endregion
	}
}
