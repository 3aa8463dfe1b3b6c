// Stand-in for the ribbon control library's drawing of elements: each element is shown by a Windows Forms
// tool strip item (button, drop-down, combo box, text box, label, separator, progress bar) that
// reflects the element's state and passes clicks, drop-downs, focus and typed text back to it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
	internal static class RibbonViews
	{
		/// <summary>Text boxes of edit and combo boxes, with the element each belongs to.</summary>
		internal static readonly Dictionary<Control, RibbonItem> Hosts = new Dictionary<Control, RibbonItem>();

		/// <summary>A split button as Mono draws it, whose arrow Mono tests against a rectangle starting at the strip's
		/// top: a press on the arrow is handed on with its y taken from the button's top, so it opens in any row.</summary>
		class SplitButton : ToolStripSplitButton
		{
			protected override void OnMouseDown(MouseEventArgs e)
			{
				MouseEventArgs a = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y - Bounds.Top, e.Delta);
				base.OnMouseDown(DropDownButtonBounds.Contains(a.Location) ? a : e);
			}
		}

		internal static ToolStripItem Create(RibbonItem item, bool inMenu)
		{
			ToolStripItem v;
			if (item is RibbonSeparator)
				v = new ToolStripSeparator();
			else if (item is RibbonLabel)
				v = new ToolStripLabel();
			else if (item is RibbonProgressBar)
				v = new ToolStripProgressBar();
			else if (item is RibbonEditBox)
				v = EditBox((RibbonEditBox)item);
			else if (item is RibbonComboBox)
				v = ComboBox((RibbonComboBox)item);
			else if (item is RibbonColorPicker)
				v = ColorPicker((RibbonColorPicker)item);
			else if (item is RibbonGallery)
				v = Gallery((RibbonGallery)item);
			else if (item is RibbonSplitButton)
			{
				ToolStripSplitButton sb = new SplitButton();
				sb.ButtonClick += (s, e) => item.OnClick(e);
				DropDownOf(sb, (RibbonDropDownBase)item);
				v = sb;
			}
			else if (item is RibbonDropDownBase)
			{
				ToolStripDropDownItem dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
				DropDownOf(dd, (RibbonDropDownBase)item);
				v = dd;
			}
			else if (item is RibbonItemContainer)
			{
				// a list item or a toolbar inside a menu: one entry joining its parts' text
				ToolStripMenuItem mi = new ToolStripMenuItem();
				mi.Click += (s, e) => item.OnClick(e);
				v = mi;
			}
			else
			{
				v = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
				v.Click += (s, e) => item.OnClick(e);
			}
			v.MouseEnter += (s, e) => item.OnMouseEnter(e);
			v.MouseLeave += (s, e) => item.OnMouseLeave(e);
			v.Tag = item;
			item._views.RemoveAll(o => o.IsDisposed);
			item._views.Add(v);
			Apply(item, v);
			return v;
		}

		/// <summary>The menu of a drop-down element, built from its items each time it opens.</summary>
		static void DropDownOf(ToolStripDropDownItem dd, RibbonDropDownBase item)
		{
			dd.DropDownItems.Add(new ToolStripMenuItem());
			dd.DropDownOpening += (s, e) =>
			{
				item.OnDropDown(e);
				Fill(dd.DropDownItems, item);
			};
			dd.DropDownClosed += (s, e) => item.OnDropDownClosed(e);
		}

		internal static void Fill(ToolStripItemCollection target, RibbonItem item)
		{
			Clear(target);
			IEnumerable<RibbonItem> items = item.Children;
			RibbonApplicationMenu app = item as RibbonApplicationMenu;
			if (app != null)
			{
				AddAll(target, app.LeftPaneItems);
				if (app.RightPaneItems.Count > 0)
					target.Add(new ToolStripSeparator());
				AddAll(target, app.RightPaneItems);
				if (app.BottomPaneItems.Count > 0)
					target.Add(new ToolStripSeparator());
				AddAll(target, app.BottomPaneItems);
				return;
			}
			AddAll(target, items);
		}

		/// <summary>Empties a menu, disposing the old entries so that their elements drop them.</summary>
		internal static void Clear(ToolStripItemCollection target)
		{
			ToolStripItem[] old = new ToolStripItem[target.Count];
			target.CopyTo(old, 0);
			target.Clear();
			foreach (ToolStripItem o in old)
				o.Dispose();
		}

		static void AddAll(ToolStripItemCollection target, IEnumerable<RibbonItem> items)
		{
			foreach (RibbonItem i in items)
			{
				if (i is RibbonToolBar || i is RibbonToggleGroup)
					AddAll(target, ((RibbonItemContainer)i).Items);
				else
					target.Add(i.CreateView(true));
			}
		}

		static ToolStripItem EditBox(RibbonEditBox item)
		{
			ToolStripTextBox tb = new ToolStripTextBox();
			bool changed = false;
			// only what the author types goes back to the item (Apply's own setting of the text box doesn't)
			tb.TextChanged += (s, e) => { if (tb.Focused && tb.Text != item.Text) { changed = true; item.Text = tb.Text; } };
			tb.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					changed = false;
					item.OnChangeCommitted(EventArgs.Empty);
					e.SuppressKeyPress = true;
				}
			};
			tb.Enter += (s, e) => item.RaiseRibbonEvent(RibbonEventType.FocusIn);
			tb.Leave += (s, e) =>
			{
				if (changed)
				{
					changed = false;
					item.OnChangeCommitted(EventArgs.Empty);
				}
				item.RaiseRibbonEvent(RibbonEventType.FocusOut);
			};
			Hosts[tb.TextBox] = item;
			return tb;
		}

		static ToolStripItem ComboBox(RibbonComboBox item)
		{
			ToolStripComboBox cb = new ToolStripComboBox();
			cb.DropDown += (s, e) =>
			{
				item.OnDropDown(e);
				cb.Items.Clear();
				foreach (RibbonItem i in item.Items)
					cb.Items.Add(i.Text);
			};
			cb.DropDownClosed += (s, e) => item.OnDropDownClosed(e);
			cb.SelectedIndexChanged += (s, e) =>
			{
				if (cb.SelectedItem != null && cb.Focused)
				{
					item.Text = cb.SelectedItem.ToString();
					item.OnChangeCommitted(EventArgs.Empty);
				}
			};
			cb.TextChanged += (s, e) => { if (cb.Focused) item.Text = cb.Text; };
			cb.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					item.Text = cb.Text;
					item.OnChangeCommitted(EventArgs.Empty);
					e.SuppressKeyPress = true;
				}
			};
			cb.Enter += (s, e) => item.RaiseRibbonEvent(RibbonEventType.FocusIn);
			cb.Leave += (s, e) => item.RaiseRibbonEvent(RibbonEventType.FocusOut);
			return cb;
		}

		static ToolStripItem ColorPicker(RibbonColorPicker item)
		{
			ToolStripSplitButton sb = new SplitButton();
			sb.ButtonClick += (s, e) => item.OnClick(e);
			sb.DropDownItems.Add(new ToolStripMenuItem());
			sb.DropDownOpening += (s, e) =>
			{
				sb.DropDownItems.Clear();
				if (item.ShowAutomaticColor)
					sb.DropDownItems.Add("Automatic", Swatch(item.AutomaticColor), (s2, e2) => item.PickColor(item.AutomaticColor));
				sb.DropDownItems.Add("More Colors...", null, (s2, e2) =>
				{
					using (ColorDialog d = new ColorDialog())
					{
						d.Color = item.Color;
						if (d.ShowDialog() == DialogResult.OK)
							item.PickColor(d.Color);
					}
				});
			};
			return sb;
		}

		static Image Swatch(Color c)
		{
			Bitmap b = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(b))
			using (Brush br = new SolidBrush(c))
			{
				g.FillRectangle(br, 1, 1, 14, 14);
				g.DrawRectangle(Pens.Gray, 1, 1, 13, 13);
			}
			return b;
		}

		static ToolStripItem Gallery(RibbonGallery item)
		{
			ToolStripDropDownButton dd = new ToolStripDropDownButton();
			dd.DropDownItems.Add(new ToolStripMenuItem());
			dd.DropDownOpening += (s, e) =>
			{
				item.OnDropDown(e);
				Clear(dd.DropDownItems);
				foreach (RibbonGalleryItem gi in item.Items)
				{
					ToolStripItem v = gi.CreateView(true);
					((ToolStripMenuItem)v).Checked = gi == item.SelectedItem;
					RibbonGalleryItem g = gi;
					v.MouseEnter += (s2, e2) => item.OnHighlightedItemChanged(g);
					dd.DropDownItems.Add(v);
				}
				if (item.MenuItems.Count > 0)
					dd.DropDownItems.Add(new ToolStripSeparator());
				AddAll(dd.DropDownItems, item.MenuItems);
			};
			dd.DropDownClosed += (s, e) => { item.OnHighlightedItemChanged(null); item.OnDropDownClosed(e); };
			return dd;
		}

		/// <summary>Shows the element's state on the tool strip item.</summary>
		internal static void Apply(RibbonItem item, ToolStripItem v)
		{
			v.Enabled = item.Enabled;
			v.Visible = item.Visible;
			v.ToolTipText = PlainText(item.ToolTip);
			bool inMenu = v.Owner is ToolStripDropDown || v.OwnerItem != null;
			if (v is ToolStripTextBox)
			{
				ToolStripTextBox tb = (ToolStripTextBox)v;
				tb.Width = ((RibbonEditBox)item).TextAreaWidth;
				if (tb.Text != item.Text)
					tb.Text = item.Text;
				return;
			}
			if (v is ToolStripComboBox)
			{
				ToolStripComboBox cb = (ToolStripComboBox)v;
				cb.Width = ((RibbonComboBox)item).TextAreaWidth;
				cb.MaxDropDownItems = Math.Max(((RibbonComboBox)item).MaxDropDownItems, 1);
				if (cb.Text != item.Text && !cb.Focused)
					cb.Text = item.Text;
				return;
			}
			if (v is ToolStripProgressBar)
			{
				RibbonProgressBar p = (RibbonProgressBar)item;
				ToolStripProgressBar pb = (ToolStripProgressBar)v;
				pb.Minimum = p.Minimum;
				pb.Maximum = p.Maximum;
				pb.Value = p.Value;
				return;
			}
			if (v is ToolStripSeparator)
				return;
			string text = item.Text;
			if (item is RibbonApplicationMenu && text.Length == 0)
				text = "File"; // the application button without a caption
			RibbonItemContainer c = item as RibbonItemContainer;
			if (c != null && v is ToolStripMenuItem)
			{
				// a list item shows the text of its parts
				text = "";
				foreach (RibbonItem part in c.Items)
					if (part.Text.Length > 0)
						text += (text.Length > 0 ? " " : "") + part.Text;
			}
			v.Text = text;
			Image img = item is RibbonGalleryItem ? (item.LargeImage ?? item.SmallImage) : (item.SmallImage ?? item.LargeImage);
			if (item is RibbonColorPicker)
				img = Swatch(((RibbonColorPicker)item).Color);
			v.Image = img;
			v.DisplayStyle = img != null && text.Length == 0 ? ToolStripItemDisplayStyle.Image
				: img == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
			if (item is RibbonGalleryItem && v is ToolStripMenuItem)
				v.ImageScaling = ToolStripItemImageScaling.None;
			bool check = item is RibbonToggleButton ? ((RibbonToggleButton)item).Pressed
				: item is RibbonCheckBox && ((RibbonCheckBox)item).Checked;
			if (v is ToolStripButton)
				((ToolStripButton)v).Checked = check;
			else if (v is ToolStripMenuItem && !(item is RibbonGalleryItem))
				((ToolStripMenuItem)v).Checked = check;
			// Outside menus a check box is a plain button whose text starts with a ballot-box
			// glyph for its state, not the library's drawn check box.
			if (item is RibbonCheckBox && !inMenu && v is ToolStripButton)
				v.Text = (check ? "\u2611 " : "\u2610 ") + text;
		}

		/// <summary>Tooltip text without its markup.</summary>
		internal static string PlainText(string html)
		{
			if (string.IsNullOrEmpty(html))
				return null;
			// Markup is stripped here, not rendered. Only br tags and closing div tags become line
			// breaks, and all other formatting is lost, whereas the library shows a ribbon
			// tooltip's HTML formatted.
			string s = Regex.Replace(html, "<br\\s*/?>|</div>", "\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "<[^>]*>", "");
			return System.Net.WebUtility.HtmlDecode(s).Trim();
		}
	}
}
