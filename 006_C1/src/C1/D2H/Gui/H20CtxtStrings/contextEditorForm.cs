/*
 * Edits the set of context strings attached to one topic of a DocToHelp project. Each context
 * string is a dot-separated path of context names, and several strings are joined by ';'.
 * cbStrings holds one contextComboItem per string, and its final entry is a blank placeholder;
 * each item keeps its levels as contextListItem objects ending in a blank level. lstContext shows
 * the levels of the selected string, and cbContextName picks or types the name at the selected
 * level from siblings the project supplies. Callers call setProject, then startEditing (which
 * shows the dialog modally), then read wasFullView, wasCancelled and getContextResult; the shared
 * ignoreIndexChange flag stops handlers from reacting to the form's own list changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DocToHelp;
using System.Resources;

namespace C1.D2H.Gui.H20CtxtStrings
{
	/// <summary>
	/// Dialog used to edit the context strings attached to a topic.
	/// </summary>
	public class contextEditorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cbContextName;
		private System.Windows.Forms.ListBox lstContext;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.ComboBox cbStrings;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		Project d2hProject = null;		// DocToHelp project
		System.Windows.Forms.Button cmdTreeView;
		int m_topic;					// topic ID
		bool m_fullView = false;		// has the user selected the tree view
		string m_fvContext = "";		// context string of the context the user has selected in the tree view
		bool m_cancelled = true;		// if the user selected the "cancel" button
		string m_origContext = "";		// context strings the topic had when editing started
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdAddString;
		System.Windows.Forms.IWin32Window m_owner;	// the window that called this form

		// siblings of the currently selected context name
		String[] siblings;
		/// <summary>
		/// Index into siblings of the next name retrieve will return.
		/// </summary>
		int curSibling;

		// Used when we don't want to handle form events
		bool ignoreIndexChange = false;

		/// <summary>
		/// This class contains the context strings and the corresponding context names (when on strings mode)
		/// </summary>
		private class contextComboItem
		{
			public string name;
			/// <summary>
			/// Levels of this string in order, as contextListItem objects; the last one is normally
			/// blank and stands for the level being added.
			/// </summary>
			public System.Collections.ArrayList listItems;

			public contextComboItem() 
			{
				name = "";
				listItems = new System.Collections.ArrayList();
			}

			public contextComboItem(string newName) 
			{
				name = newName;
				listItems = new System.Collections.ArrayList();
			}

			/// <summary>
			/// Gives the text the combo shows, so an unnamed placeholder entry appears as the
			/// default context string.
			/// </summary>
			public override string ToString()
			{
				if(name.Equals(""))
					return Const.DefaultContextString;
				return name;
			}
		}

		/// <summary>
		/// This class contains a context name. Used for the context names list and the combo.
		/// </summary>
		private class contextListItem
		{
			public string name;

			public contextListItem() 
			{
				name = "";
			}

			public contextListItem(string newName)
			{
				name = newName;
			}

			public bool Empty()
			{
				return name.Equals("");
			}

			public override string ToString()
			{
				if(Empty())
					return Const.DefaultContextName;
				return name;
			}
		}

		/// <summary>
		/// cbContextName text recorded from the list selection or from the last commit, so choosing
		/// the same name again changes nothing.
		/// </summary>
		private string lastComboContextNameValue = "";

		/// <summary>
		/// Constructor
		/// </summary>
		public contextEditorForm(int topic)
		{
			//
			// Required for Windows Form Designer support
			//
			m_topic = topic;
			InitializeComponent();
			C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, this.Container);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates and lays out the controls and wires each handler used below; cmdOk is the accept
		/// button and cmdCancel the cancel button, so Enter and Escape reach their handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(contextEditorForm));
			this.cbContextName = new System.Windows.Forms.ComboBox();
			this.lstContext = new System.Windows.Forms.ListBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cbStrings = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdTreeView = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdAddString = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cbContextName
			// 
			this.cbContextName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cbContextName.Location = new System.Drawing.Point(174, 72);
			this.cbContextName.Name = "cbContextName";
			this.cbContextName.Size = new System.Drawing.Size(166, 21);
			this.cbContextName.TabIndex = 2;
			this.cbContextName.DropDown += new System.EventHandler(this.cbContextName_DropDown);
			this.cbContextName.SelectionChangeCommitted += new System.EventHandler(this.cbContextName_SelectionChangeCommitted);
			// 
			// lstContext
			// 
			this.lstContext.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Left 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lstContext.IntegralHeight = false;
			this.lstContext.Location = new System.Drawing.Point(8, 72);
			this.lstContext.Name = "lstContext";
			this.lstContext.Size = new System.Drawing.Size(160, 147);
			this.lstContext.TabIndex = 1;
			this.lstContext.SelectedIndexChanged += new System.EventHandler(this.lstContext_SelectedIndexChanged);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdAdd.Location = new System.Drawing.Point(260, 96);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(80, 24);
			this.cmdAdd.TabIndex = 3;
			this.cmdAdd.Text = "&Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cbStrings
			// 
			this.cbStrings.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cbStrings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStrings.Location = new System.Drawing.Point(8, 24);
			this.cbStrings.Name = "cbStrings";
			this.cbStrings.Size = new System.Drawing.Size(160, 21);
			this.cbStrings.TabIndex = 8;
			this.cbStrings.SelectedIndexChanged += new System.EventHandler(this.cbStrings_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "&Context strings:";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(262, 240);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOk.Location = new System.Drawing.Point(174, 240);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 24);
			this.cmdOk.TabIndex = 5;
			this.cmdOk.Text = "OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdTreeView
			// 
			this.cmdTreeView.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdTreeView.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdTreeView.Location = new System.Drawing.Point(8, 240);
			this.cmdTreeView.Name = "cmdTreeView";
			this.cmdTreeView.Size = new System.Drawing.Size(100, 24);
			this.cmdTreeView.TabIndex = 4;
			this.cmdTreeView.Text = "&Full view";
			this.cmdTreeView.Click += new System.EventHandler(this.cmdTreeView_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdDelete.Location = new System.Drawing.Point(262, 22);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(80, 24);
			this.cmdDelete.TabIndex = 10;
			this.cmdDelete.Text = "D&elete";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(156, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "C&ontext string:";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// cmdAddString
			// 
			this.cmdAddString.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdAddString.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdAddString.Location = new System.Drawing.Point(174, 22);
			this.cmdAddString.Name = "cmdAddString";
			this.cmdAddString.Size = new System.Drawing.Size(80, 24);
			this.cmdAddString.TabIndex = 9;
			this.cmdAddString.Text = "A&dd";
			this.cmdAddString.Click += new System.EventHandler(this.cmdAddString_Click);
			// 
			// contextEditorForm
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(348, 270);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdAddString,
																		  this.label2,
																		  this.cmdDelete,
																		  this.cmdTreeView,
																		  this.cmdOk,
																		  this.cmdCancel,
																		  this.label1,
																		  this.cbStrings,
																		  this.cmdAdd,
																		  this.lstContext,
																		  this.cbContextName});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(356, 297);
			this.Name = "contextEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ContextString";
			this.Load += new System.EventHandler(this.contextEditorForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Used after the project object is created to set the context editor DocToHelp project object
		/// </summary>
		public void setProject(Project project)
		{
			// Must run before startEditing or Load, since both call into d2hProject.
			d2hProject = project;
		}

		/// <summary>
		/// Builds an entire context string (ex: Virtual Control.Overview)
		/// </summary>
		private string buildContextString()
		{
			// Using every level is safe because the blank final level adds nothing: empty names
			// are skipped.
			return buildContextString(lstContext.Items.Count - 1);
		}

		/// <summary>
		/// Builds a context string up to some level (ex: with upToLevel == 0, returns "Virtual Control")
		/// </summary>
		private string buildContextString(int upToLevel)
		{
			if(lstContext.Items.Count == 0)
				return "";
			
			string result = ((contextListItem)lstContext.Items[0]).name;
			// Level 0 is taken as is and later empty levels are skipped; with levels "A", "B", ""
			// and upToLevel 1 the result is "A.B".
			for(int i = 1; (i <= upToLevel) && (i < lstContext.Items.Count); i++)
			{
				contextListItem curItem = ((contextListItem)lstContext.Items[i]);
				if(!curItem.name.Equals(""))
					result += "." + curItem.name;
			}
			return result;
		}

		/// <summary>
		/// Starts the retrieval of the siblings of contextString.
		/// </summary>
		public void startRetrieving(string contextString)
		{
			String res = d2hProject.GetSiblings(contextString);
			// Split always yields at least one element, so an empty answer gives one "" sibling.
			siblings = res.Split(new char[] {';'});
			curSibling = 0;
		}

		/// <summary>
		/// Tells if more siblings are yet to be retrieved
		/// </summary>
		private bool hasMore()
		{
			return siblings.GetLength(0) != curSibling;
		}

		/// <summary>
		/// Returns the next sibling in the list
		/// </summary>
		private string retrieve()
		{
			// Callers check hasMore first; reading past the end would throw.
			return siblings[curSibling++];
		}
		
		/// <summary>
		/// Load event, adds a new item and selects it.
		/// </summary>
		private void contextEditorForm_Load(object sender, System.EventArgs e)
		{
			// Appends the blank placeholder entry and selects the first entry, which fills
			// lstContext.
			addNewComboString();
		}

		/// <summary>
		/// Updates the list of strings of the combo
		/// </summary>
		private void updateStrings(string contextString)
		{
			ignoreIndexChange = true;
			
			// Expects cbStrings to have a selection; a null item would throw below.
			contextComboItem curItem = (contextComboItem)cbStrings.SelectedItem;
			int selectedIndex = cbStrings.Items.IndexOf(cbStrings.SelectedItem);

			// this is necessary because we are going to insert a new final item, then the current
			// item must not be final, and then terminated by a final item with default context 
			// string if it is necessary.
			if(curItem.name.Equals(""))
			{
				// The placeholder is about to get a name, so a new blank placeholder with one
				// blank level is appended to keep one at the end.
				contextComboItem newItem = new contextComboItem();
				newItem.listItems.Add(new contextListItem());
				cbStrings.Items.Add(newItem);
			}
			
            // Removing and reinserting at the same index makes the combo show the new name.
            cbStrings.Items.Remove(curItem);
			curItem.name = contextString;
			// updates the combo
			curItem.listItems.Clear();
			// Copies every level, the blank final one included, back into the entry.
			for(int i = 0; i < lstContext.Items.Count; i++)
				curItem.listItems.Add(lstContext.Items[i]);
			cbStrings.Items.Insert(selectedIndex, curItem);
			cbStrings.SelectedItem = curItem;

			ignoreIndexChange = false;
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			if(cbContextName.Text == "")
			{
				MessageBox.Show(Const.EnterContextName, 
								Const.DocToHelpName, 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Error);
				return;
			}

			// '.' and ';' separate levels and strings, so a name holding either would break the
			// stored format.
			if((cbContextName.Text.IndexOf(".") != -1) || (cbContextName.Text.IndexOf(";") != -1))
			{
				MessageBox.Show(Const.InvalidContextFormat, 
								Const.DocToHelpName, 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Error);
				return;
			}

			// A name the combo does not offer is new to the project, so the user must confirm; No
			// is the default button.
			if(!cbContextName.Items.Contains(cbContextName.Text))
				if(MessageBox.Show(Const.AddContextQuestion,
								   Const.DocToHelpName, 
								   MessageBoxButtons.YesNo,
								   MessageBoxIcon.Warning,
								   MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;
			
			// Add is enabled only while the blank last level is selected, so this is the final
			// item.
			contextListItem item = (contextListItem)lstContext.SelectedItem;
			int selectedIndex = lstContext.Items.IndexOf(lstContext.SelectedItem);

			// the hierarchy string of the parent context
			string parentContext = "";
			// With levels "A", "B", "" the parent is buildContextString(1) = "A.B"; a list with
			// fewer than two levels has no parent and throws.
			if(lstContext.Items.Count >= 2)
				parentContext = buildContextString(lstContext.Items.Count - 2);
			else
				throw new Exception(Const.ErrorCreateRoot);

			// contexts shouldn't get deleted because of index change events
			ignoreIndexChange = true;
			// here we should delete the selected item and all items in the list below after the selection
			int i = selectedIndex;
			// Removes everything from the selection to the end, the selected item included.
			while(i < lstContext.Items.Count)
				lstContext.Items.RemoveAt(selectedIndex);
			item.name = cbContextName.Text;

			// Registers the new name in the project under its parent before the list is rebuilt.
			d2hProject.AddSibling(item.name, parentContext, -1);

			// insert in the listbox and add a final item
			lstContext.Items.Remove(item);
			// Puts the named item back in place and appends a fresh blank level, selected so the
			// next name can be typed.
			lstContext.Items.Insert(selectedIndex, item);
			contextListItem newItem = new contextListItem();
			lstContext.Items.Add(newItem);
			lstContext.SelectedItem = newItem;
			
			updateStrings(buildContextString());
			
			ignoreIndexChange = false;
		}

		/// <summary>
		/// This should update the context name
		/// </summary>
		private void lstContext_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns when the change came from this form's own list updates.
			if(ignoreIndexChange) return;
			ignoreIndexChange = true;
			// Only the last, blank level can be typed into and added; earlier levels choose from a
			// fixed sibling list.
			cmdAdd.Enabled=(lstContext.SelectedIndex == lstContext.Items.Count - 1);
			cbContextName.DropDownStyle = (lstContext.SelectedIndex == lstContext.Items.Count - 1) ? 
				ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			
			contextListItem item = ((contextListItem)lstContext.SelectedItem);
			// The combo holds only the current name until DropDown loads the siblings.
			cbContextName.Items.Clear();
			cbContextName.Items.Add(item.name);
			cbContextName.SelectedItem = item.name;
			lastComboContextNameValue = item.name;
			ignoreIndexChange = false;
		}

		/// <summary>
		/// Used to fill in the form with a given context string.
		/// </summary>
		public void startEditing(string context, IWin32Window owner)
		{
			// "A.B;C" becomes entries with levels A, B, "" and C, ""; empty pieces are skipped.
			ignoreIndexChange = true;
			string[] strings = context.Split(new char[] {';'});

			m_owner = owner;
			m_origContext = context;

			// With no context and no root siblings, the full editor is opened instead and this
			// form closes without being shown.
			if(context == "")
			{
				string newStr = d2hProject.GetSiblings("");
				if(newStr == "")
				{
					fullEditor fv = new fullEditor(d2hProject, m_topic);
					this.Hide();
					fv.ShowDialog(owner);
					m_fullView = true;
					m_fvContext = fv.getTopicContext();
					this.Close();
					return;
				}
				else
				{
					// The whole root sibling text becomes a single named level of a new entry.
					contextComboItem item = new contextComboItem(newStr);
					contextListItem curListItem = new contextListItem(newStr);
					item.listItems.Add(curListItem);
					item.listItems.Add(new contextListItem());
					cbStrings.Items.Add(item);
				}
			}
			foreach(string cur in strings)
			{
				if(cur != "")
				{
					contextComboItem comboItem = new contextComboItem(cur);
					string[] curContextNames = cur.Split(new char[] {'.'});
					foreach(string curString in curContextNames)
					{
						contextListItem listItem = new contextListItem(curString);
						comboItem.listItems.Add(listItem);
					}
					comboItem.listItems.Add(new contextListItem());
					cbStrings.Items.Add(comboItem);
				}
			}

			ignoreIndexChange = false;
			// Blocks until the form closes; Load runs here and appends the placeholder.
			this.ShowDialog(owner);
		}

		/// <summary>
		/// Adds a new blank item at the end of the combo box
		/// </summary>
		private void addNewComboString()
		{
			// The flag does not stop cbStrings_SelectedIndexChanged, so selecting entry 0 still
			// reloads lstContext.
			ignoreIndexChange = true;
			contextComboItem comboItem = new contextComboItem();
			comboItem.listItems.Add(new contextListItem(d2hProject.GetSiblings("")));
			comboItem.listItems.Add(new contextListItem());
			cbStrings.Items.Add(comboItem);
			cbStrings.SelectedItem = cbStrings.Items[0];
			ignoreIndexChange = false;
		}

		/// <summary>
		/// Copies the selected entry's levels into lstContext, and turns the placeholder into a
		/// real entry when it is chosen.
		/// </summary>
		private void cbStrings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Mono also raises this when the selected string is removed to be reinserted (updateStrings).
			if (cbStrings.SelectedItem == null)
				return;
			ignoreIndexChange = true;
			contextComboItem item = (contextComboItem)cbStrings.SelectedItem;
			lstContext.Items.Clear();
			for(int i = 0; i < item.listItems.Count; i++)
				lstContext.Items.Add(item.listItems[i]);
			ignoreIndexChange = false;
			// when selecting the last, blank string
			if(item.name == "")
			{
				// Placeholder levels root, "" give the name root; reinserting refreshes the text
				// and addNewComboString appends a new placeholder.
				item.name = buildContextString();
				int index = cbStrings.Items.IndexOf(cbStrings.SelectedItem);
				cbStrings.Items.Remove(item);
				cbStrings.Items.Insert(index, item);
				addNewComboString();
				// Reselecting reruns this handler with a named item, then the blank last level is
				// selected and focus moves to the name combo.
				cbStrings.SelectedItem = item;
				lstContext.SelectedItem = lstContext.Items[lstContext.Items.Count - 1];
				cbContextName.Focus();
			}
			else
			{
				// For a named entry, the last real level, just above the blank one, is selected.
				lstContext.SelectedItem = lstContext.Items[lstContext.Items.Count - 2];
				lstContext.Focus();
			}
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			ignoreIndexChange = true;

			// first, remove the old topic, and all the attached contexts
			d2hProject.ClearTopic(m_topic);

			foreach(contextComboItem item in cbStrings.Items)
			{
				// Skips the unnamed placeholder and entries without a level above the blank one.
				if((item.name != "") && (item.listItems.Count >= 2))
				{
					string s = item.name;
                    int attachResult = d2hProject.AttachTopic(s, m_topic);
					// 0 continues; 1 and 2 report the string as missing or already attached, and
					// any failure restores the old contexts and leaves the dialog open.
					switch(attachResult)
					{
						case 0: 
							break;
						case 1:
							MessageBox.Show(s + Const.ContextMissing, 
											Const.DocToHelpName, 
											MessageBoxButtons.OK, 
											MessageBoxIcon.Error);
							restoreTopic();
							return;
						case 2:
							MessageBox.Show(s + Const.ContextIsAttached, 
											Const.DocToHelpName, 
											MessageBoxButtons.OK, 
											MessageBoxIcon.Error);
							restoreTopic();
							return;
						default:
							MessageBox.Show(Const.ErrorSettingContext, 
											Const.DocToHelpName, 
											MessageBoxButtons.OK, 
											MessageBoxIcon.Error);
							restoreTopic();
							return;
					}
				}
			}
			ignoreIndexChange = false;
			// Marks the edit as accepted so getContextResult builds the result.
			m_cancelled = false;
			this.Close();
		}

		/// <summary>
		/// Re-attaches the contexts the topic had before editing and re-enables form events
		/// </summary>
		private void restoreTopic()
		{
			// Attach results are ignored; this only restores the contexts held when editing began.
			d2hProject.ClearTopic(m_topic);
			foreach(string cur in m_origContext.Split(new char[] {';'}))
				if(cur != "")
					d2hProject.AttachTopic(cur, m_topic);
			ignoreIndexChange = false;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// m_cancelled stays true, so getContextResult returns "".
			this.Close();
		}

		private void cmdTreeView_Click(object sender, System.EventArgs e)
		{
			// Hands editing to the full editor; its context becomes the result and this form
			// closes.
			fullEditor fv = new fullEditor(d2hProject, m_topic);
			this.Hide();
			fv.ShowDialog(m_owner);
			m_fullView = true;
			m_fvContext = fv.getTopicContext();
			this.Close();
		}

		public string getContextResult()
		{
			// Full-view result comes first, then cancellation.
			if(m_fullView)	return m_fvContext;
			if(m_cancelled)	return "";
			ignoreIndexChange = true;
			string result = "";
			// Skips the last entry (the placeholder) and each entry's blank last level; entries A,
			// B, "" and C, "" give "A.B;C".
			for(int i = 0; i < cbStrings.Items.Count - 1; i++)
			{
				contextComboItem curComboItem = (contextComboItem)cbStrings.Items[i];
				for(int j = 0; j < curComboItem.listItems.Count - 1; j++)
				{
					result += ((contextListItem)curComboItem.listItems[j]).name;
					if(j < curComboItem.listItems.Count - 2)
						result += ".";
				}
				if(i < cbStrings.Items.Count - 2)
					result += ";";
			}
			ignoreIndexChange = false;
			return result;
		}

		public bool wasFullView() 
		{
			return m_fullView;
		}
		
		public bool wasCancelled() 
		{
			return m_cancelled;
		}

		/// <summary>
		/// Fills in the combo with the values appropiate to the selected context in the list
		/// </summary>
		private void cbContextName_DropDown(object sender, System.EventArgs e)
		{
			ignoreIndexChange = true;
			cbContextName.Items.Clear();
			// The first level offers only the root sibling text.
			if(lstContext.SelectedIndex == 0)
			{
				string newStr = d2hProject.GetSiblings("");
				cbContextName.Items.Add(newStr);
				cbContextName.SelectedItem = newStr;
				ignoreIndexChange = false;
				return;
			}
			// Other levels offer the siblings under the path above the selected level.
			startRetrieving(buildContextString(lstContext.SelectedIndex - 1));
			while(hasMore())
				cbContextName.Items.Add(retrieve());
			cbContextName.SelectedItem = ((contextListItem)lstContext.SelectedItem).name;
			ignoreIndexChange = false;
		}

		private void cbContextName_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if(ignoreIndexChange) return;
			// On the editable last level the choice is applied with the Add button instead.
			if(cbContextName.DropDownStyle == ComboBoxStyle.DropDown) return;
			// if the user chose an item already chosen in the combo
			if((lastComboContextNameValue != "") && (cbContextName.Text == lastComboContextNameValue))
				return;
			
			lastComboContextNameValue = cbContextName.Text;
			ignoreIndexChange = true;

			// here we should delete the selected item and all items in the list below after the selection
			int i = lstContext.SelectedIndex;
			// Levels A, B, C, "" with B selected and D chosen become A, D, ""; levels below the
			// replaced one are dropped.
			while (i < lstContext.Items.Count)
			{
				lstContext.Items.RemoveAt(i);
			}
			lstContext.Items.Add(new contextListItem(cbContextName.Text));
			lstContext.Items.Add(new contextListItem());
			updateStrings(buildContextString());		
			ignoreIndexChange = false;
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// Selecting entry 0 afterwards reloads lstContext through the selection handler.
			this.cbStrings.Items.Remove(cbStrings.SelectedItem);
			this.cbStrings.SelectedItem = cbStrings.Items[0];
		}

		private void cmdAddString_Click(object sender, System.EventArgs e)
		{
			// Selecting the placeholder makes the selection handler turn it into a new entry and
			// append another placeholder.
			this.cbStrings.SelectedItem = cbStrings.Items[cbStrings.Items.Count-1];
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
			// Clicking a label moves focus to the control it names.
			this.cbStrings.Focus();
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
			this.lstContext.Focus();
		}
	}
}
