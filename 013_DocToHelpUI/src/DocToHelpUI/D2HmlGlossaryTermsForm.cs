/*
 * Dialog for entering glossary terms in a D2HGlossaryGrid, with a tool strip for adding, renaming
 * and removing terms and an automatic-links check box. Insert, F2 and Delete pressed in the grid
 * go through the matching button's PerformClick, so keyboard and mouse share
 * _toolStrip_ItemClicked. The nested settings class persists the check box value, and
 * SaveProperties hands the entered terms back through Tag as an array of per-term arrays.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Configuration;

namespace DocToHelpUI
{
	public class D2HmlGlossaryTermsForm : D2HmlBaseForm	
	{
		#region ** fields
		private IContainer components;
		private ToolStrip _toolStrip;
		private ToolStripButton _tsButtonAdd;
		private ToolStripButton _tsButtonRename;
		private ToolStripButton _tsButtonRemove;
		private D2HGlossaryGrid _grid;
		private ToolStripCheckBox _chkAutoLinks;
		#endregion

		#region ** ctor
		/// <summary>
		/// A non-empty text becomes the first term once InitializeSettings runs.
		/// </summary>
		public D2HmlGlossaryTermsForm(string text)
		{
			_text = text;
			_dialogType = D2HMLDialogType.GlossaryTerms;
			InitializeComponent();

			_hasAttributes = false;

			ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
			renderer.RoundedEdges = false;
			_toolStrip.Renderer = renderer;

			// The grid and check box are created here, after InitializeComponent, because the
			// designer code does not build them.
			_chkAutoLinks = new ToolStripCheckBox();
			_chkAutoLinks.CheckBox.Checked = true;
			_chkAutoLinks.CheckBox.Text = Properties.Resources.sAutomaticLinks;
			_chkAutoLinks.Alignment = ToolStripItemAlignment.Right;
			_toolStrip.Items.Add(_chkAutoLinks);
			_toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(_toolStrip_ItemClicked);

			_grid = new D2HGlossaryGrid();
			_grid.Dock = DockStyle.Fill;
			_grid.KeyDown += new KeyEventHandler(_grid_KeyDown);
			_splitContainerMain.Panel1.Controls.Add(_grid);
			// Index 0 is docked last, so the Fill grid takes the space the tool strip leaves at
			// the top.
			_splitContainerMain.Panel1.Controls.SetChildIndex(_grid, 0);

			_settings = new D2HmlGlossaryTermsFormSettings(this);
		}

		protected override void InitializeSettings()
		{
			base.InitializeSettings();

			// Rename and Remove start disabled on an empty grid; the second call re-enables them
			// after the preset term is added.
			UpdateToolStrip();

			if (!string.IsNullOrEmpty(_text))
			{
				_grid.Add(_text, null);
				UpdateToolStrip();
			}
		}
		#endregion

		#region ** designer
		private void InitializeComponent()
		{
			this._toolStrip = new ToolStrip();
			this._tsButtonAdd = new ToolStripButton();
			this._tsButtonRename = new ToolStripButton();
			this._tsButtonRemove = new ToolStripButton();
			this._gbOptions.SuspendLayout();
			((ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new Point(507, 303);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new Point(604, 303);
			this._btnCancel.TabIndex = 2;
			// 
			// _gbOptions
			// 
			this._gbOptions.Location = new Point(7, 212);
			this._gbOptions.Size = new Size(421, 68);
			this._gbOptions.TabIndex = 3;
			this._gbOptions.Visible = false;
			// 
			// _lblHotspotText
			// 
			this._lblHotspotText.Location = new Point(4, 8);
			this._lblHotspotText.TabIndex = 1;
			this._lblHotspotText.Visible = false;
			// 
			// _lblLink
			// 
			this._lblLink.AutoSize = true;
			this._lblLink.Location = new Point(76, 8);
			this._lblLink.Size = new Size(52, 13);
			this._lblLink.TabIndex = 2;
			this._lblLink.Visible = false;
			// 
			// _splitContainerMain
			// 
			this._splitContainerMain.BorderPanels = BorderPanels.Both;
			this._splitContainerMain.Panel1.Controls.Add(this._toolStrip);
			this._splitContainerMain.Panel1.Padding = new Padding(1);
			this._splitContainerMain.Panel1MinSize = 350;
			this._splitContainerMain.Size = new Size(683, 285);
			this._splitContainerMain.SplitterDistance = 432;
			this._splitContainerMain.SplitterWidth = 5;
			this._splitContainerMain.TabIndex = 0;
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new Size(244, 283);
			this._helpPanel.TabIndex = 0;
			// 
			// _helpLink
			// 
			this._helpLink.Location = new Point(9, 308);
			this._helpLink.MinimumSize = new Size(0, 18);
			this._helpLink.Padding = new Padding(21, 0, 0, 0);
			this._helpLink.Size = new Size(77, 18);
			this._helpLink.TabIndex = 3;
			this._helpLink.Text = "Close help";
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new ToolStripItem[] {
				this._tsButtonAdd,
				this._tsButtonRename,
				this._tsButtonRemove});
			this._toolStrip.Location = new Point(1, 1);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new Size(430, 25);
			this._toolStrip.TabIndex = 0;
			// 
			// _tsButtonAdd
			// 
			this._tsButtonAdd.Image = Properties.Resources.addglossaryterm_16x16;
			this._tsButtonAdd.ImageTransparentColor = Color.Magenta;
			this._tsButtonAdd.Name = "_tsButtonAdd";
			this._tsButtonAdd.Size = new Size(97, 22);
			this._tsButtonAdd.Text = "Add New Term";
			// 
			// _tsButtonRename
			// 
			this._tsButtonRename.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this._tsButtonRename.Image = Properties.Resources.Modify;
			this._tsButtonRename.ImageTransparentColor = Color.Magenta;
			this._tsButtonRename.Name = "_tsButtonRename";
			this._tsButtonRename.Size = new Size(23, 22);
			this._tsButtonRename.Text = "Rename Term";
			// 
			// _tsButtonRemove
			// 
			this._tsButtonRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this._tsButtonRemove.Image = Properties.Resources.Remove;
			this._tsButtonRemove.ImageTransparentColor = Color.Magenta;
			this._tsButtonRemove.Name = "_tsButtonRemove";
			this._tsButtonRemove.Size = new Size(23, 22);
			this._tsButtonRemove.Text = "Remove Term";
			// 
			// D2HmlGlossaryTermsForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.ClientSize = new Size(707, 343);
			this.HelpPanelWidth = 246;
			this.IsHelpPanelVisible = true;
			this.MaximumSize = new Size(1200, 800);
			this.MinimumSize = new Size(541, 250);
			this.Name = "D2HmlGlossaryTermsForm";
			this.Padding = new Padding(14);
			this.Text = "Add Glossary Terms";
			this._gbOptions.ResumeLayout(false);
			this._gbOptions.PerformLayout();
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void SaveProperties()
		{
			int i = 0;
			// AutoLinks is passed to GetTerms, and each term is flattened with ToArray into the
			// object array stored in Tag.
			D2HMLGlossaryTerm[] terms = _grid.GetTerms(AutoLinks);
			object[] result = new object[terms.Length];
			foreach (D2HMLGlossaryTerm term in terms)
				result[i++] = term.ToArray();
			Tag = result;
		}

		#region ** EventHandlers
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void _grid_KeyDown(object sender, KeyEventArgs e)
		{
			// Shortcuts fire only with no modifier keys and mark the key as handled, so the grid
			// does not process it as well.
			if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
			{
				_tsButtonAdd.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F2 && e.Modifiers == Keys.None)
			{
				_tsButtonRename.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
			{
				_tsButtonRemove.PerformClick();
				e.Handled = true;
			}
		}

		void _toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == _tsButtonAdd)
			{
				// Adding or removing changes the row count, so the buttons are re-evaluated;
				// renaming does not change it.
				_grid.Add(null, null);
				UpdateToolStrip();
			}
			else if (e.ClickedItem == _tsButtonRename)
			{
				_grid.Modify();
			}
			else if (e.ClickedItem == _tsButtonRemove)
			{
				_grid.Delete();
				UpdateToolStrip();
			}
		}
		#endregion

		#region ** Properties
		private bool AutoLinks
		{
			get { return _chkAutoLinks.CheckBox.Checked; }
			set { _chkAutoLinks.CheckBox.Checked = value; }
		}
		#endregion

		#region ** implementation
		private void UpdateToolStrip()
		{
			// Only rows beyond the fixed header rows are terms. For example, Count 1 with Fixed 1
			// means no terms, so both buttons are disabled.
			bool isEnabled = _grid.Rows.Count > _grid.Rows.Fixed;
			_tsButtonRename.Enabled = isEnabled;
			_tsButtonRemove.Enabled = isEnabled;
		}
		#endregion

		private class D2HmlGlossaryTermsFormSettings : FormSettingsBase
		{
			public D2HmlGlossaryTermsFormSettings(D2HmlGlossaryTermsForm form)
				: base(form)
			{
			}

			/// <summary>
			/// Defaults to checked, matching the check box's initial state in the constructor.
			/// </summary>
			[UserScopedSetting()]
			[DefaultSettingValue("true")]
			public bool AutoLinks
			{
				get { return (bool)this["AutoLinks"]; }
				set { this["AutoLinks"] = value; }
			}

			public override void Load()
			{
				// Runs after base.Load so the stored value replaces the constructor default.
				base.Load();

				D2HmlGlossaryTermsForm form = (D2HmlGlossaryTermsForm)_form;
				form.AutoLinks = AutoLinks;
			}

			public override void Save()
			{
				D2HmlGlossaryTermsForm form = (D2HmlGlossaryTermsForm)_form;
				// Copied before base.Save so the check box state at that moment is what gets
				// persisted.
				AutoLinks = form.AutoLinks;

				base.Save();
			}
		}
	}
}
