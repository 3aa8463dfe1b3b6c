/*
 * Binds the theme-editor controls for one popup menu item's style to the current data row. The
 * font and foreground colour are held as strings in the Tag properties of the font button and the
 * preview label. Background and border colours are held in ColorButtons. A change of the bound row
 * or its position, an accepted font dialog and a background colour click all lead to Update.
 * Update restyles the preview label with the selected tree node's text and rewrites the tooltips.
 * Border changes only repaint the preview, and the border flag is written into the row directly.
 */
using System;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using FontConverter = System.Drawing.FontConverter;
using Pen = System.Drawing.Pen;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using PropControls;
using C1.Design;

namespace C1.D2H.Gui.Themes
{
	internal class PopupMenuItemPanel : IThemePanel
	{
        /// <summary>
        /// {1:x6} prints the RGB part as six hex digits, e.g. pure red gives "ff0000".
        /// </summary>
        private static readonly string FontStringPreview = "{0}, color = #{1:x6}";
        private static readonly string AttributesStringPreview = "{0}, color = #{1:x6}, background-color = #{2:x6}";
        private static readonly string AttributesStringPreviewWithBorder = "{0}, color = #{1:x6}, background-color = #{2:x6}, border-color = #{3:x6}";
        private Label _fontString;
		private Button _fontSelector;
		private ColorButton _bgColor;
		private TreeView _tree;
		private ToolTip _info;
		private CheckBox _useBorder;
        private ColorButton _borderColor;

		/// <summary>
		/// Last size applied to the preview, used to skip re-centering when the size has not
		/// changed.
		/// </summary>
		private Size _previewSize = new Size(0, 0);

        /// <summary>
        /// btnFont must already have a "Tag" binding: its CurrencyManager supplies the row change
        /// events, and the cast or lookup fails without it.
        /// </summary>
        public PopupMenuItemPanel(TreeView tree, ColorButton btnBgColor, Button btnFont, Label lblFontString, CheckBox chbUseBorder, ColorButton btnBorderColor, ToolTip info)
		{
			CurrencyManager cmAttributes = (CurrencyManager)btnFont.DataBindings["Tag"].BindingManagerBase;
			_tree = tree;
			_info = info;

			_bgColor = btnBgColor;
			_fontString = lblFontString;
			_fontSelector = btnFont;
            _useBorder = chbUseBorder;
            _borderColor = btnBorderColor;

            _useBorder.CheckedChanged += new EventHandler(_useBorder_CheckedChanged);
			_fontSelector .Click += new EventHandler(_fontSelector_Click);
			_bgColor.Click += new EventHandler(_bgColor_Click);
			cmAttributes.ItemChanged += new ItemChangedEventHandler(AttributesChanged);
			cmAttributes.PositionChanged += new EventHandler(MenuItem_PositionChanged);
			_fontString.Paint += new PaintEventHandler(_fontString_Paint);
            _borderColor.Click += new EventHandler(_borderColor_Click);
		}

		/// <summary>
		/// Stored as an invariant-culture string in the font button's Tag, so it converts the same
		/// way under any UI culture.
		/// </summary>
		public Font Font
		{
			get
			{
				string fontString = (string)_fontSelector.Tag;
				FontConverter fontConverter = new CultureIndependentFontConverter();
				return (Font)fontConverter.ConvertFromInvariantString(fontString);
			}
			set
			{
				FontConverter fontConverter = new CultureIndependentFontConverter();
				_fontSelector.Tag = fontConverter.ConvertToInvariantString(value);
			}
		}

		/// <summary>
		/// Stored as an HTML colour string in the preview label's Tag, e.g. "#FF0000" or a colour
		/// name.
		/// </summary>
		public Color ForeColor
		{
			get
			{
				return System.Drawing.ColorTranslator.FromHtml((string)_fontString.Tag);
			}
			set
			{
				_fontString.Tag = System.Drawing.ColorTranslator.ToHtml(value);
			}
		}

		#region Event handlers
		private void AttributesChanged(object sender, ItemChangedEventArgs e)
		{
			Update();
		}

		private void MenuItem_PositionChanged(object sender, EventArgs e)
		{
			Update();
		}

		/// <summary>
		/// Cancelling leaves both tags untouched. On OK the font and colour are both written before
		/// the preview is refreshed.
		/// </summary>
		private void ChangeFont()
		{
            C1.Design.FontDialog dlg = new C1.Design.FontDialog();

			dlg.Font = Font;
			dlg.ShowColor = true;
			dlg.Color = ForeColor;

			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			Font = dlg.Font;
			ForeColor = dlg.Color;

			Update();
		}

