/*
 * Translates user-interface strings and Windows Forms controls using string tables chosen by a UI
 * culture. The static constructor reads a locale id from the registry, falling back to US English,
 * and also records the operating system's default culture. Every public entry point lazily fills
 * four Hashtables through InitTables: two flat tables that map a key to text, and two tables that
 * map a form name or control type name to a nested table of source text to translated text.
 * LocalizeControl walks a control tree and replaces each localizable string found in the nested
 * table, recursing into child controls. Strings with no entry are left as they are.
 */
namespace C1.Util.Localization
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Data;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;
	using System.Windows.Forms;

	internal class C1Localizer
	{
		/// <summary>
		/// Windows locale id for English (United States), decimal 1033; used as the registry
		/// default and as the fallback culture.
		/// </summary>
		private const int USLocaleID = 0x0409;
		private const string RegistryValueName = "Language";
		/// <summary>
		/// Assigned in the static constructor, which must happen before GetCurrentUILocaleID opens
		/// this subkey under HKEY_LOCAL_MACHINE.
		/// </summary>
		private static readonly string RegistryKeyName;

		[DllImport("kernel32.dll")]
		private static extern int GetSystemDefaultLCID();
		
		/// <summary>
		/// Flat table maps a key to text; the forms table maps a form or control type name to a
		/// nested Hashtable of source text to translated text.
		/// </summary>
		private static Hashtable _htGetStr = null;
		private static Hashtable _htForms = null;

		/// <summary>
		/// Same shapes as the pair above, but filled by D2HStringTables and used by the GetD2H and
		/// LocalizeD2H entry points.
		/// </summary>
		private static Hashtable _htd2hStr = null;
		private static Hashtable _htd2hForms = null;

		/// <summary>
		/// CurrentUICulture.Name is the key InitTables passes to both table builders; SystemCulture
		/// is computed here but not read elsewhere in this class.
		/// </summary>
		internal static CultureInfo SystemCulture;
		internal static CultureInfo CurrentUICulture;

		/// <summary>
		/// RegistryKeyName is assigned first because GetCurrentUICulter reads it through
		/// GetCurrentUILocaleID.
		/// </summary>
		static C1Localizer()
		{
			RegistryKeyName = "SOFTWARE\\VelteNor\\Doc-To-Help\\Installation";
			CurrentUICulture = GetCurrentUICulter();
			try
			{
				SystemCulture = new CultureInfo(GetSystemDefaultLCID());
			}
			catch (EntryPointNotFoundException)
			{
				// Where the system has no such call (Mono off Windows), its installed culture stands in.
				SystemCulture = CultureInfo.InstalledUICulture;
			}
		}
		
		/// <summary>
		/// If CultureInfo rejects the registry id with an ArgumentException
		/// (CultureNotFoundException derives from it), the culture falls back to en-US, so this
		/// never returns null.
		/// </summary>
		private static CultureInfo GetCurrentUICulter()
		{
			CultureInfo culture;
			int localeId = GetCurrentUILocaleID();
			try
			{
				culture = new CultureInfo(localeId);
			}
			catch(ArgumentException)
			{
				culture = new CultureInfo(USLocaleID);
			}
			return culture;
		}

		/// <summary>
		/// Returns the "Language" registry value parsed as a decimal id, or 0x0409 on any failure.
		/// The default passed to GetValue is a boxed int, so "as string" yields null when the value
		/// is missing or stored as a DWORD, and the default stays. For example, "1031" gives 1031,
		/// while "0x0407" throws FormatException and leaves 1033.
		/// </summary>
		private static int GetCurrentUILocaleID()
		{
			int localeID = USLocaleID;
			string localeIDString = null;
			
			try
			{
				// A missing subkey gives null, and registry access errors are swallowed below;
				// either way localeIDString stays null.
				using(RegistryKey rk = Registry.LocalMachine.OpenSubKey(RegistryKeyName))
				{
					if(rk != null)
					{
						localeIDString = rk.GetValue(RegistryValueName, 
							USLocaleID) as string;
					}
				}
			}
			catch(IOException)
			{}
			catch(ArgumentException)
			{}
			catch(System.Security.SecurityException)
			{}
			catch(UnauthorizedAccessException)
			{}

			try
			{
				if(!string.IsNullOrEmpty(localeIDString))
				{
					localeID = int.Parse(localeIDString);
				}
			}
			catch(FormatException)
			{}
			catch(OverflowException)
			{}

			return localeID;
		}

		//-----------------------------------------------------
		// D2H non-Form strings
		internal static string GetD2HString(string key)
		{
			// InitTables builds all four tables at once, so the first call through any entry point
			// fills the other tables too.
			if (_htd2hStr == null)
				InitTables();

			return GetString(key, _htd2hStr);
		}

		//-----------------------------------------------------
		// Other non-Form strings
		internal static string GetString(string key)
		{
			if (_htGetStr == null)
				InitTables();

			return GetString(key, _htGetStr);
		}

		//-----------------------------------------------------
		private static string GetString(string key, Hashtable ht)
		{
			if (ht != null && ht.Contains(key))
				return (string)ht[key];
			else
				return key;
		}

		//-----------------------------------------------------
		// D2H Form strings
		internal static string GetD2HFormString(System.Windows.Forms.Form frm, string key)
		{
			if (_htd2hForms == null)
				InitTables();

			return GetFormString(frm, key, _htd2hForms);
		}

		//-----------------------------------------------------
		// Other Form strings
		internal static string GetFormString(System.Windows.Forms.Form frm, string key)
		{
			if (_htForms == null)
				InitTables();

			return GetFormString(frm, key, _htForms);
		}


		//-----------------------------------------------------
		private static string GetFormString(System.Windows.Forms.Form frm, string key, Hashtable ht)
		{
			// The outer key is the form's Name. When the form has a table but no entry for key,
			// Lookup returns null rather than the key, unlike the flat GetString.
			if (ht != null && ht.Contains(frm.Name))
				return Lookup(key, ht[frm.Name] as Hashtable);
			else
				return key;
		}

		//-----------------------------------------------------
		// D2H Control strings
		internal static string GetD2HControlString(System.Windows.Forms.Control ctrl, string key)
		{
			if (_htd2hForms == null)
				InitTables();

			return GetControlString(ctrl, key, _htd2hForms);
		}

		//-----------------------------------------------------
		// Other Control strings
		internal static string GetControlString(System.Windows.Forms.Control ctrl, string key)
		{
			if (_htForms == null)
				InitTables();

			return GetControlString(ctrl, key, _htForms);
		}

		//-----------------------------------------------------
		private static string GetControlString(System.Windows.Forms.Control ctrl, string key, Hashtable ht)
		{
			// Matches on the short type name without its namespace, so every instance of a control
			// type shares one nested table.
			string typeName = ctrl.GetType().Name;
			if (ht != null && ht.Contains(typeName))
				return Lookup(key, ht[typeName] as Hashtable);
			else
				return key;
		}


		//-----------------------------------------------------
		// D2H forms
		internal static void LocalizeD2HForm(Control frm, System.ComponentModel.IContainer components)
		{
			if (_htd2hForms == null)
				InitTables();

			LocalizeForm(frm, components, _htd2hForms);
		}

		//-----------------------------------------------------
		// Not D2H forms
		internal static void LocalizeForm(System.Windows.Forms.Control frm, System.ComponentModel.IContainer components)
		{
			if (_htForms == null)
				InitTables();

			LocalizeForm(frm, components, _htForms);
		}

		//-----------------------------------------------------
		private static void LocalizeForm(System.Windows.Forms.Control frm, System.ComponentModel.IContainer components, Hashtable htfrm)
		{
			// Forms whose Name has no entry are left untouched; there is no search of base types
			// here, unlike LocalizeInheritedForm.
			if (htfrm != null && htfrm.Contains(frm.Name))
			{
				Hashtable frmHt = (Hashtable)htfrm[frm.Name];
				LocalizeControl(frm, components, frmHt);
			}
		}

		//-----------------------------------------------------
		// D2H forms
		internal static void LocalizeD2HInheritedForm(System.Windows.Forms.Control frm, System.ComponentModel.IContainer components, object[] miscObjects)
		{
			// Init tables if necessary
			if (_htd2hForms == null)
				InitTables();

			LocalizeInheritedForm(frm, components, miscObjects, _htd2hForms);
		}

		//-----------------------------------------------------
		// Not D2H forms
		internal static void LocalizeInheritedForm(System.Windows.Forms.Control frm, System.ComponentModel.IContainer components, object[] miscObjects)
		{
			// Init tables if necessary
			if (_htForms == null)
				InitTables();

			LocalizeInheritedForm(frm, components, miscObjects, _htForms);
		}

		//-----------------------------------------------------
		private static void LocalizeInheritedForm(System.Windows.Forms.Control frm, System.ComponentModel.IContainer components, object[] miscObjects, Hashtable htfrm)
		{
			// Applies the table for the instance's Name first, then one table for each base type
			// up the hierarchy while the type is still a Control. Each pass looks up the control's
			// current text, so a later base-type table sees text already changed by an earlier
			// pass. The misc objects are localized with every matching table.
			if (htfrm != null)
			{
				Type type = frm.GetType();
				string name = frm.Name;

				while (true)
				{
					if (htfrm.Contains(name))
					{
						Hashtable frmHt = (Hashtable)htfrm[name];
						LocalizeControl(frm, components, frmHt);
						if (miscObjects != null)
						{
							foreach(object obj in miscObjects)
							{
								LocalizeMiscObject(obj, frmHt);
							}
						}
					}

					// The walk stops at Component, so the last name checked is "Control" itself.
					type = type.BaseType;
					if (!typeof(System.Windows.Forms.Control).IsAssignableFrom(type))
						break;

					// Strips the namespace prefix, e.g. "MyApp.Forms.BaseDialog" becomes
					// "BaseDialog"; for a nested type, the "Outer+Inner" part stays.
					string fullName = type.FullName;
					name = fullName.Replace(type.Namespace + ".", "");
				}
			}
		}

		//-----------------------------------------------------
		// Not D2H forms
		internal static void LocalizeInheritedForm(System.Windows.Forms.Control frm, System.ComponentModel.IContainer components)
		{
			// Routes to the three-argument overload, which initializes the tables.
			LocalizeInheritedForm(frm, components, null);
		}

		//-----------------------------------------------------
		// D2H forms
		internal static void LocalizeD2HInheritedForm(System.Windows.Forms.Control frm, System.ComponentModel.IContainer components)
		{
			LocalizeD2HInheritedForm(frm, components, null);
		}

		internal static void LocalizeInheritedControl(System.Windows.Forms.Control ctl, System.ComponentModel.IContainer components)
		{
			LocalizeInheritedControl(ctl, components, null);
		}

		// D2H controls
		internal static void LocalizeD2HInheritedControl(System.Windows.Forms.Control ctl, System.ComponentModel.IContainer components, Object[] miscObjects)
		{
			// Init tables if necessary
			if (_htd2hForms == null)
				InitTables();

			LocalizeInheritedControl(ctl, components, miscObjects, _htd2hForms);
		}

		//-----------------------------------------------------
		// Non-D2H controls
		internal static void LocalizeInheritedControl(System.Windows.Forms.Control ctl, System.ComponentModel.IContainer components, Object[] miscObjects)
		{
			// Init tables if necessary
			if (_htForms == null)
				InitTables();

			LocalizeInheritedControl(ctl, components, miscObjects, _htForms);
		}

		//-----------------------------------------------------
		private static void LocalizeInheritedControl(System.Windows.Forms.Control ctl, System.ComponentModel.IContainer components, Object[] miscObjects, Hashtable htfrm)
		{
			// A null control is ignored here, whereas LocalizeControl throws for it.
			if (ctl == null)
				return;

			string typeName = ctl.GetType().Name;
			// Only the control's short type name is tried; base types are not searched, unlike
			// LocalizeInheritedForm.
			if (htfrm != null && typeName != null && typeName.Length > 0 && htfrm.Contains(typeName))
			{
				Hashtable ctlHt = (Hashtable)htfrm[typeName];
				LocalizeControl(ctl, components, ctlHt);
				if (miscObjects != null)
				{
					foreach(object obj in miscObjects)
					{
						LocalizeMiscObject(obj, ctlHt);
					}
				}
			}
		}

		//-----------------------------------------------------
		// Common routine
		internal static void LocalizeControl(System.Windows.Forms.Control ctl, System.ComponentModel.IContainer components, Hashtable ht)
	    {
			if (ctl == null)
				throw new ArgumentNullException("ctl");
			if (ht == null)
				throw new ArgumentNullException("ht");

			string text = Lookup(ctl.Text, ht);
			if (text != null) ctl.Text = text;

			if (ctl.ContextMenu != null)
			{
				LocalizeContextMenuItems(ctl.ContextMenu.MenuItems, ht);
			}

			if (components != null)
			{
				// Scans every ToolTip component in the container for each control in the tree and
				// translates the tooltip text that component holds for this control.
				foreach (System.ComponentModel.Component comp in components.Components)
				{
					System.Windows.Forms.ToolTip tt = null;
					if (comp is System.Windows.Forms.ToolTip)
						tt = (System.Windows.Forms.ToolTip)comp;

					if (tt != null)
					{
						text= tt.GetToolTip(ctl);
						text = Lookup(text, ht);
						if (text != null) tt.SetToolTip(ctl, text);
					}
				}
			}

			// Runs after the text translation above, so angle brackets in the translated text mark
			// the link span. For "Click <here> now", i=6 and j=11; both brackets are removed,
			// giving "Click here now", and LinkArea(6, 4) covers "here". Only the first '<' and
			// first '>' set the span, but every bracket is removed. Without a bracket pair, the
			// whole text becomes the link.
			if (ctl is System.Windows.Forms.LinkLabel)
			{
				text = ctl.Text;
				System.Windows.Forms.LinkLabel linkLabel = null;
				if (ctl is System.Windows.Forms.LinkLabel)
					linkLabel = (System.Windows.Forms.LinkLabel)ctl;
				int i = text.IndexOf('<');
				int j = text.IndexOf('>');
				if (i > -1 && j > -1 && j > i)
				{
					text = text.Replace("<", "");
					text = text.Replace(">", "");
					linkLabel.Text = text;
					linkLabel.LinkArea = new System.Windows.Forms.LinkArea(i, j-i-1);
				}
				else
				{
					linkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, text.Length);
				}
			}

			// Both the caption and the tooltip of each toolbar button are translated.
			if (ctl is System.Windows.Forms.ToolBar)
			{
				foreach(System.Windows.Forms.ToolBarButton btn in ((System.Windows.Forms.ToolBar)ctl).Buttons)
				{
					text = Lookup(btn.Text, ht);
					if (text != null) btn.Text = text;

					text = Lookup(btn.ToolTipText, ht);
					if (text != null) btn.ToolTipText = text;
				}
			}

			if (ctl is System.Windows.Forms.TabPage)
			{
				System.Windows.Forms.TabPage page = (System.Windows.Forms.TabPage)ctl;
				text = Lookup(page.ToolTipText, ht);
				if (text != null) page.ToolTipText = text;
			}

			// Translates the form's main menu, including submenus, through the same recursive menu
			// routine.
			if (ctl is System.Windows.Forms.Form)
			{
				System.Windows.Forms.Form frm = (System.Windows.Forms.Form)ctl;

				if (frm.Menu != null)
				{
					LocalizeContextMenuItems(frm.Menu.MenuItems, ht);
				}
			}

			if (ctl is System.Windows.Forms.DataGrid)
			{
				System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid)ctl;
				LocalizeDataGridTableStyles(grid.TableStyles, ht);
			}

			if (ctl is System.Windows.Forms.StatusBar)
			{
				System.Windows.Forms.StatusBar statusBar = (System.Windows.Forms.StatusBar)ctl;
				LocalizeStatusBarPanels(statusBar.Panels, ht);
			}

			if (ctl is System.Windows.Forms.ListView)
			{
				System.Windows.Forms.ListView listView = (System.Windows.Forms.ListView)ctl;
				LocalizeListViewColumnHeaders(listView.Columns, ht);
			}

			// Combo boxes get item translation; for other controls, the custom browse button is
			// recognized by its exact full type name, so subclasses of that type don't match.
			if (ctl is System.Windows.Forms.ComboBox)
			{
				System.Windows.Forms.ComboBox comboBox = (System.Windows.Forms.ComboBox)ctl;
				LocalizeComboBoxItems(comboBox, ht);
			}
			else
			{
				string name = ctl.GetType().FullName;
				if (name.Equals("C1.D2HML.Gui.BrowseButton"))
					LocalizeC1BrowseButton(ctl, ht);
			}

			// These custom controls are matched by exact full type name, and their properties are
			// then reached through reflection.
			if (ctl.GetType().FullName.Equals("C1.D2HML.Gui.LinkTextView"))
				LocalizeC1LinkTextView(ctl, ht);
			else if (ctl.GetType().FullName.Equals("C1.D2HML.Gui.UserView"))
				LocalizeC1UserView(ctl, ht);
			else if (ctl.GetType().FullName.Equals("C1.D2HML.Gui.ListControl"))
				LocalizeC1ListControl(ctl, ht);
			else if (ctl.GetType().FullName.Equals("C1.D2HML.Gui.TreeControl"))
				LocalizeC1TreeControl(ctl, ht);

			// Depth-first recursion over the whole control tree, with the same components
			// container and table at every level.
			foreach (System.Windows.Forms.Control child in ctl.Controls)
				LocalizeControl(child, components, ht);
	    }
		
		//-----------------------------------------------------
		internal static void LocalizeContextMenuItems(System.Windows.Forms.Menu.MenuItemCollection items, Hashtable ht)
		{
			// Recurses into each item's submenus, so a menu tree of any depth is translated.
			foreach(System.Windows.Forms.MenuItem mi in items)
			{
				string text = Lookup(mi.Text, ht);
				if (text != null) mi.Text = text;

				if (mi.MenuItems != null)
				{
					LocalizeContextMenuItems(mi.MenuItems, ht);
				}
			}
		}


		//-----------------------------------------------------
		internal static string Lookup(string key, Hashtable ht)
		{
			// Returns null for a null or empty key. Hashtable returns null for a missing key, so
			// null always means "leave unchanged". ht must not be null.
			if (key == null || key.Length == 0)
				return null;
			else
				return (string)ht[key];
		}

		//-----------------------------------------------------
		private static void LocalizeMiscObject(object obj, Hashtable ht)
		{
			// ListView's column header and item collections implement IList, so they are tested
			// before the general IList branch. Objects of any other type are silently ignored.
			if (obj is System.Windows.Forms.ContextMenu)
			{
				LocalizeContextMenuItems(((System.Windows.Forms.ContextMenu)obj).MenuItems, ht);
			}
			else if (obj is System.Windows.Forms.ListView.ColumnHeaderCollection)
			{
				LocalizeListViewColumnHeaders((System.Windows.Forms.ListView.ColumnHeaderCollection)obj, ht);
			}
			else if (obj is System.Windows.Forms.ListView.ListViewItemCollection)
			{
				LocalizeListViewItems((System.Windows.Forms.ListView.ListViewItemCollection)obj, ht);
			}
			else if (obj is System.Windows.Forms.FileDialog)
			{
				LocalizeFileDialog((System.Windows.Forms.FileDialog)obj, ht);
			}
			else if (obj is IList)
			{
				LocalizeStringIList((IList)obj, ht);
			}
		}
		
		//-----------------------------------------------------
		private static void LocalizeStringIList(IList list, Hashtable ht)
		{
			// Read-only lists are skipped, and non-string entries are left in place.
			if (list != null && !list.IsReadOnly)
			{
				for (int i = 0; i < list.Count; i++)
				{
					string s = list[i] as string;
					if (s != null)
					{
						s = Lookup(s, ht);
						if (s != null) list[i] = s;
					}
				}
			}
		}

		//-----------------------------------------------------
		private static void LocalizeListViewColumnHeaders(System.Windows.Forms.ListView.ColumnHeaderCollection headers, Hashtable ht)
		{
			if (headers != null)
			{
				foreach(System.Windows.Forms.ColumnHeader header in headers)
				{
					string text = Lookup(header.Text, ht);
					if (text != null) header.Text = text;
				}
			}
		}

		//-----------------------------------------------------
		private static void LocalizeListViewItems(System.Windows.Forms.ListView.ListViewItemCollection items, Hashtable ht)
		{
			if (items != null)
			{
				foreach(System.Windows.Forms.ListViewItem item in items)
				{
					string text = Lookup(item.Text, ht);
					if (text != null) item.Text = text;
				}
			}
		}

		//-----------------------------------------------------
		private static void LocalizeFileDialog(FileDialog dialog, Hashtable ht)
		{
			if (dialog != null)
			{
				string text = Lookup(dialog.Title, ht);
				if (text != null) dialog.Title = text;

				// The whole filter string, e.g. "Text files|*.txt", is a single lookup key.
				text = Lookup(dialog.Filter, ht);
				if (text != null) dialog.Filter = text;
			}
		}

		//-----------------------------------------------------
		private static void LocalizeDataGridTableStyles(System.Windows.Forms.GridTableStylesCollection styles, Hashtable ht)
		{
			if (styles != null)
			{
				foreach(System.Windows.Forms.DataGridTableStyle style in styles)
				{
					LocalizeDataGridColumnStyles(style.GridColumnStyles, ht);
				}
			}
		}

		//-----------------------------------------------------
		private static void LocalizeDataGridColumnStyles(System.Windows.Forms.GridColumnStylesCollection styles, Hashtable ht)
		{
			if (styles != null)
			{
				foreach(System.Windows.Forms.DataGridColumnStyle style in styles)
				{
					string text = Lookup(style.HeaderText, ht);
					if (text != null) style.HeaderText = text;
				}
			}
		}

		//-----------------------------------------------------
		private static void LocalizeStatusBarPanels(System.Windows.Forms.StatusBar.StatusBarPanelCollection panels, Hashtable ht)
		{
			if (panels != null)
			{
				foreach(System.Windows.Forms.StatusBarPanel panel in panels)
				{
					string text = Lookup(panel.Text, ht);
					if (text != null) panel.Text = text;
				}
			}
		}

		//-----------------------------------------------------
		private static void LocalizeComboBoxItems(System.Windows.Forms.ComboBox comboBox, Hashtable ht)
		{
			// Non-string items become null through "as string", so Lookup returns null and the
			// item is kept.
			for (int i = 0; i < comboBox.Items.Count; i++)
			{
				string item = comboBox.Items[i] as string;
				item = Lookup(item, ht);
				if (item != null)
					comboBox.Items[i] = item;
			}
		}

		//-----------------------------------------------------
		// Helper for localizing control in VelteNor win helpl assembly
		private static void LocalizeC1BrowseButton(System.Windows.Forms.Control ctl, Hashtable ht)
		{
			// Reflection is used by property name; the property must exist with a getter and
			// setter and hold a string, or InvokeMember or the cast throws.
			LocalizeStringProperty(ctl, "BrowseText", ht);
		}

		private static void LocalizeC1LinkTextView(System.Windows.Forms.Control ctl, Hashtable ht)
		{
			LocalizeStringProperty(ctl, "BannerText", ht);

			LocalizeStringProperty(ctl, "LabelText", ht);
		}

		//-----------------------------------------------------
		private static void LocalizeC1UserView(System.Windows.Forms.Control ctl, Hashtable ht)
		{
			LocalizeStringProperty(ctl, "Item", ht);
			LocalizeStringProperty(ctl, "Label", ht);
			LocalizeStringProperty(ctl, "DefaultItem", ht);
			LocalizeStringListProperty(ctl, "UserData", ht);
		}

		//-----------------------------------------------------
		private static void LocalizeC1ListControl(System.Windows.Forms.Control ctl, Hashtable ht)
		{
			LocalizeStringProperty(ctl, "NoItemsText", ht);

			LocalizeStringProperty(ctl, "LabelText", ht);

			LocalizeStringProperty(ctl, "ItemName", ht);

			LocalizeStringProperty(ctl, "CheckText", ht);
		}

		//-----------------------------------------------------
		private static void LocalizeC1TreeControl(System.Windows.Forms.Control ctl, Hashtable ht)
		{
			// A tree control exposes the same localizable properties as the list control, so the
			// list routine is reused.
			LocalizeC1ListControl(ctl, ht);
		}

		//-----------------------------------------------------
		private static void LocalizeStringProperty(System.Windows.Forms.Control ctl, string property, Hashtable ht)
		{
			// Reads the current value as the lookup key; a null or empty value gives null from
			// Lookup, and the setter is then not called.
			string stringVal = (string)ctl.GetType().InvokeMember(property, BindingFlags.GetProperty, null, ctl, new object[0]);

			string newVal = Lookup(stringVal, ht);
			if (newVal != null)
				ctl.GetType().InvokeMember(property, BindingFlags.SetProperty, null, ctl, new object[]{newVal});
		}

		//-----------------------------------------------------
		private static void LocalizeStringListProperty(System.Windows.Forms.Control ctl, string property, Hashtable ht)
		{
			// The property value must be an IList for its strings to be translated; any other type
			// passes null to LocalizeStringIList, which then does nothing.
			object listObj = ctl.GetType().InvokeMember(property, BindingFlags.GetProperty, null, ctl, new object[0]);

			if (listObj == null)
				return;

			LocalizeStringIList(listObj as IList, ht);

			// Need to put back in case it was a clone (we don't know how a control is implemented)
			ctl.GetType().InvokeMember(property, BindingFlags.SetProperty, null, ctl, new object[]{listObj});
		}

		/// <summary>
		/// Replaces all four tables with new ones and fills them for the culture name, e.g.
		/// "en-US". Both builders receive the same name, so the two families of tables always match
		/// one culture.
		/// </summary>
		private static void InitTables()
		{
			_htGetStr = new Hashtable();
			_htForms = new Hashtable();

			_htd2hStr = new Hashtable();
			_htd2hForms = new Hashtable();

			// Current user language key is looked up in the registry...
			string key = CurrentUICulture.Name;
			// Fills the general tables first; the D2H builder on the next line fills its own pair
			// independently.
			StringTables.InitTables(_htGetStr, _htForms, key);

			// D2H string tables are initialized from D2H namespace
			C1.D2H.D2HStringTables.InitTables(_htd2hStr, _htd2hForms, key);
		}

	}
}
