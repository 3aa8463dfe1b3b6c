using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static DocToHelpUI.Const;
using DocToHelpUI.Properties;
using DocToHelpUI;
using CSSEditor.CSSModel;
using System.Drawing;
using System.IO;

namespace CSSEditor
{
	internal partial class StyleSheetChooseControl : UserControl
	{
		#region Fields
		/// <summary>
		/// Placeholder list entry that is not a StyleSheet, so "as StyleSheet" gives null for it
		/// and selecting it means "no style sheet".
		/// </summary>
		private static readonly object NoBaseStyleSheetItem = Constants.NoStyleSheet;

		private StyleSheet _selectedStyleSheet;
		private bool _allowChangeStyleSheet = true;
		private bool _allowAddStyleSheet = true;
		private IStyleSheetsProvider _styleSheetsProvider;
		private bool _showNoStyleSheet = true;
		private StyleSheetTypes _styleSheetType = StyleSheetTypes.Source;
		private bool _allowBrowse;

		private string _initialDirectory;
		#endregion

		#region Events
		/// <summary>
		/// Raised when the value of SelectedStyleSheet has changed.
		/// </summary>
		public event EventHandler SelectedStyleSheetChanged;

		/// <summary>
		/// Raised when new style sheet is added.
		/// </summary>
		public event EventHandler<StyleSheetSavedEventArgs> StyleSheetAdded;
		#endregion //Events

		#region Constructor
		/// <summary>
		/// Creates new instance of the StyleSheetChooseControl control.
		/// </summary>
		public StyleSheetChooseControl()
		{
			InitializeComponent();
			UpdateGUI();
		}
		#endregion

		#region Public interface
		#region Properties
		/// <summary>
		/// Sets or gets selected style sheet.
		/// </summary>
		[Browsable(false)]
		public StyleSheet SelectedStyleSheet
		{
			get { return _selectedStyleSheet; }
			set
			{
				_selectedStyleSheet = value;

				// Items are matched by FileName, not by reference. If several items share the file
				// name, the last one in the list is selected.
				if (_selectedStyleSheet != null)
				{
					object found = null;
					foreach (object item in _comboBoxStyleSheet.Items)
					{
						StyleSheet itemStyleSheet = item as StyleSheet;
						if (itemStyleSheet != null)
						{
							if (itemStyleSheet.FileName == _selectedStyleSheet.FileName)
							{
								found = item;
							}
						}
					}

					if (found == null)
					{
						//This can happen when style sheet came from other project
						//and wasn't added to the project.
						_comboBoxStyleSheet.Items.Add(_selectedStyleSheet);
						found = _selectedStyleSheet;
					}

					// When the index changes, SelectedIndexChanged replaces _selectedStyleSheet
					// with the list item, which may be another instance with the same file name.
					_comboBoxStyleSheet.SelectedItem = found;
					_textBoxStyleSheet.Text = found.ToString();
				}
				else
				{
					_comboBoxStyleSheet.SelectedItem = NoBaseStyleSheetItem;
					_textBoxStyleSheet.Text = NoBaseStyleSheetItem.ToString();
				}
			}
		}

		/// <summary>
		/// Gets or sets the style sheet provider.
		/// </summary>
		[Browsable(false)]
		public IStyleSheetsProvider StyleSheetsProvider
		{
			get { return _styleSheetsProvider; }
			set
			{
				// Replacing the provider rebuilds the list. UpdateGUI runs again because whether
				// the Add button can show depends on the provider and its ReadOnly flag.
				_styleSheetsProvider = value;
				ReloadStyleSheets();
				UpdateGUI();
			}
		}

		/// <summary>
		/// Gets or sets whether is possible to change the style sheet.
		/// </summary>
		public bool AllowChangeStyleSheet
		{
			get { return _allowChangeStyleSheet; }
			set
			{
				_allowChangeStyleSheet = value;
				UpdateGUI();
			}
		}

		/// <summary>
		/// Gets or sets whether is possible to add new style sheets.
		/// </summary>
		public bool AllowAddStyleSheet
		{
			get { return _allowAddStyleSheet; }
			set
			{
				_allowAddStyleSheet = value;
				UpdateGUI();
			}
		}

		/// <summary>
		/// Gets or sets whether is possible to select a style sheet using the "browse" functionaly.
		/// </summary>
		public bool AllowBrowse
		{
			get { return _allowBrowse; }
			set
			{
				_allowBrowse = value;
				UpdateGUI();
			}
		}

