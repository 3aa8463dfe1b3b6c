/*
 * Edits toolbar layout held in a typed Data dataset, where toolbars hold ordered button groups and
 * groups hold ordered buttons tied to command rows. The tree mirrors ToolBar, ButtonsGroup and
 * Button rows, and each node's Tag is an ItemInfo. The list box shows navigator commands that no
 * button row uses yet. Drag-drop, Up/Down and the add/remove buttons change the tree and the
 * dataset's Order columns together, then rebuild the list. SetBindings must supply a dataset with
 * at least one toolbar before anything is shown, and selecting a tree node points the bound group
 * editors at that group's row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using C1.D2H;
using System.IO;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Implements IBindableUserControl so a host can hand over a shared Data set and BindingContext
	/// through SetBindings.
	/// </summary>
	public class ucToolbarConfiguration : System.Windows.Forms.UserControl, IBindableUserControl
	{
		private System.Windows.Forms.TreeView tvToolbars;
		private System.Windows.Forms.ListBox lbButtons;
		private System.Windows.Forms.Button btnGroupRemove;
		private System.Windows.Forms.Button btnGroupAdd;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnFromGroup;
		private System.Windows.Forms.Button btnToGroup;
		private System.Windows.Forms.ComboBox cbGroupAlignment;
		private System.Windows.Forms.CheckBox cbGroupBorder;
		private System.Windows.Forms.TextBox txtGroupSeparator;
		private System.Windows.Forms.Button btnCustomRemove;
		private System.Windows.Forms.Button btnCustomAdd;
		private System.Windows.Forms.Label selectorGeneralSeparator;
		private System.Windows.Forms.Label lblGroupSeparator;
		private System.Windows.Forms.Label lblGroupAlignment;



		private System.Windows.Forms.Label lblGroupProperties;

		
		/// <summary>
		/// Starts as the Data instance created in InitializeComponent, which the designer bindings
		/// point at; setBindings recognizes bindings by comparing against this field, and
		/// SetBindings then replaces it.
		/// </summary>
		private Data properties = null;
		/// <summary>
		/// Maps command node paths to localized display names; Hashtable.Add throws on a duplicate
		/// key, so initCommands may run only once per instance.
		/// </summary>
		private Hashtable commands = new Hashtable(8);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		

		public ucToolbarConfiguration()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Drops the designer's sample entries, so both views are filled only from the dataset.
			lbButtons.Items.Clear();

			tvToolbars.Nodes.Clear();
			initCommands();
		}

		#region IBindableUserControl Members

		// recursively set bindings to new object for all controls
		private void setBindings(Control ctrl, Data Properties)
		{
			// Walks every descendant depth-first and retargets only bindings on the old dataset,
			// keeping each binding's property name and member path. The inner loop runs backwards
			// so that RemoveAt does not skip entries and the replacement appended at the end is
			// never visited again.
			for( int i = 0; i < ctrl.Controls.Count; i++ )
			{
				// Only rebind if this data object is bound
				for( int j = ctrl.Controls[i].DataBindings.Count - 1; j >= 0; j-- )
				{
					// Compares against the field, not the parameter, so this must run before
					// SetBindings assigns the new dataset to the field.
					if( ctrl.Controls[i].DataBindings[j].DataSource == properties )
					{
						string propertyName = ctrl.Controls[i].DataBindings[j].PropertyName;
						string dataMember = ctrl.Controls[i].DataBindings[j].BindingMemberInfo.BindingMember;
						ctrl.Controls[i].DataBindings.RemoveAt( j );
						ctrl.Controls[i].DataBindings.Add( new Binding( propertyName, Properties, dataMember ) );
					}
				}	// for
				setBindings( ctrl.Controls[i], Properties );
			}
		}
		/// <summary>
		/// Does nothing when the dataset has no toolbar rows: the old bindings, field and tree stay
		/// as they were. The BindingContext is set first so the new bindings resolve in the host's
		/// context, and initControls runs last because it reads the field.
		/// </summary>
		public void SetBindings(BindingContext BC, Data Properties)
		{
			if(Properties.ToolBar.Count > 0)
			{
				this.BindingContext = BC;
				setBindings( this, Properties );
				this.properties = Properties;
				initControls();
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.btnFromGroup = new System.Windows.Forms.Button();
			this.btnToGroup = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.lblGroupSeparator = new System.Windows.Forms.Label();
			this.lblGroupAlignment = new System.Windows.Forms.Label();
			this.cbGroupAlignment = new System.Windows.Forms.ComboBox();
			this.properties = new Data();
			this.cbGroupBorder = new System.Windows.Forms.CheckBox();
			this.txtGroupSeparator = new System.Windows.Forms.TextBox();
			this.lbButtons = new System.Windows.Forms.ListBox();
			this.btnCustomRemove = new System.Windows.Forms.Button();
			this.btnCustomAdd = new System.Windows.Forms.Button();
			this.btnGroupRemove = new System.Windows.Forms.Button();
			this.btnGroupAdd = new System.Windows.Forms.Button();
			this.tvToolbars = new System.Windows.Forms.TreeView();
			this.lblGroupProperties = new System.Windows.Forms.Label();
			this.selectorGeneralSeparator = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnFromGroup
			// 
			this.btnFromGroup.Enabled = false;
			this.btnFromGroup.Location = new System.Drawing.Point(184, 112);
			this.btnFromGroup.Name = "btnFromGroup";
			this.btnFromGroup.Size = new System.Drawing.Size(48, 23);
			this.btnFromGroup.TabIndex = 6;
			this.btnFromGroup.Text = "&>";
			this.btnFromGroup.Click += new System.EventHandler(this.btnFromGroup_Click);
			// 
			// btnToGroup
			// 
			this.btnToGroup.Enabled = false;
			this.btnToGroup.Location = new System.Drawing.Point(184, 80);
			this.btnToGroup.Name = "btnToGroup";
			this.btnToGroup.Size = new System.Drawing.Size(48, 23);
			this.btnToGroup.TabIndex = 5;
			this.btnToGroup.Text = "&<";
			this.btnToGroup.Click += new System.EventHandler(this.btnToGroup_Click);
			// 
			// btnDown
			// 
			this.btnDown.Enabled = false;
			this.btnDown.Location = new System.Drawing.Point(184, 48);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(48, 23);
			this.btnDown.TabIndex = 4;
			this.btnDown.Text = "&Down";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.Enabled = false;
			this.btnUp.Location = new System.Drawing.Point(184, 16);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(48, 23);
			this.btnUp.TabIndex = 3;
			this.btnUp.Text = "&Up";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// lblGroupSeparator
			// 
			this.lblGroupSeparator.Location = new System.Drawing.Point(24, 328);
			this.lblGroupSeparator.Name = "lblGroupSeparator";
			this.lblGroupSeparator.Size = new System.Drawing.Size(88, 20);
			this.lblGroupSeparator.TabIndex = 14;
			this.lblGroupSeparator.Text = "&Separator";
			this.lblGroupSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblGroupAlignment
			// 
			this.lblGroupAlignment.Location = new System.Drawing.Point(24, 304);
			this.lblGroupAlignment.Name = "lblGroupAlignment";
			this.lblGroupAlignment.Size = new System.Drawing.Size(88, 20);
			this.lblGroupAlignment.TabIndex = 12;
			this.lblGroupAlignment.Text = "&Alignment";
			this.lblGroupAlignment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbGroupAlignment
			// 
			this.cbGroupAlignment.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.properties, "ButtonsGroup.Alignment", true));
			this.cbGroupAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGroupAlignment.Location = new System.Drawing.Point(112, 302);
			this.cbGroupAlignment.Name = "cbGroupAlignment";
			this.cbGroupAlignment.Size = new System.Drawing.Size(121, 21);
			this.cbGroupAlignment.TabIndex = 13;
			// 
			// properties
			// 
			this.properties.DataSetName = "Data";
			this.properties.Locale = new System.Globalization.CultureInfo("en-US");
			this.properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// cbGroupBorder
			// 
			this.cbGroupBorder.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ButtonsGroup.Border", true));
			this.cbGroupBorder.Location = new System.Drawing.Point(24, 352);
			this.cbGroupBorder.Name = "cbGroupBorder";
			this.cbGroupBorder.Size = new System.Drawing.Size(88, 21);
			this.cbGroupBorder.TabIndex = 16;
			this.cbGroupBorder.Text = "&Border";
			// 
			// txtGroupSeparator
			// 
			this.txtGroupSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "ButtonsGroup.SeparatorString", true));
			this.txtGroupSeparator.Location = new System.Drawing.Point(112, 326);
			this.txtGroupSeparator.Name = "txtGroupSeparator";
			this.txtGroupSeparator.Size = new System.Drawing.Size(120, 20);
			this.txtGroupSeparator.TabIndex = 15;
			this.txtGroupSeparator.Text = "&nbsp";
			// 
			// lbButtons
			// 
			this.lbButtons.AllowDrop = true;
			this.lbButtons.IntegralHeight = false;
			this.lbButtons.Items.AddRange(new object[] {
														   "Add to Favorites",
														   "Contents",
														   "Email",
														   "Favorites",
														   "Index",
														   "Next",
														   "Previous",
														   "Print",
														   "Search",
														   "SyncToc"});
			this.lbButtons.Location = new System.Drawing.Point(240, 8);
			this.lbButtons.Name = "lbButtons";
			this.lbButtons.Size = new System.Drawing.Size(136, 212);
			this.lbButtons.Sorted = true;
			this.lbButtons.TabIndex = 2;
			this.lbButtons.DragDrop += new System.Windows.Forms.DragEventHandler(this.lbButtons_DragDrop);
			this.lbButtons.SelectedIndexChanged += new System.EventHandler(this.lbButtons_SelectedIndexChanged);
			this.lbButtons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbButtons_MouseDown);
			this.lbButtons.DragOver += new System.Windows.Forms.DragEventHandler(this.lbButtons_DragOver);
			// 
			// btnCustomRemove
			// 
			this.btnCustomRemove.Enabled = false;
			this.btnCustomRemove.Location = new System.Drawing.Point(240, 248);
			this.btnCustomRemove.Name = "btnCustomRemove";
			this.btnCustomRemove.Size = new System.Drawing.Size(136, 23);
			this.btnCustomRemove.TabIndex = 10;
			this.btnCustomRemove.Text = "R&emove Custom Button";
			this.btnCustomRemove.Click += new System.EventHandler(this.btnCustomRemove_Click);
			// 
			// btnCustomAdd
			// 
			this.btnCustomAdd.Location = new System.Drawing.Point(240, 224);
			this.btnCustomAdd.Name = "btnCustomAdd";
			this.btnCustomAdd.Size = new System.Drawing.Size(136, 23);
			this.btnCustomAdd.TabIndex = 8;
			this.btnCustomAdd.Text = "Add &Custom Button";
			this.btnCustomAdd.Click += new System.EventHandler(this.btnCustomAdd_Click);
			// 
			// btnGroupRemove
			// 
			this.btnGroupRemove.Enabled = false;
			this.btnGroupRemove.Location = new System.Drawing.Point(4, 248);
			this.btnGroupRemove.Name = "btnGroupRemove";
			this.btnGroupRemove.Size = new System.Drawing.Size(175, 23);
			this.btnGroupRemove.TabIndex = 9;
			this.btnGroupRemove.Text = "&Remove Group";
			this.btnGroupRemove.Click += new System.EventHandler(this.btnGroupRemove_Click);
			// 
			// btnGroupAdd
			// 
			this.btnGroupAdd.Location = new System.Drawing.Point(4, 224);
			this.btnGroupAdd.Name = "btnGroupAdd";
			this.btnGroupAdd.Size = new System.Drawing.Size(175, 23);
			this.btnGroupAdd.TabIndex = 7;
			this.btnGroupAdd.Text = "Add &Group";
			this.btnGroupAdd.Click += new System.EventHandler(this.btnGroupAdd_Click);
			// 
			// tvToolbars
			// 
			this.tvToolbars.AllowDrop = true;
			this.tvToolbars.HideSelection = false;
			this.tvToolbars.Location = new System.Drawing.Point(4, 8);
			this.tvToolbars.Name = "tvToolbars";
			this.tvToolbars.Size = new System.Drawing.Size(176, 208);
			this.tvToolbars.TabIndex = 1;
			this.tvToolbars.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvToolbars_DragDrop);
			this.tvToolbars.DragOver += new System.Windows.Forms.DragEventHandler(this.tvToolbars_DragOver);
			this.tvToolbars.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvToolbars_AfterSelect);
			this.tvToolbars.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvToolbars_MouseDown);
			// 
			// lblGroupProperties
			// 
			this.lblGroupProperties.Location = new System.Drawing.Point(8, 280);
			this.lblGroupProperties.Name = "lblGroupProperties";
			this.lblGroupProperties.Size = new System.Drawing.Size(88, 16);
			this.lblGroupProperties.TabIndex = 34;
			this.lblGroupProperties.Text = "Group Properties:";
			// 
			// selectorGeneralSeparator
			// 
			this.selectorGeneralSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.selectorGeneralSeparator.Location = new System.Drawing.Point(104, 288);
			this.selectorGeneralSeparator.Name = "selectorGeneralSeparator";
			this.selectorGeneralSeparator.Size = new System.Drawing.Size(272, 1);
			this.selectorGeneralSeparator.TabIndex = 35;
			// 
			// ucToolbarConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblGroupProperties);
			this.Controls.Add(this.selectorGeneralSeparator);
			this.Controls.Add(this.btnFromGroup);
			this.Controls.Add(this.btnToGroup);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.lbButtons);
			this.Controls.Add(this.btnCustomRemove);
			this.Controls.Add(this.btnCustomAdd);
			this.Controls.Add(this.btnGroupRemove);
			this.Controls.Add(this.btnGroupAdd);
			this.Controls.Add(this.tvToolbars);
			this.Controls.Add(this.cbGroupBorder);
			this.Controls.Add(this.cbGroupAlignment);
			this.Controls.Add(this.lblGroupSeparator);
			this.Controls.Add(this.lblGroupAlignment);
			this.Controls.Add(this.txtGroupSeparator);
			this.Name = "ucToolbarConfiguration";
			this.Padding = new System.Windows.Forms.Padding(4);
			this.Size = new System.Drawing.Size(384, 376);
			this.Load += new System.EventHandler(this.ucToolbarConfiguration_Load);
			((System.ComponentModel.ISupportInitialize)(this.properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Keys are built with Path.Combine, so they carry the platform separator; getCommandName
		/// matches them against CommandRow.Node by exact string, and any other Node falls back to
		/// its last path segment.
		/// </summary>
		private void initCommands()
		{
			string NAVIGATOR_COMMANDS = Path.Combine("Navigator", "Commands");
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Previous"),Command.Previous);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Next"),Command.Next);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Contents"),Command.Contents);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Index"),Command.Index);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Search"),Command.Search);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Favorites"),Command.Favorites);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"FavoritesAdd"),Command.FavoritesAdd);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Email"),Command.Email);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"Print"),Command.Print);
			commands.Add(Path.Combine(NAVIGATOR_COMMANDS,"SyncToc"),Command.SyncToc);
		}


		/// <summary>
		/// Selects the first group of the first toolbar, or the toolbar itself when it has no
		/// groups; this raises AfterSelect, which sets button states and the binding position.
		/// Selecting list item 0 likewise raises SelectedIndexChanged.
		/// </summary>
		private void ucToolbarConfiguration_Load(object sender, System.EventArgs e)
		{
			if(tvToolbars.Nodes.Count > 0)
			{
				if(tvToolbars.Nodes[0].Nodes.Count>0)
					tvToolbars.SelectedNode = this.tvToolbars.Nodes[0].Nodes[0];
				else
					tvToolbars.SelectedNode = this.tvToolbars.Nodes[0];
			}
			if(lbButtons.Items.Count > 0)
			{
				this.lbButtons.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Rebuilds the tree and the list, then gives the alignment combo a three-row table.
		/// Because ValueMember is ID, the SelectedValue binding reads and writes the integer ID in
		/// ButtonsGroup.Alignment, not the display name.
		/// </summary>
		private void initControls()
		{
			loadProperties();
			DataTable alignments = new DataTable("Alignments");
			alignments.Columns.Add("ID", typeof(int));
			alignments.Columns.Add("Name", typeof(string));
			alignments.Rows.Add(new object[]{0,GroupAlignment.Left});
			alignments.Rows.Add(new object[]{1,GroupAlignment.Center});
			alignments.Rows.Add(new object[]{2,GroupAlignment.Right});
			this.cbGroupAlignment.DisplayMember = "Name";
			this.cbGroupAlignment.ValueMember = "ID";
			this.cbGroupAlignment.DataSource = alignments;
		}

		/// <summary>
		/// Tree labels get a localized suffix, while ItemInfo keeps the bare name; lookups must
		/// therefore use info.Name and never node.Text.
		/// </summary>
		private string getToolBarName(string name)
		{
			return name + " " + TextConstants.ToolBarText;
		}
		private string getGroupName(string name)
		{
			return name + " " + TextConstants.GroupText;
		}
		/// <summary>
		/// Rebuilds the whole tree from the dataset: toolbars in table order, and groups and
		/// buttons in their Order sequence.
		/// </summary>
		private void loadProperties()
		{
			tvToolbars.Nodes.Clear();
			for(int i = 0; i < properties.ToolBar.Count; i++)
			{
				ItemInfo info = new ItemInfo(
					properties.ToolBar[i].Name, ObjectType.Toolbar);
				TreeNode barNode = tvToolbars.Nodes.Add(getToolBarName(info.Name));
				barNode.Tag = info;
				Data.ButtonsGroupRow[] groups = properties.ToolBar[i].GetButtonsGroupRows();
				int[] indexes = new int[groups.Length];
				// Builds the inverse of the Order permutation so the next loop visits groups in
				// Order sequence. Example: rows with Order 2, 0, 1 give indexes [1, 2, 0], so rows
				// 1, 2, 0 are added. This expects each toolbar's Orders to be exactly 0..n-1; an
				// Order outside that range throws here.
				for(int j=0;j < groups.Length; indexes[groups[j].Order]=j, j++);
				for(int j = 0; j < groups.Length; j++)
				{
					if(groups[indexes[j]].Toolbar == properties.ToolBar[i].Name)
					{
						info = new ItemInfo(
							groups[indexes[j]].Name, ObjectType.Group);
						TreeNode groupNode = barNode.Nodes.Add(getGroupName(info.Name));
						groupNode.Tag = info;
						Data.ButtonRow[] buttons = groups[indexes[j]].GetButtonRows();
						int[] indexes1 = new int[buttons.Length];
						// Same inverse-permutation step for the buttons of one group; button
						// Orders must be dense from 0 within the group.
						for(int k=0;k < buttons.Length; indexes1[buttons[k].Order]=k, k++);
						for(int k = 0; k < buttons.Length; k++)
						{
							if(buttons[indexes1[k]].Group == groups[indexes[j]].Name)
							{
								// Node holds the button row's Name, which addButton sets to the
								// command's Node path. Tree buttons and list items therefore carry
								// the same Node value for the same command.
								string commandName = getCommandName(buttons[indexes1[k]].CommandRow);
								info = new ItemInfo(commandName, buttons[indexes1[k]].Name, 
									ObjectType.Button);
								TreeNode buttonNode = groupNode.Nodes.Add(info.Name);
								buttonNode.Tag = info;
							}
						}
					}
				}
			}
			tvToolbars.ExpandAll();
			// The list depends on which commands have button rows, so it is refreshed after every
			// tree rebuild.
			loadAvailableButtons();
		}

		/// <summary>
		/// Known navigator paths give localized names; any other path, such as a custom button's,
		/// gives its last segment, for example "MyButton".
		/// </summary>
		private string getCommandName(Data.CommandRow row)
		{
			if(commands.ContainsKey(row.Node))
				return commands[row.Node].ToString();
			return Path.GetFileName(row.Node);
		}

		/// <summary>
		/// Lists only commands that have no button rows and whose Node starts with the navigator
		/// commands path, so a command in use disappears from the list. The list box is Sorted,
		/// which orders entries by ItemInfo.ToString. Clearing resets SelectedIndex to -1, and the
		/// final call then disables To Group and Remove Custom.
		/// </summary>
		private void loadAvailableButtons()
		{
			lbButtons.Items.Clear();
			for(int i = 0; i < properties.Command.Count; i++)
			{
				if(properties.Command[i].GetButtonRows().Length == 0)
				{
					if( properties.Command[i].Node.StartsWith( Path.Combine("Navigator", "Commands") ) )
					{
						string nodeName = getCommandName(properties.Command[i]);
						ItemInfo info = new ItemInfo(
							nodeName, properties.Command[i].Node, ObjectType.Button);
						lbButtons.Items.Add(info);
					}
				}
			}
			lbButtonsSelectionChanged();
		}
		/// <summary>
		/// A null or toolbar target is ignored. On a button, the new button goes right after it in
		/// the same group; on a group, it is appended. Example: dropping onto the button at index 1
		/// gives idx 2, and dropping onto a group with 3 buttons gives idx 3. The tree index and
		/// the new Order are the same number.
		/// </summary>
		private void addButtonToGroup(ItemInfo btnInfo, TreeNode selectedNode)
		{
			if(selectedNode != null && selectedNode.Parent != null)
			{
				int idx;
				if(selectedNode.Parent.Parent != null)
				{
					idx = selectedNode.Index;
					selectedNode = selectedNode.Parent;
				}
				else
				{
					idx = selectedNode.Nodes.Count-1;
				}
				idx++;
				ItemInfo groupInfo = (ItemInfo)selectedNode.Tag;
				TreeNode btnNode  = new TreeNode(btnInfo.Name);
				btnNode.Tag = btnInfo;
				selectedNode.Nodes.Insert(idx, btnNode);
				addButton(btnInfo.Node, groupInfo.Name, idx);
			}
		}
		/// <summary>
		/// Up and Down wrap around: Down on the last sibling goes to index 0, and Up on the first
		/// goes to the last index. The dataset Order is moved to the target index first, and the
		/// tree index is adjusted afterwards.
		/// </summary>
		private void moveNode(TreeNode node, bool up)
		{
			ItemInfo info = (ItemInfo)node.Tag;
			if(info.Type == ObjectType.Toolbar)
				return;
			if(!up)
			{
				int idx = getNextNodeIndex(node);
				if(info.Type == ObjectType.Button)
				{
					moveButton(info.Node, idx);
				}
				else if(info.Type == ObjectType.Group)
				{
					moveGroup(info.Name, idx);
				}
				// moveTreeNode subtracts one on forward moves, so a forward target is raised by
				// one here. Example with 3 siblings: moving index 0 down gives idx 1, then 2, then
				// back to 1 inside moveTreeNode. The wrap to 0 needs no raise.
				if(idx != 0) idx++;
				moveTreeNode(node, idx);
			}
			else
			{
				int idx = getPreviousNodeIndex(node);
				if(info.Type == ObjectType.Button)
				{
					moveButton(info.Node, idx);
				}
				else if(info.Type == ObjectType.Group)
				{
					moveGroup(info.Name, idx);
				}
				// Only the wrap from the first sibling to the end is a forward move. Example with
				// 3 siblings: idx 2 becomes 3, moveTreeNode lowers it to 2, and the node ends up
				// last.
				if(idx == node.Parent.Nodes.Count-1) idx++;
				moveTreeNode(node, idx);
			}
		}
		/// <summary>
		/// Sets the ButtonsGroup currency position to the row named like the selected group, or
		/// like a selected button's parent group. This makes the Alignment, Separator and Border
		/// editors show that group. A selected toolbar leaves the position unchanged.
		/// </summary>
		private void activateBinding()
		{
			string tableName = properties.ButtonsGroup.TableName;
			// The data member is the table name, which matches the "ButtonsGroup.X" paths of the
			// designer bindings, so both use the same CurrencyManager.
			CurrencyManager cm = (CurrencyManager)this.BindingContext[properties, tableName];
			PropertyDescriptor pd = cm.GetItemProperties()[properties.ButtonsGroup.NameColumn.ColumnName];
			IBindingList list = (IBindingList)cm.List;
			TreeNode node = tvToolbars.SelectedNode;
			ItemInfo info = (ItemInfo)node.Tag;
			if(info.Type == ObjectType.Button)
			{
				node = node.Parent;
				info = (ItemInfo)node.Tag;
			}
			if(info.Type == ObjectType.Group)
			{
				int idx = list.Find(pd, info.Name);
				cm.Position = idx;
			}
		}
		/// <summary>
		/// Wraps from the last index to 0. The node must have a parent, so toolbar nodes must not
		/// reach here; moveNode returns early for them.
		/// </summary>
		private int getNextNodeIndex(TreeNode node)
		{
			if(node == null)
				return -1;
			return (node.Index == node.Parent.Nodes.Count-1) ? 0 : node.Index+1;
		}
		/// <summary>
		/// Wraps from index 0 to the last sibling index; a null node gives -1.
		/// </summary>
		private int getPreviousNodeIndex(TreeNode node)
		{
			if(node == null)
				return -1;
			return (node.Index == 0) ? node.Parent.Nodes.Count-1 : node.Index-1;
		}

		private TreeNode getPreviousNode(TreeNode node)
		{
			int idx = getPreviousNodeIndex(node);
			if(idx == -1)
				return null;
			else
				return node.Parent.Nodes[idx];
		}

		private TreeNode getNextNode(TreeNode node)
		{
			int idx = getNextNodeIndex(node);
			if(idx == -1)
				return null;
			else
				return node.Parent.Nodes[idx];
		}
		/// <summary>
		/// The index is counted before removal; removing the node shifts later siblings down by
		/// one, so forward moves are lowered by one. Reselecting raises AfterSelect, which
		/// refreshes the button states and the binding.
		/// </summary>
		private void moveTreeNode(TreeNode node, int index)
		{
			TreeNode parent = node.Parent;
			if(node.Index < index)
			{
				index--;
			}
			node.Remove();
			parent.Nodes.Insert(index, node);
			tvToolbars.SelectedNode = node;
		}
		/// <summary>
		/// Renumbers the group's toolbar so the group lands at the index. Moving earlier, every
		/// Order in [index, old] gets +1, then the group is set to the index. Example: moving 3 to
		/// 1 turns 1, 2, 3 into 2, 3, 4, then sets the group to 1. Moving later, the XOR swap makes
		/// the range [old, target] with direction -1. Example: moving 1 to 3 turns 1, 2, 3 into 0,
		/// 1, 2, then sets the group to 3.
		/// </summary>
		private void moveGroup(string groupName, int index)
		{
			Data.ButtonsGroupRow group = properties.ButtonsGroup.FindByName(groupName);
			Data.ButtonsGroupRow[] groups = group.ToolBarRow.GetButtonsGroupRows();
			int order = group.Order;
			int direction = 1;
			if(order < index)
			{
				//swap order, index
				order = order ^ index;
				index = order ^ index;
				order = order ^ index;
				direction = -1;
			}
			for(int i = 0; i < groups.Length; i++)
			{
				if(groups[i].Order >= index && groups[i].Order <= order)
				{
					groups[i].Order = groups[i].Order + direction;
				}
			}
			if(direction == 1)
			{
				group.Order = index;
			}
			else 
			{
				group.Order = order;
			}
		}
		/// <summary>
		/// Finds the first button row whose Name matches (the loop stops once one is found), then
		/// applies the same renumbering as moveGroup within that button's group.
		/// </summary>
		private void moveButton(string buttonName, int index)
		{
			Data.ButtonRow button = null;
			int i;
			for(i = 0; i < properties.Button.Count && button==null; i++)
			{
				if(properties.Button[i].Name == buttonName)
				{
					button = properties.Button[i];
				}
			}
			int order = button.Order;
			int direction = 1;
			if(order < index)
			{
				//swap order, index
				order = order ^ index;
				index = order ^ index;
				order = order ^ index;
				direction = -1;
			}
			Data.ButtonRow[] buttons = button.ButtonsGroupRow.GetButtonRows();
			for(i = 0; i < buttons.Length; i++)
			{
				if(buttons[i].Order >= index && buttons[i].Order <= order)
				{
					buttons[i].Order = buttons[i].Order + direction;
				}
			}
			if(direction == 1)
			{
				button.Order = index;
			}
			else
			{
				button.Order = order;
			}
		}

		/// <summary>
		/// The new row is already in the table when its siblings are read, so it is skipped while
		/// every row at or after its Order is shifted by one. Example: Orders 0, 1, 2 with an
		/// insert at 1 become 0, 2, 3, and the new row is 1. The group name must match an existing
		/// group for ButtonsGroupRow to resolve.
		/// </summary>
		private void addButton(string name, string group, int order)
		{
			Data.ButtonRow btn = properties.Button.NewButtonRow();
			btn.Group = group;
			btn.Name = name;
			btn.Order = order;
			properties.Button.AddButtonRow(btn);
			Data.ButtonRow[] buttons = btn.ButtonsGroupRow.GetButtonRows();
			for(int i = 0 ; i < buttons.Length; i++)
			{
				if(buttons[i].Order >= btn.Order)
					if(btn != buttons[i])
						buttons[i].Order = buttons[i].Order + 1;
			}
			loadAvailableButtons();
		}
		/// <summary>
		/// Does nothing when no row has that name. Closes the gap by lowering every later Order in
		/// the group. AcceptChanges removes the row from the table instead of leaving it marked
		/// Deleted; reading fields of a Deleted row throws in ADO.NET, and later loops over
		/// properties.Button read fields.
		/// </summary>
		private void removeButton(string name)
		{
			Data.ButtonRow row = null;
			int i;
			for(i = 0; i < properties.Button.Count; i++)
			{
				if(properties.Button[i].Name == name)
				{
					row = properties.Button[i];
					break;
				}
			}
			if(row == null)
				return;
			Data.ButtonRow[] buttonRows = row.ButtonsGroupRow.GetButtonRows();
			for(i = 0; i < buttonRows.Length; i++)
			{
				if(buttonRows[i].Order > row.Order)
				{
					buttonRows[i].Order = buttonRows[i].Order - 1;
				}
			}
			row.Delete();
			properties.Button.AcceptChanges();
			loadAvailableButtons();
		}
		/// <summary>
		/// Defaults depend on the toolbar's Node file name: one named TOPIC in any case gets right
		/// alignment and no border, and all others get left alignment with a border. The caller
		/// chooses the Order. btnGroupAdd passes the new last index, so no siblings need
		/// renumbering.
		/// </summary>
		private void addGroup(string name, string toolbar, int order)
		{
			string toolBarFileName = Path.GetFileName(properties.ToolBar.FindByName(toolbar).Node).ToUpper();

			Data.ButtonsGroupRow group = properties.ButtonsGroup.NewButtonsGroupRow();
			if( toolBarFileName == "TOPIC" )
				group.Alignment = (int)GroupAlignment.Right;
			else
				group.Alignment = (int)GroupAlignment.Left;
			group.Border = toolBarFileName == "TOPIC" ? false : true;
			group.Name = name;
			group.Order = order;
			group.SeparatorString = "&nbsp;";
			group.Toolbar = toolbar;
			properties.ButtonsGroup.AddButtonsGroupRow(group);
		}
		private string getToolbar(string groupName)
		{
			Data.ButtonsGroupRow group = properties.ButtonsGroup.FindByName(groupName);
			return group.Toolbar;
		}
		/// <summary>
		/// Moves a group, possibly to another toolbar. It closes the gap in the old toolbar,
		/// reassigns the toolbar, parks the group in the last slot there, and lets moveGroup shift
		/// it to the target order. Example: moving into a toolbar with groups 0, 1 at order 1 parks
		/// it at 2, then moveGroup turns 1, 2 into 2, 3 and sets it to 1.
		/// </summary>
		private void replaceGroup(string name, string toolbar, int order)
		{
			Data.ButtonsGroupRow group = properties.ButtonsGroup.FindByName(name);
			Data.ToolBarRow gToolBar = group.ToolBarRow;
			Data.ButtonsGroupRow[] groups = gToolBar.GetButtonsGroupRows();
			for(int i = 0; i < groups.Length; i++)
			{
				if(groups[i].Order > group.Order)
				{
					groups[i].Order = groups[i].Order-1;
				}
			}
			if(group.Toolbar != toolbar)
			{
				group.Toolbar = toolbar;
				gToolBar = properties.ToolBar.FindByName(toolbar);
			}
			group.Order = gToolBar.GetButtonsGroupRows().Length-1;
			moveGroup(name, order);
		}
		/// <summary>
		/// Deletes the group's buttons first, so their commands show up in the list again, then
		/// lowers later group Orders in the same toolbar. The toolbar and Order are read before
		/// group.Delete, because the row is gone after AcceptChanges.
		/// </summary>
		private void removeGroup(string name)
		{
			Data.ButtonsGroupRow group = properties.ButtonsGroup.FindByName(name);
			Data.ButtonRow[] buttons = group.GetButtonRows();
			for(int i = buttons.Length-1; i >= 0; i--)
			{
				buttons[i].Delete();
			}
			properties.Button.AcceptChanges();
			for(int i = 0; i < properties.ButtonsGroup.Count; i++)
			{
				if(properties.ButtonsGroup[i].Toolbar == group.Toolbar &&
					properties.ButtonsGroup[i].Order > group.Order)
				{
					properties.ButtonsGroup[i].Order = 
						properties.ButtonsGroup[i].Order - 1;
				}
			}
			group.Delete();
			properties.ButtonsGroup.AcceptChanges();
			loadAvailableButtons();
		}

		/// <summary>
		/// Copies styling from the command whose Node file name is CONTENTS, or from Command[0] if
		/// none is found; this needs at least one command row. The loop starts at 1 because index 0
		/// is already the default. The Node is placed in the template's directory, for example
		/// Navigator\Commands\MyButton, so it passes the list filter and displays as "MyButton".
		/// </summary>
		private void addCustomButton(string name)
		{
			Data.CommandRow contentsButton = properties.Command[0];
			for(int i = 1; i < properties.Command.Count; i++)
			{
				string filename = Path.GetFileName(properties.Command[i].Node).ToUpper();
				if ( filename == "CONTENTS" )
				{
					contentsButton = properties.Command[i];
					break;
				}
			}
			Data.CommandRow cmd = properties.Command.NewCommandRow();
			cmd.Action = "";
			cmd.ButtonStyle = contentsButton.ButtonStyle;
			cmd.ClosePicture = null;
			cmd.Custom = true;
			cmd.Node = Path.Combine(Path.GetDirectoryName(contentsButton.Node), name);
			cmd.InheritName = false;
			cmd.Name = name;
			cmd.Normal = contentsButton.Normal;
			cmd.NormalColor = contentsButton.NormalColor;
			cmd.NormalPicture = null;
			cmd.OpenPicture = null;
			cmd.Rollover = contentsButton.Rollover;
			cmd.RolloverColor = contentsButton.RolloverColor;
			cmd.Style = contentsButton.Style;
			cmd.Unvisited = contentsButton.Unvisited;
			cmd.UnvisitedColor = contentsButton.UnvisitedColor;
			cmd.UseSystem = contentsButton.UseSystem;
			cmd.Visited = contentsButton.Visited;
			cmd.VisitedColor = contentsButton.VisitedColor;
			properties.Command.AddCommandRow(cmd);
			loadAvailableButtons();
		}
		/// <summary>
		/// Reached only from list items, which are commands with no button rows, so no button row
		/// refers to the deleted command.
		/// </summary>
		private void removeCustomButton(string node)
		{
			properties.Command.FindByNode(node).Delete();
			properties.Command.AcceptChanges();
			loadAvailableButtons();
		}


		#region listBox events

		/// <summary>
		/// DragOver admits only button nodes, so the dragged Tag is a button whose Node is its
		/// button row's Name.
		/// </summary>
		private void lbButtons_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
				ItemInfo info = (ItemInfo)node.Tag;
				removeButton(info.Node);
				node.Remove();
				loadAvailableButtons();
			}
		}

		private void lbButtons_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
				ItemInfo info = (ItemInfo)node.Tag;
				if(info.Type == ObjectType.Button)
				{
					e.Effect = DragDropEffects.Move;
				}
			}
		}

		/// <summary>
		/// To Group needs a list selection and a selected group or button in the tree. Remove
		/// Custom needs the command's Custom flag set. IsCustomNull is checked first, because
		/// reading a DBNull column through a typed row property throws.
		/// </summary>
		private void lbButtonsSelectionChanged()
		{
			if(lbButtons.SelectedIndex == -1)
			{
				btnToGroup.Enabled = false;
				btnCustomRemove.Enabled = false;
				return;
			}
			ItemInfo btnInfo = (ItemInfo)lbButtons.Items[lbButtons.SelectedIndex];
			// With no tree node selected, nothing can be added to a group; a node's Tag must be an ItemInfo.
			TreeNode selectedNode = this.tvToolbars.SelectedNode;
			ItemInfo groupInfo = selectedNode == null ? null : (ItemInfo)selectedNode.Tag;
			bool isGroup = groupInfo != null && groupInfo.Type == ObjectType.Group;
			bool isButton = groupInfo != null && groupInfo.Type == ObjectType.Button;
			btnToGroup.Enabled = isButton ? true : isGroup;
			Data.CommandRow row = properties.Command.FindByNode(btnInfo.Node);
			btnCustomRemove.Enabled = !row.IsCustomNull() && row.Custom;
		}

		private void lbButtons_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lbButtonsSelectionChanged();
		}

		/// <summary>
		/// Selects the item under the cursor and starts a drag that carries an ItemInfo. The tree
		/// tells list drags (ItemInfo) from tree drags (TreeNode) by this data type. DoDragDrop
		/// returns only when the drag ends.
		/// </summary>
		private void lbButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int idx = lbButtons.IndexFromPoint(e.X, e.Y);
			lbButtonsSelectionChanged();
			if(idx != -1)
			{
				ItemInfo btnInfo = (ItemInfo)lbButtons.Items[idx];
				lbButtons.SelectedIndex = idx;
				lbButtons.DoDragDrop(btnInfo,DragDropEffects.Move); 
			}
		}

		#endregion

		#region TreeView events
		/// <summary>
		/// Drag coordinates are screen-based, so they are converted before hit-testing. A list item
		/// may drop on a group or a button. A tree button may drop on a button or a group. A tree
		/// group may drop on a group or a toolbar. Everything else is refused.
		/// </summary>
		private void tvToolbars_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			Point point = this.tvToolbars.PointToClient(new Point(e.X, e.Y));
			TreeNode node = tvToolbars.GetNodeAt(point);
			if(node == null)
				return;
			ItemInfo info = (ItemInfo)node.Tag;
			if(e.Data.GetDataPresent(typeof(ItemInfo)))
			{
				if(info.Type == ObjectType.Button || info.Type == ObjectType.Group)
				{
					e.Effect = DragDropEffects.Move;
					return;
				}
			}
			else if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				ItemInfo draggedInfo = (ItemInfo)draggedNode.Tag;
				if(draggedInfo.Type == ObjectType.Button)
				{
					if(draggedInfo.Type == info.Type || info.Type == ObjectType.Group)
					{
						e.Effect = DragDropEffects.Move;
						return;
					}
				}
				if(draggedInfo.Type == ObjectType.Group)
				{
					if(draggedInfo.Type == info.Type || info.Type == ObjectType.Toolbar)
					{
						e.Effect = DragDropEffects.Move;
						return;
					}
				}
			}
		}

		/// <summary>
		/// A drop fires only where DragOver allowed a Move, so the target node is not null in these
		/// branches.
		/// </summary>
		private void tvToolbars_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point point = this.tvToolbars.PointToClient(new Point(e.X, e.Y));
			TreeNode node = tvToolbars.GetNodeAt(point);
			if(e.Data.GetDataPresent(typeof(ItemInfo)))
			{
				ItemInfo btnInfo = (ItemInfo)e.Data.GetData(typeof(ItemInfo));
				addButtonToGroup(btnInfo, node);
			}
			else if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode dragNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				if(dragNode == node)
					return;
				ItemInfo draggedInfo = (ItemInfo)dragNode.Tag;
				if(draggedInfo.Type == ObjectType.Button)
				{
					// The dragged node and its row are removed before re-adding. The target's
					// Index and the remaining Orders then both describe the group without it, and
					// they agree.
					dragNode.Remove();
					removeButton(draggedInfo.Node);
					addButtonToGroup(draggedInfo, node);
				}
				else if(draggedInfo.Type == ObjectType.Group)
				{
					ItemInfo info = (ItemInfo)node.Tag;
					if(info.Type == ObjectType.Group)
					{
						string toolBar = getToolbar(info.Name);
						string draggedToolBar = getToolbar(draggedInfo.Name);
						// Example with A0 B1 C2 in one toolbar: dragging A onto C gives 3, lowered
						// to 2, so the result is B, C, A. Dragging C onto A gives 1, so the result
						// is A, C, B. Across toolbars, no lowering is needed.
						int order = node.Index + 1; //because after removing group before that will be 1 item less
						if(order > dragNode.Index && toolBar == draggedToolBar)
							order--;
						replaceGroup(draggedInfo.Name, toolBar, order);
						dragNode.Remove();
						node.Parent.Nodes.Insert(order, dragNode);
					}
					else if(info.Type == ObjectType.Toolbar)
					{
						// Appends to the toolbar. When the group already belongs to it, its own
						// node is in Nodes.Count, so the last slot is Count-1; otherwise the last
						// slot is Count.
						int offset = 1; //because removing node
						if(getToolbar(draggedInfo.Name) != info.Name)
							offset = 0;
						replaceGroup(draggedInfo.Name, info.Name, node.Nodes.Count-offset);
						dragNode.Remove();
						node.Nodes.Add(dragNode);
					}
				}
				// Reselecting raises AfterSelect, which refreshes the button states and the bound
				// group row.
				tvToolbars.SelectedNode = dragNode;
			}
		}

		/// <summary>
		/// Selects the node before dragging so AfterSelect updates the UI. Only groups and buttons
		/// can be dragged; toolbars stay fixed.
		/// </summary>
		private void tvToolbars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode node = tvToolbars.GetNodeAt(e.X, e.Y);
			if(node == null)
				return;
			tvToolbars.SelectedNode = node;
			ItemInfo info = (ItemInfo)node.Tag;
			bool isGroup = info.Type == ObjectType.Group;
			bool isButton = info.Type == ObjectType.Button;
			if(isButton || isGroup)
				tvToolbars.DoDragDrop(node, DragDropEffects.Move);
		}

		private void enableGroupProperties(bool enable)
		{
			txtGroupSeparator.Enabled = enable;
			cbGroupAlignment.Enabled = enable;
			cbGroupBorder.Enabled = enable;
			lblGroupAlignment.Enabled = enable;
			lblGroupProperties.Enabled = enable;
			lblGroupSeparator.Enabled = enable;
		}
		/// <summary>
		/// Up/Down need a non-toolbar node with at least one sibling; excluding toolbars also keeps
		/// the Parent access from running on a root node. activateBinding runs last so the editors
		/// follow the new selection.
		/// </summary>
		private void tvToolbars_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ItemInfo info = (ItemInfo)tvToolbars.SelectedNode.Tag;
			bool isToolbar = info.Type == ObjectType.Toolbar;
			bool isGroup = info.Type == ObjectType.Group;
			bool isButton = info.Type == ObjectType.Button;
			btnToGroup.Enabled = (isButton || isGroup) && lbButtons.SelectedIndex != -1;;
			btnFromGroup.Enabled = (isButton);
			btnGroupRemove.Enabled = (isGroup);
			if(isGroup)
			{
				enableGroupProperties(true);
			}
			else
			{
				enableGroupProperties(false);
			}
			btnUp.Enabled = !isToolbar && tvToolbars.SelectedNode.Parent.Nodes.Count > 1;
			btnDown.Enabled = btnUp.Enabled;
			activateBinding();
		}
		#endregion

		#region Buttons events
		/// <summary>
		/// Climbs from whatever node is selected to its toolbar, so a node must be selected. The
		/// tree node is appended before addGroup, so barNode.Nodes.Count-1 is the new group's index
		/// and its Order.
		/// </summary>
		private void btnGroupAdd_Click(object sender, System.EventArgs e)
		{
			NameSetter nameSetter = new NameSetter(NameSetter.NameTypes.Group, properties);
			if( nameSetter.ShowDialog() == DialogResult.OK )
			{
				TreeNode barNode = tvToolbars.SelectedNode;
				while(barNode.Parent != null)
					barNode = barNode.Parent;
				ItemInfo btnInfo = (ItemInfo)barNode.Tag;
				
				ItemInfo info = new ItemInfo(
					nameSetter.NameSelected, ObjectType.Group);
				TreeNode groupNode  = barNode.Nodes.Add(getGroupName(nameSetter.NameSelected));
				groupNode.Tag = info;
				addGroup(nameSetter.NameSelected, btnInfo.Name, barNode.Nodes.Count-1);
			}
		}

		/// <summary>
		/// With a button selected, its parent group is removed; a toolbar has no parent and is
		/// ignored.
		/// </summary>
		private void btnGroupRemove_Click(object sender, System.EventArgs e)
		{
			TreeNode selectedNode = this.tvToolbars.SelectedNode;
			if(selectedNode.Parent != null)
			{
				if(selectedNode.Parent.Parent != null)
					selectedNode = selectedNode.Parent;
				ItemInfo info = (ItemInfo)selectedNode.Tag;
				selectedNode.Remove();
				removeGroup(info.Name);
			}
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			moveNode(tvToolbars.SelectedNode, true);
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			moveNode(tvToolbars.SelectedNode, false);
		}

		/// <summary>
		/// Enabled only while the list has a selection, so the index cast is valid.
		/// </summary>
		private void btnToGroup_Click(object sender, System.EventArgs e)
		{
			ItemInfo btnInfo = (ItemInfo)lbButtons.Items[lbButtons.SelectedIndex];
			addButtonToGroup(btnInfo, this.tvToolbars.SelectedNode);
		}

		/// <summary>
		/// The button is enabled only for button nodes. The node is detached before its row is
		/// deleted, and removeButton then refreshes the list.
		/// </summary>
		private void btnFromGroup_Click(object sender, System.EventArgs e)
		{
			TreeNode node = tvToolbars.SelectedNode;
			node.Remove();
			ItemInfo info = (ItemInfo)node.Tag;
			if(info.Type == ObjectType.Button)
			{
				removeButton(info.Node);
			}
			else if(info.Type == ObjectType.Group)
			{
				removeGroup(info.Name);
			}
		}

		private void btnCustomRemove_Click(object sender, System.EventArgs e)
		{
			if(lbButtons.SelectedIndex != -1)
			{
				ItemInfo info = (ItemInfo)lbButtons.Items[lbButtons.SelectedIndex];
				removeCustomButton(info.Node);
			}
		}

		private void btnCustomAdd_Click(object sender, System.EventArgs e)
		{
			NameSetter nameSetter = new NameSetter(NameSetter.NameTypes.CustomButton, properties);
			if( nameSetter.ShowDialog() == DialogResult.OK )
			{
				addCustomButton(nameSetter.NameSelected);
			}
		}
		#endregion
		#region Helpers

        /// <summary>
        /// Tag for tree nodes and list items. Name is the display text. For list items, Node is the
        /// command's Node path; for tree buttons, it is the button row's Name; for toolbars and
        /// groups, it is empty.
        /// </summary>
        public class ItemInfo
        {
            private string node;
            private string name;
            private ObjectType type;

            public string Name
            {
                set { name = value; }
                get { return name; }
            }
            public string Node
            {
                get { return node; }
            }
            public ObjectType Type
            {
                get { return type; }
            }

            public ItemInfo(string Name, ObjectType Type)
            {
                this.name = Name;
                this.type = Type;
                this.node = "";
            }
            public ItemInfo(string Name, string Node, ObjectType Type)
            {
                this.name = Name;
                this.type = Type;
                this.node = Node;
            }

            /// <summary>
            /// The ListBox displays and sorts its items by this text.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }
        }


        /// <summary>
        /// Mirrors tree depth: toolbars are roots, groups are their children, and buttons are
        /// grandchildren.
        /// </summary>
        public enum ObjectType { Toolbar, Group, Button, }

        /// <summary>
        /// Localized display names are resolved once, when the type initializes. Their localizer
        /// keys differ from the field names in two cases: SyncToc and FavoritesAdd.
        /// </summary>
        public class Command
        {
            public static readonly string Previous = C1.Util.Localization.C1Localizer.GetString("Previous");
            public static readonly string Next = C1.Util.Localization.C1Localizer.GetString("Next");
            public static readonly string Index = C1.Util.Localization.C1Localizer.GetString("Index");
            public static readonly string Contents = C1.Util.Localization.C1Localizer.GetString("Contents");
            public static readonly string Search = C1.Util.Localization.C1Localizer.GetString("Search");
            public static readonly string SyncToc = C1.Util.Localization.C1Localizer.GetString("Synchronize TOC");
            public static readonly string Favorites = C1.Util.Localization.C1Localizer.GetString("Favorites");
            public static readonly string FavoritesAdd = C1.Util.Localization.C1Localizer.GetString("Add to Favorites");
            public static readonly string Email = C1.Util.Localization.C1Localizer.GetString("Email");
            public static readonly string Print = C1.Util.Localization.C1Localizer.GetString("Print");
        }
		#endregion
	}
}
