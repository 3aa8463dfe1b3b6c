/*
 * Lets the user reorder style rules and mark whether each one appears in the Quick Style Gallery.
 * Setting StyleSheetProvider flattens the provider's style sheets into StyleWrapper copies of
 * every rule that is not a tag, and OnLoad fills the grid from them. Toolbar clicks edit the
 * wrappers behind the selected rows, refresh those rows and re-sort the grid with RowComparer.
 * Nothing reaches the real StyleRule objects until SaveData copies the changed values back and
 * saves each affected sheet.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using CSSEditor.CSSModel;

using DocToHelpUI;
using C1.Win.C1FlexGrid;

namespace CSSEditor
{
	/// <summary>
	/// Summary description for StyleSortForm.
	/// </summary>
	public class StyleSortForm : BaseCssEditorForm
	{
		#region fileds
		private const string ColName = "Style";
		private const string ColOrder = "Order";
		/// <summary>
		/// Bounds the toolbar moves keep to; maxOrder is shown as the sLast resource text rather
		/// than as a number.
		/// </summary>
		private const int minOrder = 1;
		private const int maxOrder = 100;

		private System.ComponentModel.IContainer components;

		#region ui controls
		private C1.Win.C1FlexGrid.C1FlexGrid _gridStyles;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton _tsbtnMoveFirst;
		private System.Windows.Forms.ToolStripButton _tsbtnMoveUp;
		private System.Windows.Forms.ToolStripButton _tsbtnMoveDown;
		private System.Windows.Forms.ToolStripButton _tsbtnMoveLast;
		private System.Windows.Forms.ToolStripButton _tsbtnCustomValue;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton _tsbtnAddToGallery;
		private System.Windows.Forms.ToolStripButton _tsbtnRemoveFromGallery;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripComboBox _tscmbFilter;
		#endregion
		#region special fields
		/// <summary>
		/// This is a provoder of a style sheet (list of styles) to manage order and gallery showing.
		/// </summary>
		private IStyleSheetsProvider _styleSheetProvider;
		/// <summary>
		/// Built once per provider assignment; grid rows point into this list through UserData, so
		/// edits survive a filter reload that rebuilds the rows.
		/// </summary>
		private List<StyleWrapper> _styles;
		/// <summary>
		/// Grey-text row style for styles that are not shown in the gallery, created in the
		/// constructor and applied by UpdateItem.
		/// </summary>
		private CellStyle _hiddenStyle;
		private RowComparer _rowComparer;
		#endregion
		#endregion
		
		#region Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleSortForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this._tsbtnMoveFirst = new System.Windows.Forms.ToolStripButton();
			this._tsbtnMoveUp = new System.Windows.Forms.ToolStripButton();
			this._tsbtnMoveDown = new System.Windows.Forms.ToolStripButton();
			this._tsbtnMoveLast = new System.Windows.Forms.ToolStripButton();
			this._tsbtnCustomValue = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._tsbtnAddToGallery = new System.Windows.Forms.ToolStripButton();
			this._tsbtnRemoveFromGallery = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this._tscmbFilter = new System.Windows.Forms.ToolStripComboBox();
			this._gridStyles = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridStyles)).BeginInit();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(340, 374);
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(437, 374);
			// 
			// _splitContainerMain
			// 
			this._splitContainerMain.BorderPanels = DocToHelpUI.BorderPanels.Both;
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			this._splitContainerMain.Panel1.Controls.Add(this._gridStyles);
			this._splitContainerMain.Panel1.Controls.Add(this.toolStrip1);
			this._splitContainerMain.Panel1.Padding = new System.Windows.Forms.Padding(1);
			this._splitContainerMain.Panel2Collapsed = false;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(516, 350);
			this._splitContainerMain.SplitterDistance = 319;
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new System.Drawing.Size(191, 348);
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(12, 380);
			this._helpLink.Size = new System.Drawing.Size(74, 16);
			this._helpLink.Text = "Close help";
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbtnMoveFirst,
            this._tsbtnMoveUp,
            this._tsbtnMoveDown,
            this._tsbtnMoveLast,
            this._tsbtnCustomValue,
            this.toolStripSeparator1,
            this._tsbtnAddToGallery,
            this._tsbtnRemoveFromGallery,
            this.toolStripSeparator2,
            this._tscmbFilter});
			this.toolStrip1.Location = new System.Drawing.Point(1, 1);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(317, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
			// 
			// _tsbtnMoveFirst
			// 
			this._tsbtnMoveFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnMoveFirst.Image = DocToHelpUI.Properties.Resources.moveupfirst_16x16;
			this._tsbtnMoveFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._tsbtnMoveFirst.Name = "_tsbtnMoveFirst";
			this._tsbtnMoveFirst.Size = new System.Drawing.Size(23, 22);
			this._tsbtnMoveFirst.Text = "Make First";
			// 
			// _tsbtnMoveUp
			// 
			this._tsbtnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnMoveUp.Image = DocToHelpUI.Properties.Resources.MoveUp;
			this._tsbtnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._tsbtnMoveUp.Name = "_tsbtnMoveUp";
			this._tsbtnMoveUp.Size = new System.Drawing.Size(23, 22);
			this._tsbtnMoveUp.Text = "Move Up";
			// 
			// _tsbtnMoveDown
			// 
			this._tsbtnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnMoveDown.Image = DocToHelpUI.Properties.Resources.MoveDown;
			this._tsbtnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._tsbtnMoveDown.Name = "_tsbtnMoveDown";
			this._tsbtnMoveDown.Size = new System.Drawing.Size(23, 22);
			this._tsbtnMoveDown.Text = "Move Down";
			// 
			// _tsbtnMoveLast
			// 
			this._tsbtnMoveLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnMoveLast.Image = DocToHelpUI.Properties.Resources.movedownlast_16x16;
			this._tsbtnMoveLast.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._tsbtnMoveLast.Name = "_tsbtnMoveLast";
			this._tsbtnMoveLast.Size = new System.Drawing.Size(23, 22);
			this._tsbtnMoveLast.Text = "Make Last";
			// 
			// _tsbtnCustomValue
			// 
			this._tsbtnCustomValue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnCustomValue.Image = DocToHelpUI.Properties.Resources.customvalue_16x16;
			this._tsbtnCustomValue.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._tsbtnCustomValue.Name = "_tsbtnCustomValue";
			this._tsbtnCustomValue.Size = new System.Drawing.Size(23, 22);
			this._tsbtnCustomValue.Text = "Assign Value...";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// _tsbtnAddToGallery
			// 
			this._tsbtnAddToGallery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnAddToGallery.Image = DocToHelpUI.Properties.Resources.addtogallery_16x16;
			this._tsbtnAddToGallery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._tsbtnAddToGallery.Name = "_tsbtnAddToGallery";
			this._tsbtnAddToGallery.Size = new System.Drawing.Size(23, 22);
			this._tsbtnAddToGallery.Text = "Add to Quick Style Gallery";
			// 
			// _tsbtnRemoveFromGallery
			// 
			this._tsbtnRemoveFromGallery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnRemoveFromGallery.Image = DocToHelpUI.Properties.Resources.removefromgallery_16x16;
			this._tsbtnRemoveFromGallery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._tsbtnRemoveFromGallery.Name = "_tsbtnRemoveFromGallery";
			this._tsbtnRemoveFromGallery.Size = new System.Drawing.Size(23, 22);
			this._tsbtnRemoveFromGallery.Text = "Remove from Quick Style Gallery";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// _tscmbFilter
			// 
			this._tscmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._tscmbFilter.DropDownWidth = 121;
			this._tscmbFilter.Items.AddRange(new object[] {
            "Show only gallery styles",
            "Show all styles"});
			this._tscmbFilter.Name = "_tscmbFilter";
			this._tscmbFilter.Size = new System.Drawing.Size(141, 25);
			this._tscmbFilter.SelectedIndexChanged += new System.EventHandler(this._tscmbFilter_SelectedIndexChanged);
			// 
			// _gridStyles
			// 
			this._gridStyles.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this._gridStyles.AllowEditing = false;
			this._gridStyles.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			this._gridStyles.AutoGenerateColumns = false;
			this._gridStyles.AutoResize = false;
			this._gridStyles.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this._gridStyles.ColumnInfo = resources.GetString("_gridStyles.ColumnInfo");
			this._gridStyles.Dock = System.Windows.Forms.DockStyle.Fill;
			this._gridStyles.ExtendLastCol = true;
			this._gridStyles.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this._gridStyles.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this._gridStyles.Location = new System.Drawing.Point(1, 26);
			this._gridStyles.Name = "_gridStyles";
			this._gridStyles.Rows.Count = 1;
			this._gridStyles.Rows.DefaultSize = 20;
			this._gridStyles.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this._gridStyles.Size = new System.Drawing.Size(317, 323);
			this._gridStyles.StyleInfo = resources.GetString("_gridStyles.StyleInfo");
			this._gridStyles.TabIndex = 2;
			this._gridStyles.UseCompatibleTextRendering = false;
			// 
			// StyleSortForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(540, 409);
			this.HelpPanelWidth = 193;
			this.IsHelpPanelVisible = true;
			this.MinimumSize = new System.Drawing.Size(409, 215);
			this.Name = "StyleSortForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Manage Styles";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridStyles)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region ctor
		/// <summary>
		/// Creates new form, use StyleSheetProvider property to set style list.
		/// </summary>
		public StyleSortForm()
		{
			InitializeComponent();

			this.Font = C1.Util.UIUtils.GetDefaultFont();

			_rowComparer = new RowComparer();

			// The change event is already wired, so this runs LoadStyles while no provider is set;
			// the grid and OK button start disabled until OnLoad reloads.
			_tscmbFilter.SelectedIndex = 0;
			_hiddenStyle = _gridStyles.Styles.Add("hidden", _gridStyles.Styles.Normal);
			_hiddenStyle.ForeColor = SystemColors.GrayText;

			// Gives the focused row the same colour as the other selected rows in ListBox
			// selection mode.
			_gridStyles.Styles.Focus.BackColor = _gridStyles.Styles.Highlight.BackColor;

			this._settings = new FormSettingsBase(this);
			this._settings.SettingsKey = this.GetType().ToString();
		}
		/// <summary>
		/// Creates new form, then sets Style Sheets list using provider and saves settings with
		/// full name like key for settings.
		/// </summary>
		/// <param name="styleSheetProvider"></param>
		internal StyleSortForm(IStyleSheetsProvider styleSheetProvider)
			:this()
		{
			this.StyleSheetProvider = styleSheetProvider;
		}
		#endregion
		#region properties
		/// <summary>
		/// Gets or sets a value of provider for style sheets that contain a styles to sort and to show at the gallery.
		/// </summary>
		internal IStyleSheetsProvider StyleSheetProvider
		{
			get
			{
				return _styleSheetProvider;
			}
			set
			{
				_styleSheetProvider = value;
				// The setter calls GetStyleSheets at once, so it expects a non-null provider; it
				// only rebuilds _styles and does not refill the grid.
				List<StyleRule> allStyles = StyleSheetManager.GetFlatStyleList(_styleSheetProvider.GetStyleSheets());
				_styles = new List<StyleWrapper>(allStyles.Count);
				foreach (StyleRule style in allStyles)
				{
					if (!style.IsTag())
					{
						_styles.Add(new StyleWrapper(style));
					}
				}
				// Only the temporary flat list is emptied; each wrapper keeps its own reference to
				// its StyleRule.
				allStyles.Clear();
			}
		}
		#endregion
		#region events

		protected override void OnLoad(EventArgs e)
		{
			//Make theme coloring of controls of this form
			D2HMainForm.SetVisualStyle(this);

			base.OnLoad(e);
			this._gridStyles.Styles.Normal.Font = C1.Util.UIUtils.GetDefaultFont();
			// Fills the grid only after the base load and the grid font are set, using whatever
			// provider was assigned before the form was shown.
			LoadStyles();
		}

		protected override void SaveData()
		{
			if (_styleSheetProvider == null)
			{
				return;
			}
			// Collects each changed rule's parent sheet once, so a sheet holding several edited
			// styles is saved a single time.
			List<StyleSheet> sheets = new List<StyleSheet>();
			foreach (StyleWrapper style in _styles)
			{
				if (style.HasChanges())
				{
					style.ApplyChanges();
					if (style.StyleRule.IsRuntime)
					{
						// An edited rule is no longer treated as a runtime rule, so it is written
						// out with its sheet.
						style.StyleRule.IsRuntime = false;
					}
					StyleSheet parentSheet = style.StyleRule.ParentStyleSheet as StyleSheet;
					if (!sheets.Contains(parentSheet))
					{
						sheets.Add(parentSheet);
					}
				}
			}
			foreach (StyleSheet sheet in sheets)
			{
				StyleSheetManager.Save(sheet);
			}
		}
		#endregion
		#region methods
		private string ConvertOrderToString(int order)
		{
			// For example, an order of 100 displays as the sLast text, while 7 displays as "7".
			if (order == StyleSortForm.maxOrder)
			{
				return DocToHelpUI.Properties.Resources.sLast;
			}
			return order.ToString();
		}
		private void LoadStyles()
		{
			// Row 0 is the header; all data rows are removed and rebuilt from _styles.
			_gridStyles.Rows.RemoveRange(1, _gridStyles.Rows.Count - 1);
			if (_styleSheetProvider != null)
			{
				toolStrip1.Enabled = true;
				_gridStyles.Enabled = true;
				_btnOK.Enabled = true;

				// Combo index 0 is "Show only gallery styles"; index 1 shows every style,
				// including hidden ones in grey.
				bool showOnlyGalleryStyles = (_tscmbFilter.SelectedIndex == 0);

				foreach (StyleWrapper style in _styles)
				{
					if (showOnlyGalleryStyles && !style.ShowInGallery)
					{
						continue;
					}
					Row row = _gridStyles.Rows.Add();
					row.UserData = style;
					// Marking the row as a node lets the toolbar handler call Node.EnsureVisible
					// on it later.
					row.IsNode = true;
					UpdateItem(row);
				}
			}
			_gridStyles.Sort(_rowComparer);
			// A count of 1 means only the header is left, either from no provider or from a filter
			// that matched nothing. The grid and OK button are then disabled until a reload finds
			// rows; the toolbar stays enabled while a provider is set, so the filter can be changed.
			if (_gridStyles.Rows.Count > 1)
			{
				// After sorting, the first data row is selected so the toolbar has a target.
				_gridStyles.Select(1, 1, true);
			}
			else
			{
				toolStrip1.Enabled = (_styleSheetProvider != null);
				_gridStyles.Enabled = false;
				_btnOK.Enabled = false;
			}
		}
		
		private void UpdateItem(Row row)
		{
			StyleWrapper style = row.UserData as StyleWrapper;
			row[StyleSortForm.ColOrder] = ConvertOrderToString(style.SortOrder);
			row[StyleSortForm.ColName] = style.StyleName;
			// Rows for hidden styles get the grey style, and their name already carries the
			// hidden-style wording from StyleName.
			row.Style = (style.ShowInGallery) ? _gridStyles.Styles.Normal : _hiddenStyle;
		}

		#endregion
		#region event handlers
		/// <summary>
		/// Do actions with style(s) that are selected.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// A RowSel below 1 means no data row is selected, because row 0 is the header.
			if (_gridStyles.RowSel < 1)
			{
				return;
			}
			int order = -1;	// for Custom
			if (e.ClickedItem == _tsbtnCustomValue)
			{
				// Cancelling the dialog leaves every style unchanged; on OK the chosen order is
				// applied to all selected rows.
				using (AssignOrderForm f = new AssignOrderForm())
				{
					if (f.ShowDialog() == DialogResult.OK)
					{
						order = f.SortOrder;
					}
					else
					{
						return;
					}
				}
			}
			foreach (Row row in _gridStyles.Rows)
			{
				if (row.Selected)
				{
					StyleWrapper style = row.UserData as StyleWrapper;
					if (e.ClickedItem == _tsbtnMoveDown)
					{
						// Example: an order of 99 becomes 100 and then shows as Last; a further
						// Move Down leaves it at 100.
						if (style.SortOrder < StyleSortForm.maxOrder)
						{
							style.SortOrder += 1;
						}
					}
					else if (e.ClickedItem == _tsbtnMoveUp)
					{
						// Move Up stops at minOrder.
						if (style.SortOrder > StyleSortForm.minOrder)
						{
							style.SortOrder -= 1;
						}
					}
					else if (e.ClickedItem == _tsbtnMoveFirst)
					{
						style.SortOrder = StyleSortForm.minOrder;
					}
					else if (e.ClickedItem == _tsbtnMoveLast)
					{
						style.SortOrder = StyleSortForm.maxOrder;
					}
					else if (e.ClickedItem == _tsbtnCustomValue)
					{
						style.SortOrder = order;
					}
					else if (e.ClickedItem == _tsbtnAddToGallery)
					{
						style.ShowInGallery = true;
					}
					else if (e.ClickedItem == _tsbtnRemoveFromGallery)
					{
						style.ShowInGallery = false;
					}
					UpdateItem(row);
				}
			}
			// Sorting after the loop lets changed rows move to their new positions, then the row
			// at RowSel is scrolled into view.
			_gridStyles.Sort(_rowComparer);
			if (_gridStyles.RowSel > 0)
			{
				_gridStyles.Rows[_gridStyles.RowSel].Node.EnsureVisible();
			}
		}

		private void _tscmbFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadStyles();
		}
		#endregion

		#region inner classes: RowComparer, StyleWrapper
		private class RowComparer : IComparer
		{
			#region IComparer Members
			/// <summary>
			/// Orders rows by SortOrder ascending; rows with equal orders are ordered by display
			/// name.
			/// </summary>
			public int Compare(object x, object y)
			{
				Row x1 = x as Row;
				Row x2 = y as Row;
				StyleWrapper x1Style = x1.UserData as StyleWrapper;
				StyleWrapper x2Style = x2.UserData as StyleWrapper;
				if (x1Style.SortOrder == x2Style.SortOrder)
				{
					// StyleName includes the hidden-style formatting, so hidden and shown styles
					// with the same order are compared by their formatted text.
					return (x1Style.StyleName.CompareTo(x2Style.StyleName));
				}
				return x1Style.SortOrder.CompareTo(x2Style.SortOrder);
			}
			#endregion
			
		}
		/// <summary>
		/// Holds a pending sort order and gallery flag copied from its StyleRule; the rule is
		/// changed only when ApplyChanges is called.
		/// </summary>
		private class StyleWrapper
		{
			private StyleRule _styleRule;
			private int _sortOrder;
			private bool _showInGallery;
			public StyleWrapper(StyleRule styleRule)
			{
				_styleRule = styleRule;
				_sortOrder = styleRule.SortOrder;
				_showInGallery = styleRule.ShowInGallery;
			}
			public StyleRule StyleRule
			{
				get
				{
					return _styleRule;
				}
			}
			public int SortOrder
			{
				get
				{
					return _sortOrder;
				}
				set
				{
					_sortOrder = value;
				}
			}
			public bool ShowInGallery
			{
				get
				{
					return _showInGallery;
				}
				set
				{
					_showInGallery = value;
				}
			}
			/// <summary>
			/// It is a String.Format string but the result string may contain characters that has mean
			/// for it: '{' and '}'.
			/// </summary>
			public string StyleName
			{
				get
				{
					string name = _styleRule.GetDisplayString();
					if (!ShowInGallery)
					{
						// The rule's display name is placed into the sStyleIsHidden format string
						// for styles not shown in the gallery.
						return String.Format(DocToHelpUI.Properties.Resources.sStyleIsHidden, name);
					}
					return name;
				}
			}
			public bool HasChanges()
			{
				// Compares against the rule's current values, so a style moved and then moved back
				// to its first order counts as unchanged and is not saved.
				return (_styleRule.SortOrder != SortOrder) || (_styleRule.ShowInGallery != this.ShowInGallery);
			}
			public void ApplyChanges()
			{
				_styleRule.SortOrder = _sortOrder;
				_styleRule.ShowInGallery = _showInGallery;
			}
		}
		#endregion
	}
}