		/// <summary>
		/// Gets or sets type of the style sheets to be accepted by the control.
		/// </summary>
		public StyleSheetTypes StyleSheetType
		{
			get { return _styleSheetType; }
			// Only read by ReloadStyleSheets and browsing, so a change here affects the list after
			// the next reload.
			set { _styleSheetType = value; }
		}
		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds new style sheet using the Add style sheet dialog.
		/// Selects new style sheet.
		/// </summary>
		/// <remarks>
		/// This method is intended for use by the Designer, but can also 
		/// be called manually.
		/// </remarks>
		/// <param name="baseStyleSheet"></param>
		/// <returns></returns>
		public StyleSheet AddStyleSheet(StyleSheet baseStyleSheet)
		{
			// A null result leaves the list and selection untouched and is returned as is.
			StyleSheet styleSheet =
				AddStyleSheetForm.AddStyleSheet(_styleSheetsProvider, "", baseStyleSheet, _styleSheetType);

			if (styleSheet != null)
			{
				// Reload first so the new sheet is already in the list. Otherwise the
				// SelectedStyleSheet setter would append it a second way.
				ReloadStyleSheets();
				SelectedStyleSheet = styleSheet;

				if (StyleSheetAdded != null)
				{
					StyleSheetAdded(this, new StyleSheetSavedEventArgs(styleSheet));
				}
			}
			return styleSheet;
		}

		/// <summary>
		/// Selects first style sheet that is not read-only (is not Example style sheet).
		/// </summary>
		/// <remarks>
		/// This method is mainly intended for use by the Designer.
		/// </remarks>
		public void SelectNonReadOnlyStyleSheet()
		{
			// The combo is Sorted, so "first" means first by display text. Nothing changes if
			// every sheet is protected.
			foreach (object item in _comboBoxStyleSheet.Items)
			{
				StyleSheet styleSheet = item as StyleSheet;
				if (styleSheet != null && !styleSheet.IsProtected)
				{
					SelectedStyleSheet = styleSheet;
					break;
				}
			}
		}

