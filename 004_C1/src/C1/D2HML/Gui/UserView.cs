/*
 * A labeled combo box for choosing a window name, plus a button that opens a menu to add, delete
 * or clear entries in a user list. That list is kept in UserData, whose first slot is reserved for
 * the default item, and it can be saved to and loaded from a file through Storage. LoadProjectData
 * can instead fill the combo from a running DocToHelpInstance. After that, user-list changes are
 * no longer mirrored in the combo and the button is hidden. Text changes are reported through
 * ItemChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using PropControls;
using DocToHelp;
using C1.Util;
using C1.Util.Localization;

namespace C1.D2HML.Gui
{
	[ComVisible(false)]
	public class UserView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ToolTip toolTip;
		private ButtonWithImage button;
		private System.Windows.Forms.ComboBox comboBox;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemClear;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UserView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialization code 
			C1Localizer.LocalizeInheritedControl(this, components, new object[] { contextMenu });

			_userData = null;
			_command = DocToHelpInstance.Command.GetWindows;
			_projectDataLoaded = false;
			// The default item comes from the designer's first combo entry, so it stays null if
			// the combo starts empty.
			if(comboBox.Items.Count != 0) _defaultItem = (string)comboBox.Items[0];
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserView));
			this.button = new PropControls.ButtonWithImage();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.label = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItemClear = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// button
			// 
			this.button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button.Image = ((System.Drawing.Image)(resources.GetObject("button.Image")));
			this.button.Location = new System.Drawing.Point(223, 0);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(25, 21);
			this.button.TabIndex = 2;
			this.toolTip.SetToolTip(this.button, "Manage window list");
			this.button.Click += new System.EventHandler(this.ShowListMenu);
			// 
			// comboBox
			// 
			this.comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox.Items.AddRange(new object[] {
														  "(Default)"});
			this.comboBox.Location = new System.Drawing.Point(66, 0);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(150, 21);
			this.comboBox.Sorted = true;
			this.comboBox.TabIndex = 1;
			this.comboBox.Text = "(Default)";
			this.comboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemKeyDown);
			this.comboBox.Validated += new System.EventHandler(this.ItemValidated);
			this.comboBox.TextChanged += new System.EventHandler(this.ItemTextChanged);
			// 
			// label
			// 
			this.label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label.Location = new System.Drawing.Point(0, 3);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(64, 18);
			this.label.TabIndex = 0;
			this.label.Text = "&Window:";
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemAdd,
																						this.menuItemDelete,
																						this.menuItemClear});
			this.contextMenu.Popup += new System.EventHandler(this.PopupListMenu);
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "&Add To List";
			this.menuItemAdd.Click += new System.EventHandler(this.AddUserItem);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Index = 1;
			this.menuItemDelete.Text = "&Delete From List";
			this.menuItemDelete.Click += new System.EventHandler(this.DeleteUserItem);
			// 
			// menuItemClear
			// 
			this.menuItemClear.Index = 2;
			this.menuItemClear.Text = "&Clear List";
			this.menuItemClear.Click += new System.EventHandler(this.ClearUserData);
			// 
			// UserView
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button,
																		  this.comboBox,
																		  this.label});
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "UserView";
			this.Size = new System.Drawing.Size(248, 21);
			this.ResumeLayout(false);

		}
		#endregion

		[Category("Behavior")]
		public event EventHandler ItemChanged;

		[Category("Behavior")]
		public event CancelEventHandler BeforeItemAdd;

		[Category("Appearance")]
		public string Item
		{
			get 
			{
				string tmp = comboBox.Text.Trim();
				// Text that matches the default item, after trimming, reads as empty, so callers
				// never see the placeholder.
				if(tmp.Equals(_defaultItem)) return string.Empty;
				return tmp;
			}
			set
			{
				if(value == null) value = string.Empty;
				string tmp = value.Trim();
				// An empty value shows the default item. The combo text is replaced, and then
				// ItemChanged is raised directly.
				if(tmp == string.Empty) tmp = _defaultItem;
				comboBox.ResetText();
				comboBox.SelectedText = tmp;
				ItemTextChanged(this, new System.EventArgs());
			}
		}

		private string _defaultItem;
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.All)]
		public string DefaultItem
		{
			get { return _defaultItem; }
			set 
			{
				if(value == null) return;
				// This runs before _defaultItem changes, so Item is checked against the old
				// default. Example: the text shows "(Default)", Item reads "", and the new default
				// is displayed.
				if(Item == string.Empty) Item = value;
				_defaultItem = value;
				// The UserData getter guarantees index 0 exists by seeding an empty list with the
				// default.
				this.UserData[0] = value;
				// Once project data is loaded, the combo holds the project list and its first
				// entry is left alone.
				if(_projectDataLoaded) return;
				if(comboBox.Items.Count != 0) comboBox.Items[0] = value;
			}
		}

		[Category("Appearance")]
		public string Label
		{
			get { return label.Text; }
			set { label.Text = value; }
		}

		[Category("Layout")]
		public int LabelWidth
		{
			get { return label.Width; }
			set 
			{
				// The combo shifts and shrinks by the same amount, so its right edge stays put.
				// Example: label 64→80 gives diff 16, combo left 66→82 and width 150→134.
				int diff = value - label.Width;
				label.Width = value;
				comboBox.Left = comboBox.Left + diff;
				comboBox.Width = comboBox.Width - diff;
			}
		}

		private int _command;
		[Category("Appearance")]
		public int ButtonCommand
		{
			get { return _command; }
			set { _command = value; }
		}

		[Category("Appearance")]
		public Image ButtonImage
		{
			get { return button.Image; }
			set { button.Image = value; }
		}

		[Category("Appearance")]
		public string ButtonToolTip
		{
			get { return toolTip.GetToolTip(button); }
			set { toolTip.SetToolTip(button, C1Localizer.GetString(value)); }
		}

		private bool _projectDataLoaded;
		public bool LoadProjectData()
		{
			DocToHelpInstance LoadedInstance = new DocToHelpInstance();
			int ret = LoadedInstance.LoadRunning();
			// Any return value other than 1 fails the load without touching the combo.
			if(ret != 1) return false;
			try
			{
				string[] arr = LoadedInstance.GetArray(_command);
				if(arr == null) return false;
				// The combo is rebuilt as the default item followed by the project entries. Hiding
				// the button removes access to the user-list menu.
				comboBox.Items.Clear();
				comboBox.Items.Add(_defaultItem);
				comboBox.Items.AddRange(arr);
				button.Visible = false;
				_projectDataLoaded = true;
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				// Runs on every path once LoadRunning has succeeded, including the null-array
				// return.
				LoadedInstance.Dispose();
			}
		}

		public bool ProjectItemExists(string name)
		{
			// Before project data is loaded, every name counts as existing, and so does a blank
			// name. Matching is trimmed and case-insensitive.
			if(!_projectDataLoaded) return true;
			name = name.Trim().ToLower();
			if(name == string.Empty) return true;
			foreach(string item in comboBox.Items)
				if(item.Trim().ToLower().Equals(name)) return true;
			return false;
		}

		private ArrayList _userData;
		[Category("Appearance")]
		public ArrayList UserData
		{
			get
			{
				if(_userData == null) _userData = new ArrayList();
				// An empty list is seeded with the default item so that slot 0 can always be read
				// or written.
				if(_userData.Count == 0) _userData.Add(_defaultItem);
				return _userData;
			}
			set 
			{
				// Assigning null makes the getter below rebuild a list that holds only the
				// default. Null entries are skipped when filling the combo.
				_userData = value;
				if(_projectDataLoaded) return;
				comboBox.Items.Clear();
				foreach(string item in UserData)
					if(item != null) comboBox.Items.Add(item);
			}
		}

		public bool LoadUserData(string fileName)
		{
			object userData = Storage.Load(fileName);
			if(userData == null)
			{
				UserData = null;
				return false;
			}
			try
			{
				ArrayList arr = (ArrayList)userData;
				// The stored first entry is replaced by the current default. A non-ArrayList
				// result fails the cast and returns false.
				if(arr.Count != 0) arr[0] = _defaultItem;
				UserData = arr;
				return true;
			}			
			catch
			{
				return false;
			}
		}

		public bool SaveUserData(string fileName)
		{
			ArrayList arr = this.UserData;
			// This writes the literal placeholder into the live list object, not a copy, before
			// saving.
			arr[0] = "(Default)";
			return Storage.Save(arr, fileName);
		}

		private void AddUserItem(object sender, System.EventArgs e)
		{
			// Subscribers can cancel the add by setting Cancel.
			if(BeforeItemAdd != null)
			{
				CancelEventArgs cea = new CancelEventArgs();
				BeforeItemAdd(this, cea);
				if(cea.Cancel) return;
			}
			string tmp = this.Item;
			if(tmp == string.Empty) return;
			// Duplicates are not added. The combo is only updated while it shows the user list.
			if(!UserData.Contains(tmp)) UserData.Add(tmp);
			if(_projectDataLoaded) return;
			if(!comboBox.Items.Contains(tmp))
				comboBox.Items.Add(tmp);
			comboBox.Focus();
		}

		private void DeleteUserItem(object sender, System.EventArgs e)
		{
			string tmp = this.Item;
			if(tmp == string.Empty) return;
			if(tmp.Equals(_defaultItem)) return;
			if(UserData.Contains(tmp)) UserData.Remove(tmp);
			if(_projectDataLoaded) return;
			if(comboBox.Items.Contains(tmp))
				comboBox.Items.Remove(tmp);
			// Clearing the text makes Item read as empty, and then listeners are notified.
			comboBox.Text = string.Empty;
			ItemTextChanged(sender, e);
			comboBox.Focus();
		}

		private void ClearUserData(object sender, System.EventArgs e)
		{
			// Goes through the setter, which leaves a list holding only the default.
			UserData = null;
			if(_projectDataLoaded) return;
			comboBox.Text = string.Empty;
			ItemTextChanged(sender, e);
			comboBox.Focus();
		}

		private void ItemTextChanged(object sender, System.EventArgs e)
		{
			if(ItemChanged != null) ItemChanged(this, e);
		}

		private void ItemValidated(object sender, System.EventArgs e)
		{
			// Blank text on validation is turned back into the default item through the Item
			// setter.
			if(comboBox.Text.Trim() == string.Empty) this.Item = string.Empty;
		}

		private void ItemKeyDown(object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.L:
					// Only Ctrl+L exactly opens the menu. Extra modifiers such as Shift do not
					// match.
					if(e.Modifiers == Keys.Control)
						ShowListMenu(sender, e);
					return;
			}
		}
	
		private void ShowListMenu(object sender, EventArgs e)
		{
			if(_projectDataLoaded) return;
			contextMenu.Show(button, new System.Drawing.Point(0, button.Height));
		}

		private void PopupListMenu(object sender, EventArgs e)
		{
			string tmp = this.Item;
			// Because Item reads the default as empty, the default can never be added or deleted.
			// Clear is enabled only when the list holds more than the default entry.
			bool contain = (UserData.Contains(tmp));
			this.menuItemAdd.Enabled = (!contain) && (tmp != string.Empty);
			this.menuItemDelete.Enabled = contain && (tmp != string.Empty);
			this.menuItemClear.Enabled = (UserData.Count > 1);
		}
	}
}
