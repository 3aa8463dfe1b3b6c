/*
 * Lets the user edit breadcrumb settings bound to rows of a Data set and enables or disables
 * controls to match those choices. The designer binds the controls to a private Data instance, and
 * SetBindings later moves those bindings to the caller's Data. On Load the control applies
 * platform text, hands the style labels and buttons to a FontPanel, then sets enabled states from
 * the current checkbox values. The CheckedChanged handlers keep those states in step afterwards.
 */
using System;
using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
	public partial class ucBreadcrumbs : System.Windows.Forms.UserControl, IBindableUserControl
	{
		public ucBreadcrumbs()
		{
			InitializeComponent();

			_platform = PlatformConstants.d2hPlatformHTML;
		}

		private PlatformConstants _platform;

		/// <summary>
		/// Read during Load, so it must be set before the control loads; the constructor defaults
		/// it to HTML.
		/// </summary>
		internal PlatformConstants Platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		private void setBindings( Control ctrl, Data Properties )
		{
			// Walks the control tree recursively and replaces each binding whose source is the
			// designer's properties instance with one on the new Data, keeping the bound property
			// and member. The inner loop runs backwards because RemoveAt shifts later bindings
			// down.
			for( int nCtrl = 0; nCtrl < ctrl.Controls.Count; nCtrl++ )
			{
				Control ctrlChild = ctrl.Controls[nCtrl];
		
				for( int nProp = ctrlChild.DataBindings.Count - 1; nProp >= 0; nProp-- )
				{
					if( ctrlChild.DataBindings[nProp].DataSource == properties )
					{
						string PropertyName = ctrlChild.DataBindings[nProp].PropertyName;
						string BindingMember = ctrlChild.DataBindings[nProp].BindingMemberInfo.BindingMember;
					
						ctrlChild.DataBindings.RemoveAt( nProp );
						ctrlChild.DataBindings.Add( new System.Windows.Forms.Binding( PropertyName, Properties, BindingMember ) );
					}
				}

				setBindings( ctrlChild, Properties );
			}
		}

		public void SetBindings( System.Windows.Forms.BindingContext BC, Data Properties )
		{
			// Does nothing when the new Data has no Breadcrumbs rows. The field is replaced only
			// after rebinding, because setBindings finds bindings by comparing against its old
			// value.
			if( Properties.Breadcrumbs.Count > 0 )
			{
				this.BindingContext = BC; //for proper Bindings
				setBindings( this, Properties );
				properties = Properties;
			}
		}

		private void SetStyleBindings()
		{
			// All six style entries share one preview label and one tooltip.
			FontPanel fPanel = new FontPanel( lblTextHeader, cbUseDefaultStyles, gbStylePreviewBox );
			fPanel.Add( "ContentsOnlyStyle", lblStyleContentsOnly, btnStyleContentsOnly, lblStylePreview, fontInfo );
			fPanel.Add( "SelectedStyle", lblStyleSelected, btnStyleSelected, lblStylePreview, fontInfo );
			fPanel.Add( "NormalStyle", lblStyleNormal, btnStyleNormal, lblStylePreview, fontInfo );
			fPanel.Add( "HoverStyle", lblStyleHover, btnStyleHover, lblStylePreview, fontInfo );
			fPanel.Add( "LabelStyle", lblStyleLabel, btnStyleLabel, lblStylePreview, fontInfo );
			fPanel.Add( "LinkSeparatorStyle", lblStyleLinkSeparator, btnStyleLinkSeparator, lblStylePreview, fontInfo );
			cbUseDefaultStyles.CheckedChanged += new System.EventHandler( cbUseDefaultStyles_CheckedChanged );
			fPanel.InitState();
		}

		private void SetBreadcrumbsState( bool state )
		{
			cbUseBreadcrumbsSeparator.Enabled = state;

			// For example, with breadcrumbs on, default styles off and include current topic off,
			// stateStyles is true but stateIncludeCurr is false, so only the selected style label
			// and button stay disabled.
			bool stateStyles		= state && !cbUseDefaultStyles.Checked;
			bool stateLabel			= state && !cbLabelInherit.Checked;
			bool stateIncludeCurr	= stateStyles && cbIncludeCurrentTopic.Checked;

			// On the HTML platform, the constructor's default, only the separator checkbox follows
			// state.
			if( _platform != PlatformConstants.d2hPlatformHTML )
			{
				cbIncludeCurrentTopic.Enabled = state;
				cbLabelInherit.Enabled = state;
				lblLinkSeparator.Enabled = state;
				txtLinkSeparator.Enabled = state;

				lblTextHeader.Enabled = state;
				cbUseDefaultStyles.Enabled = state;

				// Styles
				lblStyleContentsOnly.Enabled = stateStyles;
				lblStyleNormal.Enabled = stateStyles;
				lblStyleHover.Enabled = stateStyles;
				lblStyleLabel.Enabled = stateStyles;
				lblStyleLinkSeparator.Enabled  = stateStyles;

				btnStyleContentsOnly.Enabled = stateStyles;
				btnStyleNormal.Enabled = stateStyles;
				btnStyleHover.Enabled = stateStyles;
				btnStyleLabel.Enabled = stateStyles;
				btnStyleLinkSeparator.Enabled = stateStyles;
				lblStylePreview.Visible = stateStyles;

				lblStyleSelected.Enabled = stateIncludeCurr;
				btnStyleSelected.Enabled = stateIncludeCurr;

				//Label
				lblLabel.Enabled = stateLabel;
				txtLabel.Enabled = stateLabel;
			}
		}

		private void SetLabelState( bool state )
		{
			lblLabel.Enabled = !state;
			txtLabel.Enabled = !state;

			// Inheriting stashes the typed label in Tag and clears the box; unchecking restores
			// it, so "Home" goes to Tag and comes back, and Tag is then reset to an empty string.
			if( state )
			{
				txtLabel.Tag = txtLabel.Text;
				txtLabel.Text = "";
			}
			else
			{ 
				if( txtLabel.Tag != null ) 
					txtLabel.Text = (string)txtLabel.Tag;

				txtLabel.Tag = "";
			}
		}

		private void SetIncludeCurrentTopicState( bool state )
		{
			// Unlike SetBreadcrumbsState, this is not gated by platform or by cbUseBreadcrumbs.
			bool stateStyles		= state && !cbUseDefaultStyles.Checked;
			lblStyleSelected.Enabled = stateStyles;
			btnStyleSelected.Enabled = stateStyles;
		}

		private void SetAppearance()
		{
			// Platform text
			if( _platform != PlatformConstants.d2hPlatformHTML )
			{
				cbUseBreadcrumbs.Text = TextConstants.ShowBreadcrumbs;
			}
		}

		private void cbUseBreadcrumbs_CheckedChanged(object sender, System.EventArgs e) 
		{
			SetBreadcrumbsState( (sender as CheckBox).Checked );
		}

		private void cbLabelInherit_CheckedChanged(object sender, System.EventArgs e) 
		{
			SetLabelState( (sender as CheckBox).Checked );
		}

		private void ucBreadcrumbs_Load(object sender, System.EventArgs e)
		{
			SetAppearance();
			SetStyleBindings();
			SetBreadcrumbsState( cbUseBreadcrumbs.Checked );
		}

		private void cbIncludeCurrentTopic_CheckedChanged(object sender, System.EventArgs e)
		{
			SetIncludeCurrentTopicState( (sender as CheckBox).Checked );
		}

		private void cbUseDefaultStyles_CheckedChanged(object sender, System.EventArgs e)
		{
			if( !(sender as CheckBox).Checked )
			{
				// if we actually un-check cbUseDefaultStyles, we need to account for
				// the status of cbIncludeCurrentTopic 
				SetIncludeCurrentTopicState( cbIncludeCurrentTopic.Checked );
			}
		}
	}
}
