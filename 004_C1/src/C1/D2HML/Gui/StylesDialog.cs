/*
 * Shows each hidden hot spot kind with a check box that sets its visibility. Both LoadItems
 * overloads append through AddItem, which adds to _items and to the list in step, so index i in
 * each refers to the same kind. GetItems relies on this to pair each stored kind and tag with its
 * check state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Localization;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// Shows or hides the invisible hot spot kinds (D2HMLItem) of a document. Applying to the
	/// template is offered for Word documents only.
	/// </summary>
	internal class StylesDialog : Form
	{
		private Label labelItems;
		private CheckedListBox listItems;
		private CheckBox checkBoxTemplate;
		private CheckBox checkBoxPrompt;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Kept parallel to listItems by index; every LoadItems call appends, so loading twice
		/// lists each kind twice.
		/// </summary>
		private D2HMLDataCollection _items = new D2HMLDataCollection();

		public StylesDialog(SourceType source)
		{
			InitializeComponent();
			C1Localizer.LocalizeInheritedForm(this, null);
			checkBoxTemplate.Visible = source == SourceType.Word;
		}

		public void LoadItems(ID2HMLDataCollection items, bool isAutoUpdated)
		{
			foreach (ID2HMLData item in items)
				AddItem(item.Item, item.Tag, item.Visible);
			checkBoxTemplate.Checked = isAutoUpdated;
		}

		/// <summary>
		/// Reads "item:visible;" pairs, as ItemsVisibility.AsString writes them: "1:0;5:1;" is an
		/// invisible keyword kept hidden and topic properties shown. Anything after '~' is ignored.
		/// </summary>
		public void LoadItems(string styles, bool isAutoUpdated)
		{
			foreach (string pair in styles.Split('~')[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split(':');
				int item, visible;
				// Malformed pairs are skipped silently: "3:1;bad;7:x;~rest" adds only kind 3,
				// shown checked.
				if (parts.Length == 2 && int.TryParse(parts[0], out item) && int.TryParse(parts[1], out visible))
					AddItem((D2HMLItem)item, null, visible != 0);
			}
			checkBoxTemplate.Checked = isAutoUpdated;
		}

		public ID2HMLDataCollection GetItems()
		{
			D2HMLDataCollection items = new D2HMLDataCollection();
			for (int i = 0; i < _items.Count; i++)
			{
				Data data = new Data();
				data.Item = _items.Item(i).Item;
				data.Tag = _items.Item(i).Tag;
				data.Visible = listItems.GetItemChecked(i);
				items.Add(data);
			}
			return items;
		}

		public bool ApplyToTemplate
		{
			// False whenever the box is hidden, even if LoadItems checked it.
			get { return checkBoxTemplate.Visible && checkBoxTemplate.Checked; }
		}

		public bool DisplayPrompt
		{
			get { return checkBoxPrompt.Checked; }
			set { checkBoxPrompt.Checked = value; }
		}

		private void AddItem(D2HMLItem item, string tag, bool visible)
		{
			Data data = new Data();
			data.Item = item;
			data.Tag = tag;
			_items.Add(data);
			listItems.Items.Add(ItemName(item), visible);
		}

		private static string ItemName(D2HMLItem item)
		{
			switch (item)
			{
				case D2HMLItem.InvisibleKeyword: return UIConst.Item.InvisibleKeyword;
				case D2HMLItem.InvisibleGroup: return UIConst.Item.InvisibleGroup;
				case D2HMLItem.InvisibleLinkTag: return UIConst.Item.InvisibleLinkTag;
				case D2HMLItem.ContextID: return UIConst.Item.ContextID;
				case D2HMLItem.TopicProperties: return UIConst.Item.TopicProperties;
				case D2HMLItem.ExpandText: return UIConst.Item.ExpandText;
				case D2HMLItem.DropdownText: return UIConst.Item.DropdownText;
				case D2HMLItem.PopupText: return UIConst.Item.PopupText;
			}
			// A kind with no caption falls back to its enum name, or to its digits for a number
			// with no name, such as 99.
			return item.ToString();
		}

		private void InitializeComponent()
		{
			labelItems = new Label();
			listItems = new CheckedListBox();
			checkBoxTemplate = new CheckBox();
			checkBoxPrompt = new CheckBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			labelItems.Text = "&Show hot spots:";
			labelItems.SetBounds(8, 8, 340, 16);
			listItems.SetBounds(8, 26, 340, 140);
			listItems.CheckOnClick = true;
			checkBoxTemplate.Text = "Apply to all documents with this &template";
			checkBoxTemplate.SetBounds(8, 172, 340, 20);
			checkBoxPrompt.Text = "&Prompt to show all hot spots on adding invisible hot spot";
			checkBoxPrompt.SetBounds(8, 194, 340, 20);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(172, 224, 84, 24);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(264, 224, 84, 24);
			Controls.AddRange(new Control[] { labelItems, listItems, checkBoxTemplate, checkBoxPrompt, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(356, 256);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "StylesDialog";
			Text = "Show Hidden Hot Spots";
		}
	}
}