		private void _fontSelector_Click(object sender, EventArgs e)
		{
			ChangeFont();
		}

		private void _bgColor_Click(object sender, EventArgs e)
		{
			Update();
		}

        /// <summary>
        /// The border colour is used only by the label's Paint handler, so a repaint is enough.
        /// </summary>
        private void _borderColor_Click(object sender, EventArgs e)
        {
            _fontString.Invalidate();
        }

        /// <summary>
        /// Writes the check state straight into the current row's bound field and ends the edit, so
        /// the row changes at once. Does nothing when there is no current row (Position &lt; 0).
        /// </summary>
        private void _useBorder_CheckedChanged(object sender, EventArgs e)
        {
            Binding b = _useBorder.DataBindings["Checked"];
            CurrencyManager cmAttributes = (CurrencyManager)b.BindingManagerBase;
            if (cmAttributes.Position < 0)
            {
                return;
            }
            ((System.Data.DataRowView)cmAttributes.Current).Row[b.BindingMemberInfo.BindingField] = _useBorder.Checked;
            cmAttributes.EndCurrentEdit();
            _fontString.Invalidate();
        }

		/// <summary>
		/// Draws a one-pixel frame just inside the label in the border colour, but only while the
		/// border box is checked.
		/// </summary>
		private void _fontString_Paint(object sender, PaintEventArgs e)
		{
			if (_useBorder.Checked)
			{
				using (Pen pen = new Pen(_borderColor.Value))
				{
					e.Graphics.DrawRectangle(pen, 0, 0, _fontString.Width - 1, _fontString.Height - 1);
				}
			}
		}

		/// <summary>
		/// Sizes the preview to its preferred size plus 4 px and centers it in the parent bounds,
		/// clamping negatives to 0. Example: parent at (10,10) sized 200x100 and preferred 96x16
		/// give 100x20 at (60,50).
		/// </summary>
		private void ChangePreviewBounds()
		{
			int newWidth = _fontString.PreferredWidth + 4;
			int newHeight = _fontString.PreferredHeight + 4;
			if (_previewSize.Width == newWidth && _previewSize.Height == newHeight)
				return;

			Rectangle bounds = _fontString.Parent.Bounds;

			int x = bounds.Left + (bounds.Width - newWidth) / 2;
			int y = bounds.Top + (bounds.Height - newHeight) / 2;

			_fontString.Left = x > 0 ? x : 0;
			_fontString.Top = y > 0 ? y : 0;

			_fontString.Width = _previewSize.Width = newWidth;
			_fontString.Height = _previewSize.Height = newHeight;
		}

		/// <summary>
		/// Returns early without a selected node or an active Tag binding, because Font and
		/// ForeColor are read from the bound tags.
		/// </summary>
		private void UpdatePreview()
		{
			if (_tree.SelectedNode == null)
				return;

			Binding b = _fontString.DataBindings["Tag"];
			if (!b.IsBinding)
				return;

			_fontString.BackColor = _bgColor.Value;

			Color foreColor = ForeColor;
			Font font = Font;

			_fontString.Font = font;
			_fontString.ForeColor = foreColor;
			_fontString.Text = _tree.SelectedNode.Text;

			ChangePreviewBounds();

			FontConverter fontConverter = new CultureIndependentFontConverter();

			string fontString = fontConverter.ConvertToInvariantString(font);
			// Masking with 0xFFFFFF drops the alpha byte so only RGB is printed.
			string tt = string.Format(FontStringPreview, fontString, foreColor.ToArgb() & 0xFFFFFF);

			_info.SetToolTip(_fontSelector, tt);

            string attributesString;
            if (_useBorder.Checked)
            {
                attributesString = AttributesStringPreviewWithBorder;
            }
            else
            {
                attributesString = AttributesStringPreview;
            }

            // The border colour is always passed; the format without a border simply ignores the
            // fourth argument.
            tt = string.Format(attributesString, new object[] {
                                                                  fontString, 
                                                                  foreColor.ToArgb() & 0xFFFFFF, 
                                                                  _bgColor.Value.ToArgb() & 0xFFFFFF,
                                                                  _borderColor.Value.ToArgb() & 0xFFFFFF
                                                              });

			_info.SetToolTip(_fontString, tt);
		}
		#endregion

		#region IThemePanel Implementation
		public void Update()
		{
			UpdatePreview();
		}
		#endregion
    }
}
