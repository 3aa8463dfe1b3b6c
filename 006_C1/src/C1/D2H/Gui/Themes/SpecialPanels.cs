/*
 * Drives two pages of the theme designer from the theme's data set. CustomizeThemePanel lists the
 * include-file rows for the selected tree node, showing each row's position name and file. It lets
 * the user clear the file or pick a new one and reports the file's state in a label.
 * MessagesThemePanel lists message rows sorted by caption and lets the user pick a file for the
 * selected one. Both panels write changes straight into the DataRow kept in each ListViewItem's
 * Tag and into the item's second column.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;
using C1.Util;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
	/// <summary>Manage preview panel with treeview on the left.</summary>
	internal class CustomizeThemePanel : IThemePanel
	{
		/// <summary>
		/// Only wires events; Update fills the list, and needs a selected tree node that carries an
		/// EditDialog.TreeNodeTag.
		/// </summary>
		public CustomizeThemePanel(TreeView tvNavigator, Label caption, ListView CustScheme,
			                       Button btnModify, Button btnClear, Label lblCustomUnitState,
			                       Theme theme)
		{
			_tvDesignerNavigator = tvNavigator;
            _lblCaption = caption;
		    _lvIncludeScheme = CustScheme;
            _btnModify = btnModify;
            _btnClear = btnClear;
            _theme = theme;
            _lblIncludeState = lblCustomUnitState;

		    _lvIncludeScheme.SelectedIndexChanged += new EventHandler(_lvIncludeScheme_SelectedIndexChanged);
		    _btnClear.Click += new EventHandler(_btnClear_Click);
		    _btnModify.Click += new EventHandler(_btnModify_Click);
		    _lvIncludeScheme.DoubleClick += new EventHandler(_lvIncludeScheme_DoubleClick);

		    // Creating the customize folder is tried up front, and any failure is swallowed so
		    // construction still completes.
		    try
		    {
                if (!Directory.Exists(_theme.RootCustomizeFolder))
                    Directory.CreateDirectory(_theme.RootCustomizeFolder);
		    }
		    catch{}

		}

        /// <summary>
        /// The label shows only for states ordered after NotUsed in IncludeFileState. Its text
        /// names the customize folder relative to the directory that holds the theme's root folder.
        /// </summary>
        private void SetStatusLabel(IncludeFileState unitState, string strFile)
        {
            _lblIncludeState.Visible = unitState > IncludeFileState.NotUsed;

            string themeDir = Path.GetDirectoryName(_theme.RootFolder);
            string rootCustomizePath = DocumentEditor.GetRelativePath(themeDir, _theme.RootCustomizeFolder);

            _lblIncludeState.Text = CustomDocumentVerifier.GetStateString(unitState, strFile, rootCustomizePath);
        }

        /// <summary>
        /// Reads the file from the item's second column and checks its state against the customize
        /// folder.
        /// </summary>
        private void SetStateIncludeFileItem(ListViewItem item)
        {
            string strFile = item.SubItems[1].Text;
            IncludeFileState unitState = CustomDocumentVerifier.GetState(_theme.RootCustomizeFolder, strFile);

            SetStatusLabel(unitState, strFile);
        }

        /// <summary>
        /// Update _lvIncludeScheme ListView control.
        /// </summary>
        /// <param name="tag">Current selected TreeNodeTag.</param>
        private void UpdateIncludeScheme(EditDialog.TreeNodeTag tag)
        {
            _lblIncludeState.Visible = false;
            // Keeps IncludeFile rows whose Node equals the node's key; a key of 5 gives the filter
            // Node = '5'. Each row's Position is found in IncludeFilePositions sorted by ID, and
            // rows whose position has no Name are left out.
            string strFilter = string.Format("{0} = '{1}'", "Node", tag.Key);
            DataRow[] rows = _theme.Data.IncludeFile.Select(strFilter);
            DataView dataView = _theme.Data.IncludeFilePositions.DefaultView;
            dataView.Sort = "ID";

            // The selected index is remembered before the list is cleared and restored only when
            // the rebuilt list is long enough.
            int lvIndex = 0;
            if (_lvIncludeScheme.SelectedIndices.Count > 0) lvIndex = _lvIncludeScheme.SelectedIndices[0];

            _lvIncludeScheme.BeginUpdate();

                _lvIncludeScheme.Items.Clear();
                // Update Modif file.
                for(int i = 0; i < rows.Length; i++)
                {
                    ListViewItem lvItem = new ListViewItem();
                    lvItem.Tag = rows[i];

                    int idx = dataView.Find(rows[i]["Position"]);
                    if ( !dataView[idx].Row.IsNull("Name") )
                    {
                        lvItem.Text = C1Localizer.GetString((string)dataView[idx].Row["Name"]);
                        string strFile = rows[i].IsNull("File") ? "" : (string)rows[i]["File"];
                        lvItem.SubItems.Add(strFile);

                        _lvIncludeScheme.Items.Add(lvItem);
                    }
                }

            _lvIncludeScheme.EndUpdate();
            SetClearButtonState();

            if (_lvIncludeScheme.Items.Count > lvIndex)
            {
                _lvIncludeScheme.Items[lvIndex].Selected = true;
                _lvIncludeScheme.Items[lvIndex].Focused = true;
            }

        }

        /// <summary>
        /// Does nothing unless the selected node's Tag is an EditDialog.TreeNodeTag; the caption
        /// uses the parent node's text, or an empty name for a top-level node.
        /// </summary>
        public void Update()
        {
            EditDialog.TreeNodeTag tag = _tvDesignerNavigator.SelectedNode.Tag as EditDialog.TreeNodeTag;
            if (tag == null) return;

            string sectionName = _tvDesignerNavigator.SelectedNode.Parent != null ? _tvDesignerNavigator.SelectedNode.Parent.Text:"";
            _lblCaption.Text = string.Format(CaptionTemplate, sectionName);

            UpdateIncludeScheme(tag);
        }

        /// <summary>
        /// Uses the selected item, or the focused one when nothing is selected; true only when that
        /// row's File is neither null nor empty.
        /// </summary>
        private bool CanClearFileInfo()
        {
            ListViewItem lvSelectedItem;
            if (_lvIncludeScheme.SelectedItems.Count == 0)
            {
                lvSelectedItem = _lvIncludeScheme.FocusedItem;
                if (lvSelectedItem == null)
                    return false;
            }
            else
            {
                lvSelectedItem = _lvIncludeScheme.SelectedItems[0];
            }

            DataRow row = lvSelectedItem.Tag as DataRow;

            return !row.IsNull("File") && (string)row["File"] != string.Empty;
        }

        private void SetClearButtonState()
        {
            _btnClear.Enabled = CanClearFileInfo();
        }


		#region Handle Modif file (IncludeScheme)
		/// <summary>
		/// With no selected item the label is set from the Empty state and an empty file name.
		/// </summary>
		private void _lvIncludeScheme_SelectedIndexChanged(object sender, EventArgs e)
		{
            SetClearButtonState();


            IncludeFileState unitState = IncludeFileState.Empty;
            string strFile = "";
		    if (_lvIncludeScheme.SelectedItems.Count > 0)
		    {
                strFile = _lvIncludeScheme.SelectedItems[0].SubItems[1].Text;
                unitState = CustomDocumentVerifier.GetState(_theme.RootCustomizeFolder, strFile);
		    }

            SetStatusLabel(unitState, strFile);
		}

		/// <summary>
		/// A focused but unselected item is selected first so SelectedItems[0] exists. The row's
		/// File becomes DBNull and the column is emptied. Focus moves to the modify button and the
		/// clear button is re-evaluated, which now disables it.
		/// </summary>
		private void _btnClear_Click(object sender, EventArgs e)
		{
			if (CanClearFileInfo())
			{
				ListViewItem lvSelectedItem;
				if (_lvIncludeScheme.SelectedItems.Count == 0)	
				{
					lvSelectedItem = _lvIncludeScheme.FocusedItem;
					if (lvSelectedItem == null)
				        return;

					lvSelectedItem.Selected = true;
				}

				ListViewItem lvItem = _lvIncludeScheme.SelectedItems[0];
			
				DataRow row = lvItem.Tag as DataRow;
				row["File"] = Convert.DBNull;
				lvItem.SubItems[1].Text = "";

                SetStateIncludeFileItem(lvItem);

				_btnModify.Focus();


				SetClearButtonState();
			}
		}

        /// <summary>
        /// Shared by the modify button and double-click. Opens ChooseIncludeFile seeded with the
        /// current file, empty for null. Only a confirmed choice writes the row, the list column
        /// and the status label, and returns true so the caller refreshes the clear button.
        /// </summary>
        private bool ModifySchemeRow()
        {
            ListViewItem lvSelectedItem;
            if (_lvIncludeScheme.SelectedItems.Count == 0)	
            {
                lvSelectedItem = _lvIncludeScheme.FocusedItem;
                if (lvSelectedItem == null)
                    return false;

                lvSelectedItem.Selected = true;
            }

            ListViewItem lvItem = _lvIncludeScheme.SelectedItems[0];
			
            DataRow row = lvItem.Tag as DataRow;
            if (row == null) return false;
            string strFile = row.IsNull("File") ? "" : (string)row["File"];

			
            Form owner = _lvIncludeScheme.FindForm();
            ChooseIncludeFile chooser = new ChooseIncludeFile(owner, _theme, strFile);
			if (chooser.Choose())
			{
                strFile = chooser.GetSelectedFile();
                row["File"] = strFile;

                lvItem.SubItems[1].Text = strFile;

                SetStateIncludeFileItem(lvItem);
                return true;
			}
            return false;
        }

		private void _btnModify_Click(object sender, EventArgs e)
		{
            if (ModifySchemeRow())
                SetClearButtonState();
		}

		private void _lvIncludeScheme_DoubleClick(object sender, EventArgs e)
		{
            if (ModifySchemeRow())
                SetClearButtonState();
		}


		#endregion

		/// <summary>
		/// Filled with the parent tree node's text.
		/// </summary>
		static readonly string CaptionTemplate = C1Localizer.GetString("Customize {0}");

		private TreeView _tvDesignerNavigator;
		private Label _lblCaption;
		private Label _lblIncludeState;
		private ListView _lvIncludeScheme;
		private Button _btnModify;
		private Button _btnClear;

		private Theme _theme;
	}

	/// <summary>Manage preview panel with ListView on the left.</summary>
	internal class MessagesThemePanel : IThemePanel
	{

        /// <summary>
        /// Only wires events and creates the message folder, ignoring failures; Update fills the
        /// list.
        /// </summary>
        public MessagesThemePanel(ListView lvMessages, Button btnModify, Theme theme)
		{
			_lvMessages = lvMessages;
			_btnModify = btnModify;
			_theme = theme;

		    _btnModify.Click += new EventHandler(_btnModify_Click);
            _lvMessages.DoubleClick += new EventHandler(_lvMessages_DoubleClick);

			try
			{
			    if (!Directory.Exists(_theme.RootMessageFolder))
				    Directory.CreateDirectory(_theme.RootMessageFolder);
			}
			catch{}
		}

		#region IThemePanel Members

		/// <summary>
		/// Rebuilds from all message rows sorted by Caption, showing the localized caption and the
		/// value. The first item is selected and the modify button enabled only when the list is
		/// not empty.
		/// </summary>
		public void Update()
		{
			_lvMessages.Items.Clear();
			foreach(DataRow row in _theme.Data.Message.Select("", "Caption ASC"))
			{
				Data.MessageRow dsRow = (Data.MessageRow)row;

				ListViewItem lv = new ListViewItem();
				lv.Tag = dsRow;
			    lv.Text = C1Localizer.GetString(dsRow.Caption);
                lv.SubItems.Add(dsRow.Value);

				_lvMessages.Items.Add(lv);
			}

		    if (_lvMessages.Items.Count > 0)
		    {
		        _lvMessages.Items[0].Selected = true;
		        _lvMessages.Items[0].Focused = true;
		        _btnModify.Enabled = true;
		    }
		    else
		    {
		        _btnModify.Enabled = false;
		    }
		}
		#endregion

        /// <summary>
        /// Uses the same selection fallback as the customize panel and hands the row's Value to
        /// ChooseMessageFile. Only a confirmed choice writes the file back to the row and the
        /// second column; both handlers ignore the result.
        /// </summary>
        private bool ModifyRow()
        {
            ListViewItem lvSelectedItem;
            if (_lvMessages.SelectedItems.Count == 0)	
            {
                lvSelectedItem = _lvMessages.FocusedItem;
                if (lvSelectedItem == null)
                    return false;

                lvSelectedItem.Selected = true;
            }

            ListViewItem lvItem = _lvMessages.SelectedItems[0];
			
            Data.MessageRow row = lvItem.Tag as Data.MessageRow;
            if (row == null) return false;



            string strFile = row.Value;
            Form owner = _lvMessages.FindForm();


            ChooseMessageFile chooser = new ChooseMessageFile(owner, _theme, strFile);
            strFile = chooser.GetSelectedFile();
            if (chooser.Choose())
            {
                strFile = chooser.GetSelectedFile();
                row.Value = strFile;

                lvItem.SubItems[1].Text = strFile;

                return true;
            }
            return false;
        }

        private void _btnModify_Click(object sender, EventArgs e)
        {
            ModifyRow();
        }

        private void _lvMessages_DoubleClick(object sender, EventArgs e)
        {
            ModifyRow();
        }


		private ListView _lvMessages;
        private Button _btnModify;

		private Theme _theme;
	}
}
