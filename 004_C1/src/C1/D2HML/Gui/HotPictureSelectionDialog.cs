/*
 * Lets the user choose whether the current command applies to the entire picture or to one of its
 * area hotspots, and edits that hotspot in place. The constructor wraps each element of Areas in a
 * HotSpotInfo and stores it in _inputData under a 1-based key. On Load, FillAreaList shows one row
 * per entry and tags each row with its key. Double-click or the Create button passes SelectedItem
 * to CreateHotspot, which updates the HotSpotInfo and its row. After the dialog closes, the caller
 * reads Results, which combines SelectedItem with every changed entry.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DocToHelp;

namespace C1.D2HML.Gui
{
	internal class HotPictureSelectionDialog : System.Windows.Forms.Form
	{
		private object _areas;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelSeparator;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.RadioButton radioArea;
		private System.Windows.Forms.RadioButton radioImage;
		private System.Windows.Forms.ColumnHeader Hyperlink;
		private System.Windows.Forms.ColumnHeader LinkType;
		private System.Windows.Forms.ColumnHeader LinkTo;
		private System.Windows.Forms.ListView areaList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.Button buttonOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string _command;
		private EditModes _editMode;
		/// <summary>
		/// Maps an int key starting at 1 to its HotSpotInfo; key 0 is never stored because
		/// SelectedItem uses 0 to mean the entire image.
		/// </summary>
		private Hashtable _inputData;
		private SourceType _source;

		public HotPictureSelectionDialog(SourceType Source, object Areas, String command, EditModes EditMode)
		{
			_areas = Areas;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, this.components);

			// Keys start at 1 so they cannot clash with the entire-image value 0; for example,
			// three areas get keys 1, 2 and 3.
			int itemIndex = 1;
			_inputData = new Hashtable();
			HotSpotInfo info;
			// Areas must be enumerable and each element must be an object[]; otherwise the cast or
			// the foreach throws.
			foreach (Object item in (Areas as System.Collections.IEnumerable))
			{
				Type t = item.GetType();
				object[] array = (object[])item;

				info = new HotSpotInfo(array, itemIndex);
				_inputData[itemIndex] = info;
				itemIndex ++;
			}
			_command = command;
			_editMode = EditMode;
			_source = Source;
		}

		/// <summary>
		/// Returns an empty array when nothing is selected and {0} for the entire image. For an
		/// area selection it allocates one slot per entry and packs the changed entries at the
		/// front, leaving the other slots null. For example, with three areas where only one
		/// changed, the result is {that entry's array, null, null}. The packing follows Hashtable
		/// enumeration order, not key order, and changes to areas other than the selected row are
		/// also returned.
		/// </summary>
		public object[] Results
		{
			get
			{
				int selectedItem = SelectedItem;
				if (selectedItem < 0)
					return new object[0];
				else if (selectedItem == 0)
					return new object[]{0};

				int count = 0;
				object[] result = new object[_inputData.Count];
				result.Initialize();
				foreach (DictionaryEntry entry in _inputData)
				{
					HotSpotInfo info = entry.Value as HotSpotInfo;
					if (info.Changed)
					{
						result.SetValue(info.ToArray(), count++);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Rebuilds the rows from _inputData. Each row's Tag holds its key because the list sorts
		/// its rows, so a row's position does not match its key.
		/// </summary>
		private void FillAreaList()
		{
			areaList.Items.Clear();
			
			HotSpotInfo info;
			ListViewItem item;

			foreach (DictionaryEntry entry in _inputData)
			{
				info = entry.Value as HotSpotInfo;
				item = new ListViewItem(info.ToListViewItem());
				item.Tag = info.Index;
				areaList.Items.Add(item);
			}
			// Selecting the top row gives SelectedItem a valid key as soon as the dialog opens in
			// area mode.
			if (areaList.Items.Count > 0)
				areaList.TopItem.Selected = true;
		}

		/// <summary>
		/// Returns 0 when Entire Image is checked, the Tag key of the selected row otherwise, or -1
		/// when no row is selected.
		/// </summary>
		private int SelectedItem
		{
			get
			{
				if (radioImage.Checked)
					return 0;
				else if (areaList.SelectedItems.Count > 0)
					return (int)areaList.SelectedItems[0].Tag;
				else
					return -1;
			}
		}

		/// <summary>
		/// Does nothing for 0 or -1. Clear commands reset the info only for C1HClearFormatting, or
		/// for C1HClearCondition when the class is conditional, because &amp;&amp; binds tighter
		/// than ||. A DHTML link class shows a warning and changes nothing. Create mode clears the
		/// info before setting the class, while EditDirect only sets the class. Any other mode
		/// opens the editor that matches the command.
		/// </summary>
		private void CreateHotspot(int selectedItem)
		{
			if (selectedItem <= 0)
				return;

			HotSpotInfo info;
			Dialogs dialog;
			ID2HMLLink link = null;

			info = _inputData[selectedItem] as HotSpotInfo;
			if (DocToHelpInstance.IsClearCommand(_command))
			{
				if (string.Compare(_command, "C1HClearFormatting", true) == 0 ||
					string.Compare(_command, "C1HClearCondition", true) == 0 &&
					DocToHelpInstance.IsConditionalClassName(info.ClassName))
					info.Clear();
			}
			else if (DocToHelpInstance.IsDHTMLLinkClassName(_command))
			{
				MessageBox.Show(this.ParentForm, C1.D2H.D2HConst.InvalidDHTMLTag, UIConst.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			}
			else if (_editMode == EditModes.Create)
			{
				info.Clear();
				info.ClassName = _command;
			}
			else if (_editMode == EditModes.EditDirect)
				info.ClassName = _command;
			else
			{
				// For example, the command C1HJump produces the summary ".C1HJump".
				string summary = ".{0}";
				summary = string.Format(summary, _command);

				dialog = new Dialogs();
				dialog.Source = _source;
				dialog.SetParentWindow(Handle);
				// link starts as a new Link so the inline branch can fill in Text and Properties
				// before passing it on. For a command that no branch matches, this fresh Link
				// stays in place, and its Properties are what SetInfo receives.
				link = new Link();
				if (string.Compare(_command, "C1HJump", true) == 0)
					link = dialog.GetTopicLink(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, false, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HPopup", true) == 0)
					link = dialog.GetPopupLink(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, false, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HGroupLink", true) == 0)
					link = dialog.GetGroupLink(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, false, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HKeywordLink", true) == 0)
					link = dialog.GetKeywordLink(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, false, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HGlossaryLink", true) == 0)
					link = dialog.GetGlossaryLink(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, false, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HGroup", true) == 0)
					link = dialog.GetGroup(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HIndex", true) == 0)
					link = dialog.GetKeyword(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HLinkTag", true) == 0)
					link = dialog.GetLinkTag(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HGroupInvisible", true) == 0)
					link = dialog.GetGroup(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HIndexInvisible", true) == 0)
					link = dialog.GetKeyword(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HLinkTagInvisible", true) == 0)
					link = dialog.GetLinkTag(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HContextID", true) == 0)
					link = dialog.GetContextId(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HContentsTitle", true) == 0)
					link = dialog.GetContentsTitle(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HConditional", true) == 0)
					link = dialog.GetCondition(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HTopicProperties", true) == 0)
					link = dialog.GetTopicProperties(info.SecondaryPart, summary, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), false);
				else if (string.Compare(_command, "C1HOnline", true) == 0 || 
					     string.Compare(_command, "C1HManual", true) == 0)
					link = dialog.GetText(info.SecondaryPart, summary, DisplayProperties.Hidden, false);
				else if (string.Compare(_command, "C1HInlineExpand", true) == 0 ||
					     string.Compare(_command, "C1HInlinePopup", true) == 0 ||
					     string.Compare(_command, "C1HInlineDropdown", true) == 0)
				{
					link.Text = info.SecondaryPart;
					link.Properties = "";
					if (string.Compare(_command, "C1HInlineDropdown", true) == 0)
						link = dialog.GetInlineDropdown(link, _command, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), true);
					else if (string.Compare(_command, "C1HInlineExpand", true) == 0)
						link = dialog.GetInlineExpand(link, _command, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), true);
					else if (string.Compare(_command, "C1HInlinePopup", true) == 0)
						link = dialog.GetInlinePopup(link, _command, DisplayProperties.OnlyAsComment, (_editMode == EditModes.EditProject), true);
				}
				// A null result from an editor leaves the info and its row unchanged.
				if (link != null)
					info.SetInfo(_command, link.Properties);
				else
					return;
			}
			// The row is found by comparing Tag with the key, not by position, because sorting
			// reorders the rows. ToListViewItem must return at least three strings to fill the
			// three columns.
			if (info.Changed)
			{
				foreach (ListViewItem listItem in areaList.Items)
				{
					if ((int)listItem.Tag == selectedItem)
					{
						string[] tmp = info.ToListViewItem();
						listItem.SubItems[0].Text = tmp[0];
						listItem.SubItems[1].Text = tmp[1];
						listItem.SubItems[2].Text = tmp[2];
						break;
					}
				}
			}

		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioArea = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.areaList = new System.Windows.Forms.ListView();
			this.Hyperlink = new System.Windows.Forms.ColumnHeader();
			this.LinkType = new System.Windows.Forms.ColumnHeader();
			this.LinkTo = new System.Windows.Forms.ColumnHeader();
			this.radioImage = new System.Windows.Forms.RadioButton();
			this.labelSeparator = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radioArea
			// 
			this.radioArea.Checked = true;
			this.radioArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioArea.Location = new System.Drawing.Point(8, 48);
			this.radioArea.Name = "radioArea";
			this.radioArea.Size = new System.Drawing.Size(432, 16);
			this.radioArea.TabIndex = 0;
			this.radioArea.TabStop = true;
			this.radioArea.Text = "&Area Hotspots";
			this.radioArea.CheckedChanged += new System.EventHandler(this.radioArea_CheckedChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(408, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "This picture contains area hotspots.";
			// 
			// areaList
			// 
			this.areaList.AllowColumnReorder = true;
			this.areaList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.Hyperlink,
																						this.LinkType,
																						this.LinkTo});
			this.areaList.FullRowSelect = true;
			this.areaList.GridLines = true;
			this.areaList.HideSelection = false;
			this.areaList.Location = new System.Drawing.Point(40, 112);
			this.areaList.MultiSelect = false;
			this.areaList.Name = "areaList";
			this.areaList.Size = new System.Drawing.Size(464, 168);
			this.areaList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.areaList.TabIndex = 1;
			this.areaList.View = System.Windows.Forms.View.Details;
			this.areaList.EnabledChanged += new System.EventHandler(this.areaList_EnabledChanged);
			this.areaList.DoubleClick += new System.EventHandler(this.areaList_DoubleClick);
			// 
			// Hyperlink
			// 
			this.Hyperlink.Text = "Hyperlink";
			this.Hyperlink.Width = 120;
			// 
			// LinkType
			// 
			this.LinkType.Text = "Link type";
			this.LinkType.Width = 120;
			// 
			// LinkTo
			// 
			this.LinkTo.Text = "Link to";
			this.LinkTo.Width = 198;
			// 
			// radioImage
			// 
			this.radioImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioImage.Location = new System.Drawing.Point(8, 288);
			this.radioImage.Name = "radioImage";
			this.radioImage.Size = new System.Drawing.Size(105, 24);
			this.radioImage.TabIndex = 2;
			this.radioImage.Text = "&Entire Image";
			// 
			// labelSeparator
			// 
			this.labelSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSeparator.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSeparator.Location = new System.Drawing.Point(8, 353);
			this.labelSeparator.Name = "labelSeparator";
			this.labelSeparator.Size = new System.Drawing.Size(496, 3);
			this.labelSeparator.TabIndex = 11;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(256, 360);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(120, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonDone_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(385, 360);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(120, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(40, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(464, 40);
			this.label3.TabIndex = 12;
			this.label3.Text = "You can define D2HML links on any of the area hotspots existing in this picture. T" +
				"he hotspots are identified by their Hyperlink. If you define a D2HML link on a h" +
				"otspot, its Hyperlink is not used for linking, it serves only to identify the ho" +
				"tspot in this dialog.";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(40, 315);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(464, 32);
			this.label4.TabIndex = 13;
			this.label4.Text = "Select this if you want the D2HML link to apply to the entire image instead of to" +
				" a particular area hotspot.";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(368, 24);
			this.label2.TabIndex = 14;
			this.label2.Text = "Please select how do you want to apply D2HML links:";
			// 
			// buttonCreate
			// 
			this.buttonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCreate.Location = new System.Drawing.Point(104, 360);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(144, 24);
			this.buttonCreate.TabIndex = 3;
			this.buttonCreate.Text = "Create Area Hotspot";
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// HotPictureSelectionDialog
			// 
			this.AcceptButton = this.buttonCreate;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(522, 392);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCreate,
																		  this.label2,
																		  this.label4,
																		  this.label3,
																		  this.labelSeparator,
																		  this.buttonOK,
																		  this.buttonCancel,
																		  this.radioImage,
																		  this.areaList,
																		  this.label1,
																		  this.radioArea});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HotPictureSelectionDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Links in a Picture with Area Hotspots";
			this.Load += new System.EventHandler(this.HotPictureSelectionDialog_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Enables the area list and the Create button only in area mode. It also makes Enter
		/// trigger Create in area mode and OK in image mode. radioImage has no handler of its own;
		/// checking it unchecks radioArea, which raises this event.
		/// </summary>
		private void radioArea_CheckedChanged(object sender, System.EventArgs e)
		{
			areaList.Enabled = radioArea.Checked;
			buttonCreate.Enabled = radioArea.Checked;
			AcceptButton = radioArea.Checked ? buttonCreate : buttonOK;
		}

		private void areaList_DoubleClick(object sender, System.EventArgs e)
		{
			CreateHotspot(SelectedItem);
		}

		/// <summary>
		/// A disabled list hides its selection and switches to the control background colour, so it
		/// looks inactive.
		/// </summary>
		private void areaList_EnabledChanged(object sender, System.EventArgs e)
		{
			areaList.HideSelection = !areaList.Enabled;
			areaList.BackColor = areaList.Enabled ? SystemColors.Window : SystemColors.Control;
		}

		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			CreateHotspot(SelectedItem);
		}

		/// <summary>
		/// Fills the list when the form loads, using the entries the constructor put into
		/// _inputData.
		/// </summary>
		private void HotPictureSelectionDialog_Load(object sender, System.EventArgs e)
		{
			FillAreaList();
		}

		/// <summary>
		/// Sets the result to OK and closes, so the caller can then read Results.
		/// </summary>
		private void buttonDone_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