		/// <summary>
		/// Reloads style sheet information from the style sheet provider.
		/// If style sheet provider is not set or returns bad or empty list
		/// of style sheets, "No style sheet" item is added to the list
		/// of style sheets.
		/// </summary>
		public void ReloadStyleSheets()
		{
			_comboBoxStyleSheet.Items.Clear();

			if (_showNoStyleSheet)
			{
				_comboBoxStyleSheet.Items.Add(NoBaseStyleSheetItem);
				_comboBoxStyleSheet.SelectedItem = NoBaseStyleSheetItem;
				_textBoxStyleSheet.Text = NoBaseStyleSheetItem.ToString();
			}

			if (_styleSheetsProvider != null)
			{
				StyleSheet[] styleSheets = _styleSheetsProvider.GetStyleSheets();
				if (styleSheets != null)
				{
					foreach (StyleSheet styleSheet in styleSheets)
					{
						// A Source control hides Target sheets, because a source sheet may only
						// derive from a source sheet. Any other type accepts every sheet.
						if ((_styleSheetType != StyleSheetTypes.Source) ||
							(styleSheet.Type != StyleSheetTypes.Target))
						{
							if (!_comboBoxStyleSheet.Items.Contains(styleSheet))
								_comboBoxStyleSheet.Items.Add(styleSheet);
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes passed style sheet from the drop down list.
		/// </summary>
		public void RemoveStyleSheetFromList(StyleSheet styleSheet)
		{
			// styleSheet must not be null. The loop breaks right after Remove so the enumerator is
			// never advanced over the modified collection.
			foreach (object selectedItem in _comboBoxStyleSheet.Items)
			{
				StyleSheet item = selectedItem as StyleSheet;
				if (item != null)
				{
					if (item.FileName == styleSheet.FileName)
					{
						_comboBoxStyleSheet.Items.Remove(selectedItem);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the "No style sheet" item should
		/// be added to the style sheet list.
		/// </summary>
		public bool ShowNoStyleSheet
		{
			get { return _showNoStyleSheet; }
			set { _showNoStyleSheet = value; }
		}
		#endregion //Methods

		#endregion //Public interface

		#region Non-public methods

		private void UpdateGUI()
		{
			// When changing is not allowed, the read-only text box shows the name in place of the
			// combo.
			_comboBoxStyleSheet.Enabled = _allowChangeStyleSheet;
			_comboBoxStyleSheet.Visible = _allowChangeStyleSheet;
			_textBoxStyleSheet.Visible = !_allowChangeStyleSheet;


			// The right panel appears only if changing is allowed and browsing is on, or a
			// writable provider lets new sheets be added.
			bool allowSomething =
				_allowChangeStyleSheet &&
				(_allowBrowse ||
				(_allowAddStyleSheet &&
				_styleSheetsProvider != null &&
				!_styleSheetsProvider.ReadOnly));

			_panelRight.Visible = allowSomething;
			// Browse and Add are never visible together; browsing takes precedence.
			_buttonAddStyleSheet.Visible = !_allowBrowse;
			_buttonBrowse.Visible = _allowBrowse;

			if (allowSomething)
			{
				// With designer widths (Add 99, Browse 75, panel 105), the difference is 24.
				// Browse mode shrinks the panel to 81 and Add mode grows it back to 105.
				int widthDifference = _buttonAddStyleSheet.Width - _buttonBrowse.Width;

				if (_panelRight.Width < _buttonAddStyleSheet.Width && !_allowBrowse)
				{
					_panelRight.Width += widthDifference;
				}
				else if (_panelRight.Width > _buttonAddStyleSheet.Width && _allowBrowse)
				{
					_panelRight.Width -= widthDifference;
				}
			}
		}

		/// <summary>
		/// Adjusts both button size and position if required
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			//try to adjust button size (width)
			C1.Util.UIUtils.AdjustBrowseButtons(new Button[] { _buttonAddStyleSheet, _buttonBrowse },
				new Control[] { _comboBoxStyleSheet, _comboBoxStyleSheet });
			base.OnVisibleChanged(e);
		}

		private void _comboBoxStyleSheet_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Set the field directly so the SelectedStyleSheet setter does not search and select
			// again. The placeholder yields null and an empty path.
			_selectedStyleSheet = _comboBoxStyleSheet.SelectedItem as StyleSheet;

			if (_selectedStyleSheet != null)
			{
				_textBoxFullPath.Text = _selectedStyleSheet.FileName;
			}
			else
			{
				_textBoxFullPath.Text = string.Empty;
			}

			if (SelectedStyleSheetChanged != null)
			{
				SelectedStyleSheetChanged(this, EventArgs.Empty);
			}
		}

		private void _buttonAddStyleSheet_Click(object sender, EventArgs e)
		{
			AddStyleSheet(null);
		}

		private void _comboBoxStyleSheet_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			// Index -1 occurs when nothing is selected. The background is still painted but no
			// text is drawn.
			StyleSheet styleSheet = e.Index == -1 ? null : _comboBoxStyleSheet.Items[e.Index] as StyleSheet;
			Rectangle rectangle = e.Bounds;
			if (styleSheet != null)
			{
				// 1-pixel inset, then the icon and a 3-pixel gap. For a 16-pixel icon the text
				// starts 20 pixels in.
				int padding = 1;
				rectangle.Offset(padding, 0);
				rectangle.Size = new Size(rectangle.Width - padding, rectangle.Height);

				Image image = styleSheet.Type == StyleSheetTypes.Target ? Resources.targetcss_16x16 : Resources.css_16x16;
				int imageWidthPadded = image.Width + 3;
				e.Graphics.DrawImage(image, rectangle.Location);
				if (styleSheet.IsProtected)
				{
					// Lock image is drawn over the same spot as an overlay on the type icon.
					e.Graphics.DrawImage(DocToHelpUI.Properties.Resources.Locked, rectangle.Location);
				}

				rectangle.Offset(imageWidthPadded, 0);
				rectangle.Size = new Size(rectangle.Width - imageWidthPadded, rectangle.Height);
			}

			if (e.Index != -1)
				using (System.Drawing.Brush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(_comboBoxStyleSheet.Items[e.Index].ToString(), e.Font, brush, rectangle);
				}


		}

		private void _buttonBrowse_Click(object sender, EventArgs e)
		{
			string filter = "Style Sheets (*.css)|*.css";

			string fileName = Extensions.StyleSheets;
			// The last browsed folder is kept per control instance. The first browse starts in the
			// project's default style sheet folder.
			string initialDir = _initialDirectory ?? D2HMainForm.FindMainForm().Project.GetDefaultExistingStyleSheetFolder();

			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = filter;
				dialog.Multiselect = false;
				dialog.FileName = fileName;
				dialog.InitialDirectory = initialDir;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// The folder is remembered even when the chosen sheet is rejected below.
					_initialDirectory = Path.GetDirectoryName(dialog.FileName);
					StyleSheet styleSheet = StyleSheetManager.Load(dialog.FileName);

					if (_styleSheetType == StyleSheetTypes.Source && styleSheet.Type == StyleSheetTypes.Target)
					{
						//source can't derive from target
						MessageBox.Show(Resources.sSourceCSSCanDeriveOnlyFromSourceCSS, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Rejection keeps the current selection unchanged.
						return;
					}

					if (!_comboBoxStyleSheet.Items.Contains(styleSheet))
						_comboBoxStyleSheet.Items.Add(styleSheet);
					_comboBoxStyleSheet.SelectedItem = styleSheet;
				}
			}
		}



		#endregion //Non-public methods
	}
}
