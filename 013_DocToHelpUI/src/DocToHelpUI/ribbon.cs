namespace DocToHelpUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using C1.Win.C1DynamicHelp;
    using C1.Win.C1Ribbon;
	/// <summary>
	/// Resolves and locates ribbon elements for the dynamic help.
	/// </summary>
	internal static class C1RibbonHelper
	{
		//--------------------------------------------------------------------------
		/// <summary>
		/// Builds the element info for a ribbon element
		/// </summary>
		internal static UIElementInfo ResolveControl(object control)
		{
			UIElementInfo info = new UIElementInfo(control);
			if (control is RibbonTab)
			{
				RibbonTab tab = (RibbonTab)control;
				if (tab.IsDisposed)
					return null;
				info.Name = tab.ID;
				info.Parent = tab.Ribbon;
			}
			else if (control is RibbonGroup)
			{
				RibbonGroup group = (RibbonGroup)control;
				if (group.IsDisposed)
					return null;
				info.Name = group.ID;
				if (group.Tab == null)
					info.Parent = group.Ribbon;
				else
					info.Parent = group.Tab;
			}
			else if (control is RibbonItem)
			{
				RibbonItem item = (RibbonItem)control;
				if (item.IsDisposed)
					return null;
				info.Name = item.ID;
				if (item.Parent != null)
					info.Parent = item.Parent;
				else if (item.Tab != null)
					info.Parent = item.Tab;
				else
					info.Parent = item.Ribbon;
			}
			else if (control is TextBox)
			{
				TextBox textBox = (TextBox)control;
				if (textBox.IsDisposed)
					return null;
				RibbonItem hostItem = C1Ribbon.GetHostRibbonItem(textBox);
				if (hostItem == null || hostItem.IsDisposed)
					return null;
				info.Parent = hostItem;
				info.Name = textBox.Name;
			}
			else
			{
				return null;
			}
			if (info.Name == "")
			{
				int index = IndexOf(info);
				if (index != -1)
					info.Name = index.ToString();
			}
			return info;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Returns the position of the element within its parent or -1
		/// </summary>
		internal static int IndexOf(UIElementInfo control)
		{
			int index = -1;
			object parent = control.Parent;
			if (parent is RibbonGroup)
				index = ((RibbonGroup)parent).Items.IndexOf(control.UIElement as RibbonItem);
			if (parent is RibbonTab)
				index = ((RibbonTab)parent).Groups.IndexOf(control.UIElement as RibbonGroup);
			if (parent is RibbonDropDownBase)
			{
				if (parent is RibbonApplicationMenu)
				{
					RibbonApplicationMenu menu = (RibbonApplicationMenu)parent;
					index = menu.BottomPaneItems.IndexOf(control.UIElement as RibbonItem);
					if (index < 0)
					{
						index = menu.LeftPaneItems.IndexOf(control.UIElement as RibbonItem);
						if (index >= 0)
						{
							index += 1000;
						}
						else
						{
							index = menu.RightPaneItems.IndexOf(control.UIElement as RibbonItem);
							if (index >= 0)
								index += 2000;
						}
					}
				}
				else if (parent is RibbonComboBox)
				{
					index = ((RibbonComboBox)parent).MenuItems.IndexOf(control.UIElement as RibbonItem);
					if (index < 0)
					{
						index = ((RibbonComboBox)parent).Items.IndexOf(control.UIElement as RibbonItem);
						if (index >= 0)
							index += 1000;
					}
				}
				else if (parent is RibbonGallery)
				{
					index = ((RibbonGallery)parent).MenuItems.IndexOf(control.UIElement as RibbonItem);
					if (index < 0)
					{
						index = ((RibbonGallery)parent).Items.IndexOf(control.UIElement as RibbonItem);
						if (index >= 0)
							index += 1000;
					}
				}
				else
				{
					index = ((RibbonDropDownBase)parent).Items.IndexOf(control.UIElement as RibbonItem);
				}
			}
			else if (parent is RibbonItemContainer)
			{
				index = ((RibbonItemContainer)parent).Items.IndexOf(control.UIElement as RibbonItem);
				if (parent is RibbonQat && index == -1)
				{
					index = ((RibbonQat)parent).MenuItems.IndexOf(control.UIElement as RibbonItem);
					if (index >= 0)
						index += 1000;
				}
			}
			else if (parent is RibbonListItem)
			{
				index = ((RibbonListItem)parent).Items.IndexOf(control.UIElement as RibbonItem);
			}
			else if (parent is C1Ribbon)
			{
				C1Ribbon ribbon = (C1Ribbon)parent;
				if (ribbon.ApplicationMenu.Equals(control.UIElement))
				{
					index = 0;
				}
				else if (ribbon.ConfigToolBar.Equals(control.UIElement))
				{
					index = 1;
				}
				else if (ribbon.Qat.Equals(control.UIElement))
				{
					index = 2;
				}
				else
				{
					index = ribbon.Tabs.IndexOf(control.UIElement as RibbonTab);
					if (index >= 0)
						index += 1000;
				}
			}
			else if (parent is C1StatusBar)
			{
				C1StatusBar statusBar = (C1StatusBar)parent;
				index = statusBar.LeftPaneItems.IndexOf(control.UIElement as RibbonItem);
				if (index < 0)
				{
					index = statusBar.RightPaneItems.IndexOf(control.UIElement as RibbonItem);
					if (index >= 0)
						index += 1000;
				}
			}
			if (parent is RibbonGroup)
				index = ((RibbonGroup)parent).Items.IndexOf(control.UIElement as RibbonItem);
			if (index < 0)
				index = -1;
			return index;
		}

		//--------------------------------------------------------------------------
		internal static object GetSafeItem(RibbonGalleryItemCollection items, int pos)
		{
			if (pos >= 0 && pos < items.Count)
				return items[pos];
			return null;
		}

		internal static object GetSafeItem(RibbonGalleryItemCollection items, string name)
		{
			if (items.Contains(name))
				return items[name];
			return null;
		}

		internal static object GetSafeItem(RibbonGroupCollection items, int pos)
		{
			if (pos >= 0 && pos < items.Count)
				return items[pos];
			return null;
		}

		internal static object GetSafeItem(RibbonGroupCollection items, string name)
		{
			if (items.Contains(name))
				return items[name];
			return null;
		}

		internal static object GetSafeItem(RibbonTabCollection items, int pos)
		{
			if (pos >= 0 && pos < items.Count)
				return items[pos];
			return null;
		}

		internal static object GetSafeItem(RibbonTabCollection items, string name)
		{
			if (items.Contains(name))
				return items[name];
			return null;
		}

		internal static object GetSafeItem(RibbonItemCollection items, int pos)
		{
			if (pos >= 0 && pos < items.Count)
				return items[pos];
			return null;
		}

		internal static object GetSafeItem(RibbonItemCollection items, string name)
		{
			if (items.Contains(name))
				return items[name];
			return null;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Finds a child element by its name or position
		/// </summary>
		internal static object FindControl(object parent, string name)
		{
			int index;
			if (!int.TryParse(name, out index))
				index = -1;
			object result = null;
			try
			{
				if (parent is RibbonGroup)
				{
					if (index != -1)
						result = GetSafeItem(((RibbonGroup)parent).Items, index);
					else
						result = GetSafeItem(((RibbonGroup)parent).Items, name);
				}
				if (parent is RibbonTab)
				{
					if (index != -1)
						result = GetSafeItem(((RibbonTab)parent).Groups, index);
					else
						result = GetSafeItem(((RibbonTab)parent).Groups, name);
				}
				if (parent is RibbonDropDownBase)
				{
					if (parent is RibbonApplicationMenu)
					{
						RibbonApplicationMenu menu = (RibbonApplicationMenu)parent;
						if (index != -1)
						{
							if (index < 1000)
								result = GetSafeItem(menu.BottomPaneItems, index);
							else if (index < 2000)
								result = GetSafeItem(menu.LeftPaneItems, index - 1000);
							else
								result = GetSafeItem(menu.RightPaneItems, index - 2000);
						}
						else if (menu.BottomPaneItems.Contains(name))
							result = GetSafeItem(menu.BottomPaneItems, name);
						else if (menu.LeftPaneItems.Contains(name))
							result = GetSafeItem(menu.LeftPaneItems, name);
						else
							result = GetSafeItem(menu.RightPaneItems, name);
					}
					else if (parent is RibbonComboBox)
					{
						if (index != -1)
						{
							if (index < 1000)
								result = GetSafeItem(((RibbonComboBox)parent).MenuItems, index);
							else
								result = GetSafeItem(((RibbonComboBox)parent).Items, index - 1000);
						}
						else
						{
							result = GetSafeItem(((RibbonComboBox)parent).MenuItems, name);
							if (result == null)
								result = GetSafeItem(((RibbonComboBox)parent).Items, name);
						}
					}
					else if (parent is RibbonGallery)
					{
						if (index != -1)
						{
							if (index < 1000)
								result = GetSafeItem(((RibbonGallery)parent).MenuItems, index);
							else
								result = GetSafeItem(((RibbonGallery)parent).Items, index - 1000);
						}
						else
						{
							result = GetSafeItem(((RibbonGallery)parent).MenuItems, name);
							if (result == null)
								result = GetSafeItem(((RibbonGallery)parent).Items, name);
						}
					}
					else if (index != -1)
						result = GetSafeItem(((RibbonDropDownBase)parent).Items, index);
					else
						result = GetSafeItem(((RibbonDropDownBase)parent).Items, name);
				}
				else if (parent is RibbonItemContainer)
				{
					if (index != -1)
					{
						if (index < 1000)
							result = GetSafeItem(((RibbonItemContainer)parent).Items, index);
						else
							result = GetSafeItem(((RibbonQat)parent).MenuItems, index - 1000);
					}
					else if (((RibbonItemContainer)parent).Items.Contains(name))
						result = GetSafeItem(((RibbonItemContainer)parent).Items, name);
					else
						result = GetSafeItem(((RibbonQat)parent).MenuItems, name);
				}
				else if (parent is RibbonListItem)
				{
					if (index != -1)
						result = GetSafeItem(((RibbonListItem)parent).Items, index);
					else
						result = GetSafeItem(((RibbonListItem)parent).Items, name);
				}
				else if (parent is C1Ribbon)
				{
					C1Ribbon ribbon = (C1Ribbon)parent;
					if (index != -1)
					{
						if (index == 0)
							result = ribbon.ApplicationMenu;
						else if (index == 1)
							result = ribbon.ConfigToolBar;
						else if (index == 2)
							result = ribbon.Qat;
						else
							result = GetSafeItem(ribbon.Tabs, index - 1000);
					}
					else
					{
						result = GetSafeItem(ribbon.Tabs, name);
					}
				}
				else if (parent is C1StatusBar)
				{
					C1StatusBar statusBar = (C1StatusBar)parent;
					if (index != -1)
					{
						if (index < 1000)
							result = GetSafeItem(statusBar.LeftPaneItems, index);
						else
							result = GetSafeItem(statusBar.RightPaneItems, index - 1000);
					}
					else
					{
						result = GetSafeItem(statusBar.LeftPaneItems, name);
						if (result == null)
							result = GetSafeItem(statusBar.RightPaneItems, name);
					}
				}
				if (parent is RibbonGroup)
				{
					if (index != -1)
						result = GetSafeItem(((RibbonGroup)parent).Items, index);
					else
						result = GetSafeItem(((RibbonGroup)parent).Items, name);
				}
			}
			catch
			{
			}
			return result;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Returns the ribbon item under the given screen point
		/// </summary>
		internal static object GetChildAtPoint(object parent, Point pt)
		{
			object child = null;
			if (parent is C1Ribbon)
			{
				C1Ribbon ribbon = (C1Ribbon)parent;
				child = ribbon.GetItemAt(ribbon.PointToClient(pt));
			}
			return child;
		}
	}
}
namespace DocToHelpUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using C1.Win.C1DynamicHelp;
	/// <summary>
	/// Resolves and locates tab pages of the drag tab control for the dynamic help.
	/// </summary>
	internal static class DragTabControlHelper
	{
		//--------------------------------------------------------------------------
		/// <summary>
		/// Returns the position of the tab page within its control or -1
		/// </summary>
		internal static int IndexOf(UIElementInfo control)
		{
			int index = -1;
			object parent = control.Parent;
			if (parent is DragTabControl)
				index = ((DragTabControl)parent).TabPages.IndexOf(control.UIElement as DragTabPage);
			if (index < 0)
				index = -1;
			return index;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Finds a child control by its position
		/// </summary>
		internal static object FindControl(object parent, string name)
		{
			int index;
			if (!int.TryParse(name, out index))
				index = -1;
			object result = null;
			try
			{
				if (parent is DragTabControl)
				{
					DragTabControl tabControl = (DragTabControl)parent;
					if (index != -1 && index < tabControl.Controls.Count)
						result = tabControl.Controls[index];
				}
			}
			catch
			{
			}
			return result;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Returns the tab page or control under the given screen point
		/// </summary>
		internal static object GetChildAtPoint(object parent, Point pt)
		{
			object child = null;
			if (parent is DragTabControl)
			{
				DragTabControl tabControl = (DragTabControl)parent;
				Point clientPoint = tabControl.PointToClient(pt);
				DragTabPage page = tabControl.HitTest(clientPoint.X, clientPoint.Y);
				if (page != null)
					child = page;
				else
					child = tabControl.GetChildAtPoint(clientPoint, GetChildAtPointSkip.Invisible);
			}
			return child;
		}
	}
}
namespace DocToHelpUI
{
    using System;
    using System.Drawing;
    using C1.Win.C1DynamicHelp;
    using C1.Win.C1FlexGrid;
	/// <summary>
	/// Resolves and locates grid columns for the dynamic help.
	/// </summary>
	internal static class C1FlexGridHelper
	{
		//--------------------------------------------------------------------------
		/// <summary>
		/// Builds the element info for a grid column
		/// </summary>
		internal static UIElementInfo ResolveControl(object control)
		{
			UIElementInfo info = new UIElementInfo(control);
			if (control is Column)
			{
				Column column = (Column)control;
				info.Name = column.Name != "" ? column.Name : column.Index.ToString();
				info.Parent = column.Grid;
			}
			else
			{
				return null;
			}
			return info;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Finds a column by its position or name
		/// </summary>
		internal static object FindControl(object parent, string name)
		{
			int index;
			if (!int.TryParse(name, out index))
				index = -1;
			object result = null;
			try
			{
				if (parent is C1FlexGrid)
				{
					C1FlexGrid grid = (C1FlexGrid)parent;
					if (index != -1 && index < grid.Cols.Count)
						result = grid.Cols[index];
					else if (grid.Cols.Contains(name))
						result = grid.Cols[name];
				}
			}
			catch
			{
			}
			return result;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Returns the column under the given screen point
		/// </summary>
		internal static object GetChildAtPoint(object parent, Point pt)
		{
			object child = null;
			if (parent is C1FlexGrid)
			{
				C1FlexGrid grid = (C1FlexGrid)parent;
				HitTestInfo hit = grid.HitTest(grid.PointToClient(pt));
				if (hit.Column != -1)
					child = grid.Cols[hit.Column];
			}
			return child;
		}
	}
}
namespace PropControls
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using C1.Design;
    using System;
    using System.Drawing;
    using System.Windows.Forms.Design;
    using System.Collections;
    using System.Runtime.InteropServices;
	/// <summary>
	/// Summary description for ColorButton.
	/// </summary>
	[ComVisible( false )]
	public class ColorButton : Button
	{
		private Color _color;
		private SolidBrush _brush;
		private bool _useWin32Translator;
		private ColorPickerForm _colorPickerForm;

		/// <summary>
		/// Contructor
		/// </summary>
		public ColorButton() : base()
		{
		}

		public bool AddTransparent2List
		{
			get{ return _useTransparent; }
			set{ _useTransparent = value; }
		}

		[DefaultValue( false )]
		public bool UseWin32Translator
		{
			get{ return _useWin32Translator; }
			set{ _useWin32Translator = value; }
		}

		public Color Value
		{
			get{ return _color; }
			set
			{
				if( _color != value )
				{
					if( _useWin32Translator )
						value = ColorTranslator.FromWin32( ColorTranslator.ToWin32( value ) );
					_color = value;
					_brush = new SolidBrush(value);
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Overriden property
		/// </summary>
		public override string Text
		{
			get{ return base.Text; }
			set
			{
				Value = NameToColor(value);
				this.Update();
			}
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		/// <summary>
		/// Overriden
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);
			if ( FlatStyle != FlatStyle.System )
				return;
			if ( m.Msg != 0xf && m.Msg != 0xa )
				return;

			using( Graphics graphics = Graphics.FromHwnd( m.HWnd ) )
			{
				Repaint( graphics );
			}
		}

		//--------------------------------------------------------------------------
		private void Repaint( Graphics graphics )
		{
			Rectangle rect = this.ClientRectangle;
			rect.Inflate( -4, -4 );
			rect.Y--;
			if ( Text.Length > 0 )
				rect.Width = (rect.Height*3)/2;

			if( _brush != null )
				graphics.FillRectangle( _brush, rect );
			graphics.DrawRectangle( SystemPens.ControlDarkDark, rect );
			base.Text = ColorToName(_color);
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Overriden method for OnPaint event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Repaint( e.Graphics );
		}
        bool _useTransparent = true;
        
        //--------------------------------------------------------------------------
        /// <summary>
        /// Overriden method for OnClick event;calls ColorPickerDialog to get new color
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            if( _colorPickerForm != null && _colorPickerForm.Visible )
            {
                _colorPickerForm.Close();
            }
            else
            {
                _colorPickerForm = new ColorPickerForm();
                _colorPickerForm.Color = _color;
                Rectangle rect = ClientRectangle;
                rect = this.Bounds;
                rect = Parent.RectangleToScreen(rect);
                _colorPickerForm.Location = new Point(rect.X, rect.Y + rect.Height);
                _colorPickerForm.Width = rect.Width;
                _colorPickerForm.FormClosed += new FormClosedEventHandler(_colorPickerForm_FormClosed);
                _colorPickerForm.Show();
            }
            base.OnClick (e);
        }

        //--------------------------------------------------------------------------
        private void _colorPickerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _colorPickerForm.FormClosed -= new FormClosedEventHandler(_colorPickerForm_FormClosed);
            Value = _colorPickerForm.Color;
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Convert typed color name or (#)hex value to existing color or color in argb format 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Color NameToColor(string name)
        {
            return ColorTranslator.FromHtml(name);
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Convert color to string
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private string ColorToName(Color color)
        {
            return ColorTranslator.ToHtml(color);
        }
	}
    
}

namespace PropControls
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using C1.Design;
    using System;
    using System.Drawing;
    using System.Windows.Forms.Design;

    using System.Collections;
    using System.Runtime.InteropServices;
	/// <summary>
	/// Summary description for FontButton.
	/// </summary>
	[ComVisible( false )]
	public class FontButton : Button
	{
		/// <summary>
		/// Contructor
		/// </summary>
		public FontButton() : base()
		{
		}

        private Font _font;
        public Font Value
        {
            get { return _font; }
            set { _font = value; }
        }

		//--------------------------------------------------------------------------
		/// <summary>
		/// Overriden
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
            C1.Design.FontDialog dlg = new C1.Design.FontDialog();
            dlg.Font = _font;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Value = dlg.Font;
            base.OnClick( e );
		}

	}
}
namespace PropControls
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using C1.Design;
    using System;
    using System.Drawing;
    using System.Windows.Forms.Design;

    using System.Collections;
    using System.Runtime.InteropServices;
	/// <summary>
	/// Summary description for ListButton.
	/// </summary>
	[ComVisible( false )]
	public class ListButton : Button
	{
#if !MICRO
		/// <summary>
		/// Creates an instance of the ListButton class
		/// </summary>
		public ListButton() : base()
		{
			_lb = new ListBox();
			_lb.Font = this.Font;
			_lb.BorderStyle = BorderStyle.FixedSingle;
			_lb.IntegralHeight = false;
			_lb.Dock = DockStyle.Fill;
			_lb.MouseUp += new MouseEventHandler(_lb_MouseUp);
			
			_frm = new Form();			
			_frm.FormBorderStyle = FormBorderStyle.None;
			_frm.StartPosition = FormStartPosition.Manual;
			_frm.Font = this.Font;
			_frm.Controls.Add(_lb);
			_frm.Deactivate += new EventHandler(_frm_Deactivate);
		}
		/// <summary>
		/// Text of the button
		/// </summary>
		public override string Text
		{
			get
			{
				if (Value == null) return base.Text;
				return Value.ToString();
			}
			set
			{
				base.Text = value;
			}
		}
		/// <summary>
		/// Items in the lookup
		/// </summary>
		public System.Collections.IEnumerable Items
		{
			set
			{
				_lb.Items.Clear();
				foreach (object obj in value) _lb.Items.Add(obj);
			}
		}
		/// <summary>
		/// Value of the button
		/// </summary>
		public object Value
		{
			get
			{
				return _lb.SelectedItem;
			}
			set
			{
				_lb.SelectedItem = value;
				Invalidate();
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Overriden
		/// </summary>
		protected override void OnClick(EventArgs e)
		{			
			if (ShowDialog() != DialogResult.OK) return;
			Invalidate();
			base.OnClick (e);
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Shows the dialog
		/// </summary>
		/// <returns>Dialog result</returns>
		private DialogResult ShowDialog()
		{	
			_frm.Location = PointToScreen(new Point(0, Height));
			_frm.Size = new Size(Width * 2, Math.Min(_lb.PreferredHeight, Height * 5));
			_frm.DialogResult = DialogResult.None;
			_frm.Show();
			while (_frm.Visible) Application.DoEvents();
			return _frm.DialogResult;
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Processes deactivation
		/// </summary>
		/// <param name="sender">ListButton that provides the event</param>
		/// <param name="e">Event arguments</param>		
		private void _frm_Deactivate(object sender, EventArgs e)
		{
			_frm.Hide();				
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Processes mouse up
		/// </summary>
		/// <param name="sender">ListButton that provides the event</param>
		/// <param name="e">Event arguments</param>		
		private void _lb_MouseUp(object sender, MouseEventArgs e)
		{			
			Control ctl = (Control)sender;
			if (ctl.ClientRectangle.Contains(new Point(e.X, e.Y)))
			{
				_frm.DialogResult = DialogResult.OK;
				_frm.Hide();
			}
		}
		private ListBox _lb;
		private Form _frm;
#endif
	}
}
namespace PropControls
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using C1.Design;
    using System;
    using System.Drawing;
    using System.Windows.Forms.Design;

    using System.Collections;
    using System.Runtime.InteropServices;
	/// <summary>
	/// Summary description for NumericTextBox.
	/// </summary>
	[ComVisible( false )]
	public class NumericTextBox : TextBox
	{
	
		public NumericTextBox() : base()
		{
            Text = "0";
            TextAlign = HorizontalAlignment.Right;
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// calls on text changed event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnTextChanged(EventArgs e)
		{
			if(this.Text.Length == 0)
			{
				this.Text = "0";
			}
			base.OnTextChanged (e);
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Overridden method
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{			
			string alowedSymbols = "+-.01234567890";
			if(e.KeyChar > ' ' && alowedSymbols.IndexOf(e.KeyChar) < 0)
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress (e);
		}
	}
}
namespace PropControls
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using C1.Design;
    using System;
    using System.Drawing;
    using System.Windows.Forms.Design;

    using System.Collections;
    using System.Runtime.InteropServices;
	/// <summary>
	/// Represents the system button that contains picture.
	/// </summary>
	[ComVisible( false )]
	public class ButtonWithImage : Button
	{
		private int _imageIndent;
		
		private bool _isButtonPressed;

		public ButtonWithImage()
		{
		}

		/// <summary>
		/// Gets or sets the distance, in pixels, between the image drawn on the
		/// control and the left or right edge of the control
		/// </summary>
		[Category("Appearance"), DefaultValue(0)]
		public int ImageIndent
		{
			get{return _imageIndent;}
			set
			{
				_imageIndent = value;
				Invalidate();
			}
		}
	
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);

			if ( FlatStyle != FlatStyle.System )
				return;

			if ( m.Msg == 0xf || m.Msg == 0xa )
			{
				PaintImage( m );
				return;
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			_isButtonPressed = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			_isButtonPressed = false;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

		}

		protected void PaintImage(Message m)
		{
			Image image = this.Image;
			if ( image == null )
				return;

			int xAlign = 0;
			int yAlign = 0;
			switch( this.ImageAlign )
			{
				case ContentAlignment.BottomCenter:
					xAlign = (this.ClientSize.Width - image.Width)/2 + _imageIndent;
					yAlign = this.ClientSize.Height - image.Height;
					break;
				case ContentAlignment.BottomLeft:
					xAlign = _imageIndent;
					yAlign = this.ClientSize.Height - image.Height;
					break;
				case ContentAlignment.BottomRight:
					xAlign = this.ClientSize.Width - image.Width - _imageIndent;
					yAlign = this.ClientSize.Height - image.Height;
					break;
				case ContentAlignment.MiddleCenter:
					xAlign = (this.ClientSize.Width - image.Width)/2 + _imageIndent;
					yAlign = (this.ClientSize.Height - image.Height)/2;
					break;
				case ContentAlignment.MiddleLeft:
					xAlign = _imageIndent;
					yAlign = (this.ClientSize.Height - image.Height)/2;
					break;
				case ContentAlignment.MiddleRight:
					xAlign = this.ClientSize.Width - image.Width - _imageIndent;
					yAlign = (this.ClientSize.Height - image.Height)/2;
					break;
				case ContentAlignment.TopCenter:
					xAlign = (this.ClientSize.Width - image.Width)/2 + _imageIndent;
					yAlign = 0;
					break;
				case ContentAlignment.TopLeft:
					xAlign = _imageIndent;
					yAlign = 0;
					break;
				case ContentAlignment.TopRight:
					xAlign = this.ClientSize.Width - image.Width - _imageIndent;
					yAlign = 0;
					break;
			}

			if( Enabled )
			{
				if ( _isButtonPressed )
				{
					xAlign++;
					yAlign++;
				}

				using( Graphics drawGraphics = Graphics.FromHwnd( m.HWnd ) )
				{
					drawGraphics.DrawImage( image, new Point(xAlign, yAlign));
				}
			}
			else
			{
				using( Graphics drawGraphics = Graphics.FromHwnd( m.HWnd ) )
				{
					ControlPaint.DrawImageDisabled( drawGraphics, image, xAlign, yAlign, Color.Black );
				}
			}
		}
	}
}
