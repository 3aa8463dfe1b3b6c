/*
 * Turns the inherited link dialog into an editor for an image region link that targets a topic, a
 * dynamic keyword list or a dynamic group list. InitializeForm strips the topic, glossary,
 * bookmark and link-tag pages and their menu entries. LoadProperties parses the stored field code
 * into a TrueHelpLinkField and opens the matching tab with its saved selection. SaveProperties
 * writes the chosen tab's settings back into the code and property strings. OK stays disabled
 * until the current tag text is non-empty.
 */
using System;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	public class D2HmlRegionLinkForm : D2HmlLinkForm
	{
		/// <summary>
		/// Constructor thats set dialog type to either region link and sets properties for this form.
		/// </summary>
		public D2HmlRegionLinkForm()
		{
			_dialogType = D2HMLDialogType.ImageRegionLink;
			_hasAttributes = false;	// region link has only one link; no attributes
			_btnOK.Enabled = false;

			_txtLink.Visible =  false;
			_lblLink.Visible = true;

			_txtTargetTopicTitle.ReadOnly = true;
			_txtTargetKeyword.ReadOnly = true;
			_txtTargetGroup.ReadOnly = true;
			_txtTargetTopicTitle.TabStop = false;

			label6.Visible = false;			// hide accelerator label
			
			_lblHotspotText.Visible = true;
			_lblHotspotText.Text = Properties.Resources.sRegion;

			// Tab changes share the text handler, so OK is re-evaluated for whichever tab's tag
			// text is now current.
			_txtTargetTopicTitle.TextChanged += new EventHandler(_txtTarget_TextChanged);
			_txtTargetKeyword.TextChanged += new EventHandler(_txtTarget_TextChanged);
			_txtTargetGroup.TextChanged += new EventHandler(_txtTarget_TextChanged);
			_tabControl.SelectedIndexChanged += new EventHandler(_txtTarget_TextChanged);
		}

		protected override void InitializeForm()
		{
			base.InitializeForm ();

			_tabControl.TabPages.Remove(_pgTopics);
			_tabControl.TabPages.Remove(_pgGlossary);
			_tabControl.TabPages.Remove(_pgBookmarks);
			_tabControl.TabPages.Remove(_pgLinkTags);

			_cbLinkTo.DropDownItems.Remove(this.documentTopicToolStripMenuItem);
			_cbLinkTo.DropDownItems.Remove(this.documentBookmarkToolStripMenuItem);
			_cbLinkTo.DropDownItems.Remove(this.linkTagToolStripMenuItem);
			_cbLinkTo.DropDownItems.Remove(this.glossaryTermToolStripMenuItem);

			// remove from tools menu
			_cmbLinkTo.Items.Remove(documentTopicToolStripMenuItem);
			_cmbLinkTo.Items.Remove(documentBookmarkToolStripMenuItem);
			_cmbLinkTo.Items.Remove(linkTagToolStripMenuItem);
			_cmbLinkTo.Items.Remove(glossaryTermToolStripMenuItem);

			InitTextControl(_txtTargetTopicTitle, string.Empty);
			InitTextControl(_txtTargetKeyword, string.Empty);
			InitTextControl(_txtTargetGroup, string.Empty);

			// Stretches the link panel down to one pixel past the help panel's bottom edge.
			_panelLink.Height = _helpPanel.Bottom - _panelLink.Top + 1; 

			_showErrorProvider= false;
		}


		protected override void OnShown(EventArgs e)
		{
			base.OnShown (e);

			CurrentDataControl.ThisControl.Focus();
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			// Example: WinWord gives false; Word11x gives true only when _editorVersion is above
			// 11, so version 11 gives false; any other editor gives true.
			UseToolStripDropDownButton = (_sourceEditor != EditorType.WinWord) && 
										 (_sourceEditor != EditorType.Word11x || _editorVersion > 11);

			TrueHelpLinkField link = new TrueHelpLinkField();
			try
			{
				// Parse errors are ignored; the link then keeps whatever its constructor set, and
				// a Type matching no case below falls to the default case, which opens the
				// topic-title tab.
				link.Parse(_code); 
			}
			catch
			{
			}

			switch((DocToHelp.MarkKindConstants)link.Type)
			{
				case DocToHelp.MarkKindConstants.d2hMarkKindTopicDefault:
				case DocToHelp.MarkKindConstants.d2hMarkKindTopicPopup:
				case DocToHelp.MarkKindConstants.d2hMarkKindTopicJump:
				{
					ChangeTab(topicTitleToolStripMenuItem, false);
					CurrentDataControl.SelectItem(Project.Topics.Find(link.Data), false);

					// Only a popup link checks the box; a default or jump link leaves it clear.
					_chkShowTargetInPopup.Checked = link.Type == (int)DocToHelp.MarkKindConstants.d2hMarkKindTopicPopup;
					SetControlText(_cbTopicWindow, link.Window);
					break;
				}
				case DocToHelp.MarkKindConstants.d2hMarkKindDynamicGroup:
				{
					ChangeTab(groupToolStripMenuItem, false);
					// For dynamic links the targets come from the _properties string converted to
					// the form's markup, while link.Data holds the display-in setting.
					CurrentDataControl.SelectItem(HotSpotConverter.TrueHelpGroupsToD2hml(_properties), false);

					SetControlText(_cbGroupDisplayIn, HotSpotConverter.DisplayInToString((DocToHelp.DisplayInConstants)link.Data));
					SetControlText(_cbGroupWindow, link.Window);
					break;
				}
				case DocToHelp.MarkKindConstants.d2hMarkKindDynamicKeyword:
				{		
					ChangeTab(keywordToolStripMenuItem, false);
					CurrentDataControl.SelectItem(HotSpotConverter.TrueHelpKeywordsToD2hml(_properties), false);

					SetControlText(_cbKeywordDisplayIn, HotSpotConverter.DisplayInToString((DocToHelp.DisplayInConstants)link.Data));
					SetControlText(_cbKeywordWindow, link.Window);
					break;
				}
				default:
				{
					ChangeTab(topicTitleToolStripMenuItem, false);
					break;
				}
			}

			// CurrentTagText is read from whichever data control the tab switch above made
			// current.
			CurrentTagText = CurrentDataControl.CurrentTagText;
			SetControlText(_lblLink, _name);
		}

		protected override void SaveProperties()
		{
			// Starts from the tag text; the group and keyword branches replace it with a converted
			// string, and the topic branch keeps it as is.
			_properties = CurrentTagText;

			TabPage current = _tabControl.SelectedTab;
			TrueHelpLinkField link = new TrueHelpLinkField();
					
			if (current == _pgGroups)
			{
				link.Window = GetControlText(_cbGroupWindow);
				_properties = HotSpotConverter.D2hmlGroupsToTrueHelp(_properties, false); 
				link.Type = (int)DocToHelp.MarkKindConstants.d2hMarkKindDynamicGroup;
				link.Data = (int)HotSpotConverter.StringToDisplayIn(GetControlText(_cbGroupDisplayIn));
			}
			else if (current == _pgKeywords)
			{
				link.Window = GetControlText(_cbKeywordWindow);
				_properties = HotSpotConverter.D2hmlKeywordsToTrueHelp(_properties, false); 
				link.Type = (int)DocToHelp.MarkKindConstants.d2hMarkKindDynamicKeyword;
				link.Data = (int)HotSpotConverter.StringToDisplayIn(GetControlText(_cbKeywordDisplayIn));
			}
			else if (current == _pgTopicNames)
			{
				// The topic branch expects a selected D2HTopic; Data holds its ID, and Window is
				// written only for a popup.
				link.Data = (CurrentDataControl.SelectedItem as D2HTopic).ID;

				if (_chkShowTargetInPopup.Checked)
				{
					link.Window = GetControlText(_cbTopicWindow);
					link.Type = (int)DocToHelp.MarkKindConstants.d2hMarkKindTopicPopup;
				}
				else
				{
					link.Type = (int)DocToHelp.MarkKindConstants.d2hMarkKindTopicJump;
				}
			}

			// If no handled tab is selected, the code is built from a link none of these branches
			// filled in.
			_code = link.ToString();
		}

		protected override void SetBtnOkEnabledOrDisabled()
		{
			_btnOK.Enabled = !string.IsNullOrEmpty(CurrentTagText);
		}

		private void _txtTarget_TextChanged(object sender, EventArgs e)
		{
			// The text is trimmed here, so whitespace-only tag text also keeps OK disabled on
			// edits and tab changes.
			_btnOK.Enabled = !(string.IsNullOrEmpty(CurrentTagText.Trim()));
		}


		private int GetSelectedTopicID(D2HTopicView view)
		{
			D2HTopic topic = view.SelectedTopic;
			// Returns 0 when the view has no selected topic.
			if (topic == null)
				return 0;

			return topic.ID;
		}
	}
}
