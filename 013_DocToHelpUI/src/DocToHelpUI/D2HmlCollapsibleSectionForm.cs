/*
 * Sets whether a section under a heading opens collapsed or expanded. LoadProperties sets the
 * radio buttons from the current style and shows the section text read-only, and SaveProperties
 * writes the chosen style back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The collapsible section dialog: whether the section under the selected heading starts
	/// collapsed or expanded (styles C1SectionCollapsed, C1SectionExpanded). The hotspot's text is
	/// the heading and its properties the section's text, shown for reference.
	/// </summary>
	public class D2HmlCollapsibleSectionForm : D2HmlBaseForm
	{
		private RadioButton _rbCollapsed;
		private RadioButton _rbExpanded;
		private TextBox _txtSection;

		public D2HmlCollapsibleSectionForm()
		{
			_dialogType = D2HMLDialogType.CollapsibleSection;
			_hasAttributes = false;
			InitializeComponent();
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			// Spaces are removed and case is ignored before comparing, so any other style,
			// including an empty one, loads as collapsed.
			_rbExpanded.Checked = string.Compare(_style.Replace(" ", ""), D2HMLStylesHTML.C1HSectionExpanded, true) == 0;
			_rbCollapsed.Checked = !_rbExpanded.Checked;
			_txtSection.Text = _properties;
		}

		protected override void SaveProperties()
		{
			_style = _rbExpanded.Checked ? D2HMLStylesHTML.C1HSectionExpanded : D2HMLStylesHTML.C1HSectionCollapsed;
		}

		private void InitializeComponent()
		{
			this._rbCollapsed = new RadioButton();
			this._rbExpanded = new RadioButton();
			this._txtSection = new TextBox();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			this._lblHotspotText.Text = "Heading:";
			// _rbCollapsed, _rbExpanded
			this._rbCollapsed.AutoSize = true;
			this._rbCollapsed.Location = new Point(6, 32);
			this._rbCollapsed.Name = "_rbCollapsed";
			this._rbCollapsed.Text = "&Collapsed";
			this._rbExpanded.AutoSize = true;
			this._rbExpanded.Location = new Point(120, 32);
			this._rbExpanded.Name = "_rbExpanded";
			this._rbExpanded.Text = "&Expanded";
			// _txtSection
			this._txtSection.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._txtSection.Location = new Point(6, 60);
			this._txtSection.Multiline = true;
			this._txtSection.Name = "_txtSection";
			this._txtSection.ReadOnly = true;
			this._txtSection.ScrollBars = ScrollBars.Vertical;
			this._txtSection.Size = new Size(294, 120);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._rbCollapsed);
			this._splitContainerMain.Panel1.Controls.Add(this._rbExpanded);
			this._splitContainerMain.Panel1.Controls.Add(this._txtSection);
			// D2HmlCollapsibleSectionForm
			this.ClientSize = new Size(600, 250);
			this.Name = "D2HmlCollapsibleSectionForm";
			this.Text = "Collapsible Section";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
