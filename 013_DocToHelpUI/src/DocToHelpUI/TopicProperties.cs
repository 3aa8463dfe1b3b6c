/*
 * A WinForms user control that shows and edits the properties of the topics selected in a topic
 * grid, arranged in collapsible General, Appearance, Condition, WinHelp and Module link panels.
 * LoadTopicData first scans every selected topic to build _propertyStates, a map from each
 * property to a Couple that holds either a shared value or a mixed-value marker, plus a tooltip
 * listing each topic's value. It then fills each panel from that map and from the current topic.
 * SaveTopicData writes the panels back, either to every selected topic or only to the current one
 * depending on EditAllSelectedTopics, and stops at the first panel that reports failure. Control
 * Tag fields keep the loaded values so that save can tell edited fields from untouched ones, so a
 * load must come before any save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using C1.Util;
using C1.Util.IO;
using C1.Win.C1FlexGrid;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	#region TopicProperties

	[ToolboxItem(false)]
	public class TopicProperties : UserControl
	{
		#region fields
		/// <summary>
		/// Caps how many topics get a line in each multi-topic tooltip; when more are selected, the
		/// rest are summarized by a trailing resource string.
		/// </summary>
		private const int MaxToolTipTopicCount = 50;
		#region controls
		private System.ComponentModel.IContainer components;
		private CollapsibleGroupBox _gbCondition;
		private D2HConditionComboBox _cmbAttributes;
		private Label _lblAttributes;
		private D2HConditionComboBox _cmbTargets;
		private Label _lblTargets;
		private D2HConditionComboBox _cmbPlatforms;
		private Label _lblPlatforms;
		private CollapsibleGroupBox _gbGeneral;
		private CheckBox _chbDefaultTopic;
		private Label _lblAsciiName;
		private TextBox _tbComments;
		private TextBox _tbAsciiName;
		private Label _lblComments;
		private Label _lblContextID;
		private TextBox _tbURL;
		private TextBox _tbContextID;
		private Label _lblURL;
		private CollapsibleGroupBox _gbAppearance;
		private CheckBox _chbUseNaturalSearch;
		private Label _lblContentsTitle;
		private TextBox _tbDisplayTitle;
		private TextBox _tbContentsTitle;
		private Label _lblDisplayTitle;
		private Label _lblButtonLabel;
		private TextBox _tbButtonLabel;
		private CollapsibleGroupBox _gbWinHelp;
		private Label _lblMacro;
		private Label _lblTitle;
		private TextBox _tbTitle;
		private Label lblTopicType;
		private ComboBox _cmbTopicType;
		private TextBox _tbMacro;
		protected CollapsibleGroupBox _gbModuleLink;
		private Button _btnModuleContentsFileBrowse;
		private Label _lblContentsFile;
		private TextBox _tbModuleTitle;
		private Button _btnModuleFileBrowse;
		private TextBox _tbModuleFile;
		private Label _lblModuleFile;
		private TextBox _tbModuleContentsFile;
		private ToolTip _toolTip;
		private Label _lblMergeTitle;
		private Label _lblContextString;
		private TextBox _tbContextString;
		private CheckBox _chbDisableAutoRelations;
		#endregion
		/// <summary>
		/// Drives the three condition combo boxes: it collects the condition of every selected
		/// topic on load and produces each topic's condition on save.
		/// </summary>
		private D2HConditionHandler _condition;
		/// <summary>
		/// The topics being edited; it must be set before LoadTopicData or SaveTopicData is called,
		/// and it also supplies the current topic and the project.
		/// </summary>
		private TopicGridSelection _selectedTopics;
		/// <summary>
		/// When true, load shows mixed-value markers and save writes to every selected topic; when
		/// false, only the current topic's values are shown and written.
		/// </summary>
		private bool _editAllSelectedTopics;
		/// <summary>
		/// True while the URL box was empty at load, so that the first edit appends the HTM
		/// extension; see _tbURL_TextChanged.
		/// </summary>
		private bool _correctEmptyURL;
		#endregion
		#region Initialize
		protected override void Dispose(bool disposing)
		{
			// The designer container, which also owns the tooltip, is disposed only on explicit
			// disposal, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._gbModuleLink = new DocToHelpUI.CollapsibleGroupBox();
			this._tbModuleTitle = new System.Windows.Forms.TextBox();
			this._lblMergeTitle = new System.Windows.Forms.Label();
			this._btnModuleContentsFileBrowse = new System.Windows.Forms.Button();
			this._lblContentsFile = new System.Windows.Forms.Label();
			this._tbModuleContentsFile = new System.Windows.Forms.TextBox();
			this._btnModuleFileBrowse = new System.Windows.Forms.Button();
			this._tbModuleFile = new System.Windows.Forms.TextBox();
			this._lblModuleFile = new System.Windows.Forms.Label();
			this._gbWinHelp = new DocToHelpUI.CollapsibleGroupBox();
			this._tbMacro = new System.Windows.Forms.TextBox();
			this._lblMacro = new System.Windows.Forms.Label();
			this._gbCondition = new DocToHelpUI.CollapsibleGroupBox();
			this._cmbAttributes = new DocToHelpUI.D2HConditionComboBox();
			this._lblAttributes = new System.Windows.Forms.Label();
			this._cmbTargets = new DocToHelpUI.D2HConditionComboBox();
			this._lblTargets = new System.Windows.Forms.Label();
			this._cmbPlatforms = new DocToHelpUI.D2HConditionComboBox();
			this._lblPlatforms = new System.Windows.Forms.Label();
			this._gbAppearance = new DocToHelpUI.CollapsibleGroupBox();
			this._chbDisableAutoRelations = new System.Windows.Forms.CheckBox();
			this._chbUseNaturalSearch = new System.Windows.Forms.CheckBox();
			this._lblContentsTitle = new System.Windows.Forms.Label();
			this._tbDisplayTitle = new System.Windows.Forms.TextBox();
			this._tbContentsTitle = new System.Windows.Forms.TextBox();
			this._lblDisplayTitle = new System.Windows.Forms.Label();
			this._lblButtonLabel = new System.Windows.Forms.Label();
			this._tbButtonLabel = new System.Windows.Forms.TextBox();
			this._gbGeneral = new DocToHelpUI.CollapsibleGroupBox();
			this._lblContextString = new System.Windows.Forms.Label();
			this._tbContextString = new System.Windows.Forms.TextBox();
			this._cmbTopicType = new System.Windows.Forms.ComboBox();
			this.lblTopicType = new System.Windows.Forms.Label();
			this._lblTitle = new System.Windows.Forms.Label();
			this._tbTitle = new System.Windows.Forms.TextBox();
			this._chbDefaultTopic = new System.Windows.Forms.CheckBox();
			this._lblAsciiName = new System.Windows.Forms.Label();
			this._tbComments = new System.Windows.Forms.TextBox();
			this._tbAsciiName = new System.Windows.Forms.TextBox();
			this._lblComments = new System.Windows.Forms.Label();
			this._lblContextID = new System.Windows.Forms.Label();
			this._tbURL = new System.Windows.Forms.TextBox();
			this._tbContextID = new System.Windows.Forms.TextBox();
			this._lblURL = new System.Windows.Forms.Label();
			this._gbModuleLink.SuspendLayout();
			this._gbWinHelp.SuspendLayout();
			this._gbCondition.SuspendLayout();
			this._gbAppearance.SuspendLayout();
			this._gbGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// _toolTip
			// 
			this._toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this._toolTip_Popup);
			// 
			// _gbModuleLink
			// 
			this._gbModuleLink.Controls.Add(this._tbModuleTitle);
			this._gbModuleLink.Controls.Add(this._lblMergeTitle);
			this._gbModuleLink.Controls.Add(this._btnModuleContentsFileBrowse);
			this._gbModuleLink.Controls.Add(this._lblContentsFile);
			this._gbModuleLink.Controls.Add(this._tbModuleContentsFile);
			this._gbModuleLink.Controls.Add(this._btnModuleFileBrowse);
			this._gbModuleLink.Controls.Add(this._tbModuleFile);
			this._gbModuleLink.Controls.Add(this._lblModuleFile);
			this._gbModuleLink.Dock = System.Windows.Forms.DockStyle.Top;
			this._gbModuleLink.Location = new System.Drawing.Point(0, 595);
			this._gbModuleLink.Name = "_gbModuleLink";
			this._gbModuleLink.Size = new System.Drawing.Size(384, 100);
			this._gbModuleLink.TabIndex = 4;
			this._gbModuleLink.TabStop = false;
			this._gbModuleLink.Text = "Module link";
			// 
			// _tbModuleTitle
			// 
			this._tbModuleTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbModuleTitle.Location = new System.Drawing.Point(133, 71);
			this._tbModuleTitle.MaxLength = 255;
			this._tbModuleTitle.Name = "_tbModuleTitle";
			this._tbModuleTitle.Size = new System.Drawing.Size(245, 20);
			this._tbModuleTitle.TabIndex = 7;
			// 
			// _lblMergeTitle
			// 
			this._lblMergeTitle.AutoSize = true;
			this._lblMergeTitle.Location = new System.Drawing.Point(17, 74);
			this._lblMergeTitle.Name = "_lblMergeTitle";
			this._lblMergeTitle.Size = new System.Drawing.Size(30, 13);
			this._lblMergeTitle.TabIndex = 6;
			this._lblMergeTitle.Text = "Title:";
			// 
			// _btnModuleContentsFileBrowse
			// 
			this._btnModuleContentsFileBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnModuleContentsFileBrowse.Location = new System.Drawing.Point(353, 43);
			this._btnModuleContentsFileBrowse.Name = "_btnModuleContentsFileBrowse";
			this._btnModuleContentsFileBrowse.Size = new System.Drawing.Size(25, 23);
			this._btnModuleContentsFileBrowse.TabIndex = 5;
			this._btnModuleContentsFileBrowse.Text = "...";
			this._btnModuleContentsFileBrowse.UseVisualStyleBackColor = true;
			// 
			// _lblContentsFile
			// 
			this._lblContentsFile.AutoSize = true;
			this._lblContentsFile.Location = new System.Drawing.Point(17, 48);
			this._lblContentsFile.Name = "_lblContentsFile";
			this._lblContentsFile.Size = new System.Drawing.Size(68, 13);
			this._lblContentsFile.TabIndex = 3;
			this._lblContentsFile.Text = "Contents file:";
			// 
			// _tbModuleContentsFile
			// 
			this._tbModuleContentsFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbModuleContentsFile.Location = new System.Drawing.Point(133, 45);
			this._tbModuleContentsFile.MaxLength = 255;
			this._tbModuleContentsFile.Name = "_tbModuleContentsFile";
			this._tbModuleContentsFile.Size = new System.Drawing.Size(214, 20);
			this._tbModuleContentsFile.TabIndex = 4;
			// 
			// _btnModuleFileBrowse
			// 
			this._btnModuleFileBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnModuleFileBrowse.Location = new System.Drawing.Point(353, 17);
			this._btnModuleFileBrowse.Name = "_btnModuleFileBrowse";
			this._btnModuleFileBrowse.Size = new System.Drawing.Size(25, 23);
			this._btnModuleFileBrowse.TabIndex = 2;
			this._btnModuleFileBrowse.Text = "...";
			this._btnModuleFileBrowse.UseVisualStyleBackColor = true;
			// 
			// _tbModuleFile
			// 
			this._tbModuleFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbModuleFile.Location = new System.Drawing.Point(133, 19);
			this._tbModuleFile.MaxLength = 255;
			this._tbModuleFile.Name = "_tbModuleFile";
			this._tbModuleFile.Size = new System.Drawing.Size(214, 20);
			this._tbModuleFile.TabIndex = 1;
			// 
			// _lblModuleFile
			// 
			this._lblModuleFile.AutoSize = true;
			this._lblModuleFile.Location = new System.Drawing.Point(17, 22);
			this._lblModuleFile.Name = "_lblModuleFile";
			this._lblModuleFile.Size = new System.Drawing.Size(61, 13);
			this._lblModuleFile.TabIndex = 0;
			this._lblModuleFile.Text = "Module file:";
			// 
			// _gbWinHelp
			// 
			this._gbWinHelp.Controls.Add(this._tbMacro);
			this._gbWinHelp.Controls.Add(this._lblMacro);
			this._gbWinHelp.Dock = System.Windows.Forms.DockStyle.Top;
			this._gbWinHelp.Location = new System.Drawing.Point(0, 508);
			this._gbWinHelp.Name = "_gbWinHelp";
			this._gbWinHelp.Size = new System.Drawing.Size(384, 87);
			this._gbWinHelp.TabIndex = 3;
			this._gbWinHelp.TabStop = false;
			this._gbWinHelp.Text = "WinHelp";
			// 
			// _tbMacro
			// 
			this._tbMacro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbMacro.Location = new System.Drawing.Point(133, 19);
			this._tbMacro.MaxLength = 255;
			this._tbMacro.Multiline = true;
			this._tbMacro.Name = "_tbMacro";
			this._tbMacro.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._tbMacro.Size = new System.Drawing.Size(245, 61);
			this._tbMacro.TabIndex = 1;
			// 
			// _lblMacro
			// 
			this._lblMacro.AutoSize = true;
			this._lblMacro.Location = new System.Drawing.Point(17, 22);
			this._lblMacro.Name = "_lblMacro";
			this._lblMacro.Size = new System.Drawing.Size(40, 13);
			this._lblMacro.TabIndex = 0;
			this._lblMacro.Text = "Macro:";
			// 
			// _gbCondition
			// 
			this._gbCondition.Controls.Add(this._cmbAttributes);
			this._gbCondition.Controls.Add(this._lblAttributes);
			this._gbCondition.Controls.Add(this._cmbTargets);
			this._gbCondition.Controls.Add(this._lblTargets);
			this._gbCondition.Controls.Add(this._cmbPlatforms);
			this._gbCondition.Controls.Add(this._lblPlatforms);
			this._gbCondition.Dock = System.Windows.Forms.DockStyle.Top;
			this._gbCondition.Location = new System.Drawing.Point(0, 406);
			this._gbCondition.Name = "_gbCondition";
			this._gbCondition.Size = new System.Drawing.Size(384, 102);
			this._gbCondition.TabIndex = 2;
			this._gbCondition.TabStop = false;
			this._gbCondition.Text = "Condition";
			// 
			// _cmbAttributes
			// 
			this._cmbAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbAttributes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._cmbAttributes.DropDownHeight = 1;
			this._cmbAttributes.FormattingEnabled = true;
			this._cmbAttributes.IntegralHeight = false;
			this._cmbAttributes.Location = new System.Drawing.Point(133, 73);
			this._cmbAttributes.Name = "_cmbAttributes";
			this._cmbAttributes.PropertyId = null;
			this._cmbAttributes.Size = new System.Drawing.Size(245, 21);
			this._cmbAttributes.TabIndex = 5;
			this._cmbAttributes.UseImages = true;
			this._cmbAttributes.Value = null;
			// 
			// _lblAttributes
			// 
			this._lblAttributes.AutoSize = true;
			this._lblAttributes.Location = new System.Drawing.Point(17, 76);
			this._lblAttributes.Name = "_lblAttributes";
			this._lblAttributes.Size = new System.Drawing.Size(54, 13);
			this._lblAttributes.TabIndex = 4;
			this._lblAttributes.Text = "Attributes:";
			// 
			// _cmbTargets
			// 
			this._cmbTargets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbTargets.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._cmbTargets.DropDownHeight = 1;
			this._cmbTargets.FormattingEnabled = true;
			this._cmbTargets.IntegralHeight = false;
			this._cmbTargets.Location = new System.Drawing.Point(133, 46);
			this._cmbTargets.Name = "_cmbTargets";
			this._cmbTargets.PropertyId = null;
			this._cmbTargets.Size = new System.Drawing.Size(245, 21);
			this._cmbTargets.TabIndex = 3;
			this._cmbTargets.UseImages = true;
			this._cmbTargets.Value = null;
			// 
			// _lblTargets
			// 
			this._lblTargets.AutoSize = true;
			this._lblTargets.Location = new System.Drawing.Point(17, 49);
			this._lblTargets.Name = "_lblTargets";
			this._lblTargets.Size = new System.Drawing.Size(46, 13);
			this._lblTargets.TabIndex = 2;
			this._lblTargets.Text = "Targets:";
			// 
			// _cmbPlatforms
			// 
			this._cmbPlatforms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbPlatforms.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._cmbPlatforms.DropDownHeight = 1;
			this._cmbPlatforms.FormattingEnabled = true;
			this._cmbPlatforms.IntegralHeight = false;
			this._cmbPlatforms.Location = new System.Drawing.Point(133, 19);
			this._cmbPlatforms.Name = "_cmbPlatforms";
			this._cmbPlatforms.PropertyId = null;
			this._cmbPlatforms.Size = new System.Drawing.Size(245, 21);
			this._cmbPlatforms.TabIndex = 1;
			this._cmbPlatforms.UseImages = true;
			this._cmbPlatforms.Value = null;
			// 
			// _lblPlatforms
			// 
			this._lblPlatforms.AutoSize = true;
			this._lblPlatforms.Location = new System.Drawing.Point(17, 22);
			this._lblPlatforms.Name = "_lblPlatforms";
			this._lblPlatforms.Size = new System.Drawing.Size(53, 13);
			this._lblPlatforms.TabIndex = 0;
			this._lblPlatforms.Text = "Platforms:";
			// 
			// _gbAppearance
			// 
			this._gbAppearance.Controls.Add(this._chbDisableAutoRelations);
			this._gbAppearance.Controls.Add(this._chbUseNaturalSearch);
			this._gbAppearance.Controls.Add(this._lblContentsTitle);
			this._gbAppearance.Controls.Add(this._tbDisplayTitle);
			this._gbAppearance.Controls.Add(this._tbContentsTitle);
			this._gbAppearance.Controls.Add(this._lblDisplayTitle);
			this._gbAppearance.Controls.Add(this._lblButtonLabel);
			this._gbAppearance.Controls.Add(this._tbButtonLabel);
			this._gbAppearance.Dock = System.Windows.Forms.DockStyle.Top;
			this._gbAppearance.Location = new System.Drawing.Point(0, 265);
			this._gbAppearance.Name = "_gbAppearance";
			this._gbAppearance.Size = new System.Drawing.Size(384, 141);
			this._gbAppearance.TabIndex = 1;
			this._gbAppearance.TabStop = false;
			this._gbAppearance.Text = "Appearance";
			// 
			// _chbDisableAutoRelations
			// 
			this._chbDisableAutoRelations.AutoSize = true;
			this._chbDisableAutoRelations.Location = new System.Drawing.Point(20, 97);
			this._chbDisableAutoRelations.Name = "_chbDisableAutoRelations";
			this._chbDisableAutoRelations.Size = new System.Drawing.Size(115, 17);
			this._chbDisableAutoRelations.TabIndex = 6;
			this._chbDisableAutoRelations.Text = "Hide subtopic links";
			this._chbDisableAutoRelations.UseVisualStyleBackColor = true;
			// 
			// _chbUseNaturalSearch
			// 
			this._chbUseNaturalSearch.AutoSize = true;
			this._chbUseNaturalSearch.Checked = true;
			this._chbUseNaturalSearch.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chbUseNaturalSearch.Location = new System.Drawing.Point(20, 120);
			this._chbUseNaturalSearch.Name = "_chbUseNaturalSearch";
			this._chbUseNaturalSearch.Size = new System.Drawing.Size(255, 17);
			this._chbUseNaturalSearch.TabIndex = 7;
			this._chbUseNaturalSearch.Text = "Include in Natural Search and in NetHelp search";
			this._chbUseNaturalSearch.UseVisualStyleBackColor = true;
			// 
			// _lblContentsTitle
			// 
			this._lblContentsTitle.AutoSize = true;
			this._lblContentsTitle.Location = new System.Drawing.Point(17, 22);
			this._lblContentsTitle.Name = "_lblContentsTitle";
			this._lblContentsTitle.Size = new System.Drawing.Size(71, 13);
			this._lblContentsTitle.TabIndex = 0;
			this._lblContentsTitle.Text = "Contents title:";
			// 
			// _tbDisplayTitle
			// 
			this._tbDisplayTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbDisplayTitle.Location = new System.Drawing.Point(133, 45);
			this._tbDisplayTitle.MaxLength = 255;
			this._tbDisplayTitle.Name = "_tbDisplayTitle";
			this._tbDisplayTitle.Size = new System.Drawing.Size(245, 20);
			this._tbDisplayTitle.TabIndex = 3;
			// 
			// _tbContentsTitle
			// 
			this._tbContentsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbContentsTitle.Location = new System.Drawing.Point(133, 19);
			this._tbContentsTitle.MaxLength = 255;
			this._tbContentsTitle.Name = "_tbContentsTitle";
			this._tbContentsTitle.Size = new System.Drawing.Size(245, 20);
			this._tbContentsTitle.TabIndex = 1;
			// 
			// _lblDisplayTitle
			// 
			this._lblDisplayTitle.AutoSize = true;
			this._lblDisplayTitle.Location = new System.Drawing.Point(17, 48);
			this._lblDisplayTitle.Name = "_lblDisplayTitle";
			this._lblDisplayTitle.Size = new System.Drawing.Size(63, 13);
			this._lblDisplayTitle.TabIndex = 2;
			this._lblDisplayTitle.Text = "Display title:";
			// 
			// _lblButtonLabel
			// 
			this._lblButtonLabel.AutoSize = true;
			this._lblButtonLabel.Location = new System.Drawing.Point(17, 74);
			this._lblButtonLabel.Name = "_lblButtonLabel";
			this._lblButtonLabel.Size = new System.Drawing.Size(96, 13);
			this._lblButtonLabel.TabIndex = 4;
			this._lblButtonLabel.Text = "Related links label:";
			// 
			// _tbButtonLabel
			// 
			this._tbButtonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbButtonLabel.Location = new System.Drawing.Point(133, 71);
			this._tbButtonLabel.MaxLength = 255;
			this._tbButtonLabel.Name = "_tbButtonLabel";
			this._tbButtonLabel.Size = new System.Drawing.Size(245, 20);
			this._tbButtonLabel.TabIndex = 5;
			// 
			// _gbGeneral
			// 
			this._gbGeneral.Controls.Add(this._lblContextString);
			this._gbGeneral.Controls.Add(this._tbContextString);
			this._gbGeneral.Controls.Add(this._cmbTopicType);
			this._gbGeneral.Controls.Add(this.lblTopicType);
			this._gbGeneral.Controls.Add(this._lblTitle);
			this._gbGeneral.Controls.Add(this._tbTitle);
			this._gbGeneral.Controls.Add(this._chbDefaultTopic);
			this._gbGeneral.Controls.Add(this._lblAsciiName);
			this._gbGeneral.Controls.Add(this._tbComments);
			this._gbGeneral.Controls.Add(this._tbAsciiName);
			this._gbGeneral.Controls.Add(this._lblComments);
			this._gbGeneral.Controls.Add(this._lblContextID);
			this._gbGeneral.Controls.Add(this._tbURL);
			this._gbGeneral.Controls.Add(this._tbContextID);
			this._gbGeneral.Controls.Add(this._lblURL);
			this._gbGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this._gbGeneral.Location = new System.Drawing.Point(0, 0);
			this._gbGeneral.Name = "_gbGeneral";
			this._gbGeneral.Size = new System.Drawing.Size(384, 265);
			this._gbGeneral.TabIndex = 0;
			this._gbGeneral.TabStop = false;
			this._gbGeneral.Text = "General";
			// 
			// _lblContextString
			// 
			this._lblContextString.AutoSize = true;
			this._lblContextString.Location = new System.Drawing.Point(17, 154);
			this._lblContextString.Name = "_lblContextString";
			this._lblContextString.Size = new System.Drawing.Size(74, 13);
			this._lblContextString.TabIndex = 10;
			this._lblContextString.Text = "Context string:";
			// 
			// _tbContextString
			// 
			this._tbContextString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbContextString.Location = new System.Drawing.Point(133, 151);
			this._tbContextString.Name = "_tbContextString";
			this._tbContextString.Size = new System.Drawing.Size(245, 20);
			this._tbContextString.TabIndex = 11;
			// 
			// _cmbTopicType
			// 
			this._cmbTopicType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbTopicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbTopicType.FormattingEnabled = true;
			this._cmbTopicType.Location = new System.Drawing.Point(133, 45);
			this._cmbTopicType.Name = "_cmbTopicType";
			this._cmbTopicType.Size = new System.Drawing.Size(245, 21);
			this._cmbTopicType.TabIndex = 3;
			// 
			// lblTopicType
			// 
			this.lblTopicType.AutoSize = true;
			this.lblTopicType.Location = new System.Drawing.Point(17, 48);
			this.lblTopicType.Name = "lblTopicType";
			this.lblTopicType.Size = new System.Drawing.Size(60, 13);
			this.lblTopicType.TabIndex = 2;
			this.lblTopicType.Text = "Topic type:";
			// 
			// _lblTitle
			// 
			this._lblTitle.AutoSize = true;
			this._lblTitle.Location = new System.Drawing.Point(17, 22);
			this._lblTitle.Name = "_lblTitle";
			this._lblTitle.Size = new System.Drawing.Size(30, 13);
			this._lblTitle.TabIndex = 0;
			this._lblTitle.Text = "Title:";
			// 
			// _tbTitle
			// 
			this._tbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbTitle.Location = new System.Drawing.Point(133, 19);
			this._tbTitle.Name = "_tbTitle";
			this._tbTitle.ReadOnly = true;
			this._tbTitle.Size = new System.Drawing.Size(245, 20);
			this._tbTitle.TabIndex = 1;
			// 
			// _chbDefaultTopic
			// 
			this._chbDefaultTopic.AutoSize = true;
			this._chbDefaultTopic.Location = new System.Drawing.Point(20, 244);
			this._chbDefaultTopic.Name = "_chbDefaultTopic";
			this._chbDefaultTopic.Size = new System.Drawing.Size(86, 17);
			this._chbDefaultTopic.TabIndex = 14;
			this._chbDefaultTopic.Text = "Default topic";
			this._chbDefaultTopic.UseVisualStyleBackColor = true;
			// 
			// _lblAsciiName
			// 
			this._lblAsciiName.AutoSize = true;
			this._lblAsciiName.Location = new System.Drawing.Point(17, 75);
			this._lblAsciiName.Name = "_lblAsciiName";
			this._lblAsciiName.Size = new System.Drawing.Size(66, 13);
			this._lblAsciiName.TabIndex = 4;
			this._lblAsciiName.Text = "ASCII name:";
			// 
			// _tbComments
			// 
			this._tbComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbComments.Location = new System.Drawing.Point(133, 177);
			this._tbComments.MaxLength = 255;
			this._tbComments.Multiline = true;
			this._tbComments.Name = "_tbComments";
			this._tbComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._tbComments.Size = new System.Drawing.Size(245, 61);
			this._tbComments.TabIndex = 13;
			// 
			// _tbAsciiName
			// 
			this._tbAsciiName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbAsciiName.Location = new System.Drawing.Point(133, 72);
			this._tbAsciiName.MaxLength = 255;
			this._tbAsciiName.Name = "_tbAsciiName";
			this._tbAsciiName.Size = new System.Drawing.Size(245, 20);
			this._tbAsciiName.TabIndex = 5;
			this._tbAsciiName.Validating += new System.ComponentModel.CancelEventHandler(this._tbAsciiName_Validating);
			// 
			// _lblComments
			// 
			this._lblComments.AutoSize = true;
			this._lblComments.Location = new System.Drawing.Point(17, 180);
			this._lblComments.Name = "_lblComments";
			this._lblComments.Size = new System.Drawing.Size(59, 13);
			this._lblComments.TabIndex = 12;
			this._lblComments.Text = "Comments:";
			// 
			// _lblContextID
			// 
			this._lblContextID.AutoSize = true;
			this._lblContextID.Location = new System.Drawing.Point(17, 128);
			this._lblContextID.Name = "_lblContextID";
			this._lblContextID.Size = new System.Drawing.Size(60, 13);
			this._lblContextID.TabIndex = 8;
			this._lblContextID.Text = "Context ID:";
			// 
			// _tbURL
			// 
			this._tbURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbURL.Location = new System.Drawing.Point(133, 98);
			this._tbURL.MaxLength = 255;
			this._tbURL.Name = "_tbURL";
			this._tbURL.Size = new System.Drawing.Size(245, 20);
			this._tbURL.TabIndex = 7;
			this._tbURL.Validating += new System.ComponentModel.CancelEventHandler(this._tbURL_Validating);
			this._tbURL.TextChanged += new System.EventHandler(this._tbURL_TextChanged);
			// 
			// _tbContextID
			// 
			this._tbContextID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._tbContextID.Location = new System.Drawing.Point(133, 125);
			this._tbContextID.Name = "_tbContextID";
			this._tbContextID.Size = new System.Drawing.Size(245, 20);
			this._tbContextID.TabIndex = 9;
			this._tbContextID.Validating += new System.ComponentModel.CancelEventHandler(this._tbContextID_Validating);
			// 
			// _lblURL
			// 
			this._lblURL.AutoSize = true;
			this._lblURL.Location = new System.Drawing.Point(17, 101);
			this._lblURL.Name = "_lblURL";
			this._lblURL.Size = new System.Drawing.Size(32, 13);
			this._lblURL.TabIndex = 6;
			this._lblURL.Text = "URL:";
			// 
			// TopicProperties
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.Controls.Add(this._gbModuleLink);
			this.Controls.Add(this._gbWinHelp);
			this.Controls.Add(this._gbCondition);
			this.Controls.Add(this._gbAppearance);
			this.Controls.Add(this._gbGeneral);
			this.Name = "TopicProperties";
			this.Size = new System.Drawing.Size(384, 696);
			this._gbModuleLink.ResumeLayout(false);
			this._gbModuleLink.PerformLayout();
			this._gbWinHelp.ResumeLayout(false);
			this._gbWinHelp.PerformLayout();
			this._gbCondition.ResumeLayout(false);
			this._gbCondition.PerformLayout();
			this._gbAppearance.ResumeLayout(false);
			this._gbAppearance.PerformLayout();
			this._gbGeneral.ResumeLayout(false);
			this._gbGeneral.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		public TopicProperties()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// One handler is bound to the platform, target and attribute combos so that they are
			// loaded and saved together.
			_condition = new D2HConditionHandler(_cmbPlatforms, _cmbTargets, _cmbAttributes);
			// Starts true; InitURL recomputes it on every load from whether the URL box ended up
			// empty.
			_correctEmptyURL = true;
		}
		#endregion
		#region Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HMainForm MainForm
		{
			get
			{
				// Resolves the main form only when the top-level form is a D2HBaseForm; otherwise
				// the result is null, which the context-ID validation checks before using it.
				D2HBaseForm form = this.TopLevelControl as D2HBaseForm;
				return form != null
					? form.MainForm
					: null;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TargetType TargetType
		{
			// Reads the active target's type through MainForm without a null check, so the control
			// must sit inside a D2HBaseForm with a loaded project; the WinHelp and Module link
			// panels branch on this value.
			get { return MainForm.Project.ActiveTarget.Type; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TopicGridSelection SelectedTopics
		{
			get { return _selectedTopics; }
			set { _selectedTopics = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EditAllSelectedTopics
		{
			get { return _editAllSelectedTopics; }
			set { _editAllSelectedTopics = value; }
		}
		/// <summary>
		/// Each *GroupCollapsed property forwards to its group box, which lets the host save and
		/// restore which panels are folded.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool GeneralGroupCollapsed
		{
			get { return _gbGeneral.Collapsed; }
			set { _gbGeneral.Collapsed = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AppearanceGroupCollapsed
		{
			get { return _gbAppearance.Collapsed; }
			set { _gbAppearance.Collapsed = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ConditionGroupCollapsed
		{
			get { return _gbCondition.Collapsed; }
			set { _gbCondition.Collapsed = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool WinHelpGroupCollapsed
		{
			get { return _gbWinHelp.Collapsed; }
			set { _gbWinHelp.Collapsed = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ModuleLinkGroupCollapsed
		{
			get { return _gbModuleLink.Collapsed; }
			set { _gbModuleLink.Collapsed = value; }
		}
		#endregion
		#region Public methods
		public void LoadTopicData()
		{
			// With nothing selected, the whole control is disabled and the panels keep whatever
			// they showed before.
			if (SelectedTopics == null || SelectedTopics.Count < 1)
			{
				this.Enabled = false;
				return;
			}

			// The state map must be built before the Init methods run, since several of them read
			// it through the indexer, which throws on a missing key.
			LoadTopicsState();
			// Re-enables children that Uneditable may have disabled on an earlier load; the Init
			// methods then disable whatever the new selection cannot edit. The Condition group is
			// not reset here.
			EnableChildControls(_gbGeneral);
			EnableChildControls(_gbAppearance);
			EnableChildControls(_gbWinHelp);
			EnableChildControls(_gbModuleLink);
			LoadDataToGeneralPanel();
			LoadDataToAppearancePanel();
			LoadDataToConditionPanel();
			LoadDataToWinHelpPanel();
			LoadDataToModuleLinkPanel();
			this.Enabled = true;
		}

		public bool SaveTopicData()
		{
			// An empty selection leaves nothing to write, so the save counts as successful.
			if (SelectedTopics.Count == 0)
			{
				return true;
			}
			if (EditAllSelectedTopics)
			{
				// Topics are written one at a time. On failure the loop stops, but topics
				// processed earlier keep their new values, and so do the panels of the failing
				// topic that were saved before the failing panel.
				foreach (D2HTopic topic in SelectedTopics)
				{
					if (!SaveDataFromTopicPropertiesPanels(topic))
					{
						return false;
					}
				}
			}
			else
			{
				// In single-topic mode only the current topic is written, even when several are
				// selected.
				if (!SaveDataFromTopicPropertiesPanels(SelectedTopics.CurrentTopic))
				{
					return false;
				}
			}
			return true;
		}
		#endregion
		#region Protected
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Pairs each browse button with the text box beside it for
			// UIUtils.AdjustBrowseButtons; this runs on every visibility change, before the base
			// handler raises the event.
			Button[] btns = new Button[] { _btnModuleFileBrowse, _btnModuleContentsFileBrowse };
			UIUtils.AdjustBrowseButtons(btns, new Control[] { _tbModuleFile, _tbModuleContentsFile });

			base.OnVisibleChanged(e);
		}
		#endregion
		#region Private
		#region Properties
		#region load
		private void LoadTopicsState()
		{
			// Rebuilt on every load, so no state from an earlier selection survives.
			_propertyStates = new Dictionary<TopicProperty, Couple>();
			// Records the tooltip line cap on the tooltip's Tag.
			_toolTip.Tag = MaxToolTipTopicCount;
			string toolTip = string.Empty;
			D2HStyleCollection styles = SelectedTopics.Project.Styles;
			int styleId = -1;
			string styleName = string.Empty;
			D2HStyle style;

			string tsToolTip = string.Empty;
			string heToolTip = string.Empty;
			string alToolTip = string.Empty;
			string tiToolTip = string.Empty;
			string tnToolTip = string.Empty;

			int n = 0; // номер выделенного топика
			object comTS = null; // значение для исходное Topic Type - Topic Style
			int prevStyleID = int.MinValue; // значение StyleID предыдущего выделенного топика
			CheckState csuse = CheckState.Unchecked; // значение Use Search
			bool prevUseSearch = false; // значение Use Search для preview топика
			CheckState cshe = CheckState.Unchecked; // значение Hide Subtopic Links
			bool prevHideSubtopicLinks = false; // значение Hide Subtopic Links для preview топика
			CheckState csbl = CheckState.Unchecked; // значение Button Label
			string prevButtonLabel = string.Empty; // значение Button Label для preview топика
			CheckState cscom = CheckState.Unchecked; // значение Comments
			string prevComments = string.Empty; // значение Comments для preview топика
			CheckState csmacro = CheckState.Unchecked; // значение WinHelpMacro
			string prevMacro = string.Empty; // значение WinHelpMacro для preview топика

			// распространяем значения изменяемых в диалоге свойств топика и формируем
			// тексты всплывающих подсказок, поясняющие эти значения
			foreach (D2HTopic topic in SelectedTopics)
			{
				n++;

				tiToolTip = topic.Title;

				styleId = topic.StyleID;
				// A StyleID that no longer matches any project style is treated like -1, so the
				// topic shows the inherit-from-style entry.
				if (styleId != -1)
				{
					style = styles.Find(styleId);
					if (style == null)
					{
						styleId = -1; // обнуляем некорректное значение
					}
					else
					{
						styleName = style.Name;
					}
				}
				if (styleId == -1)
				{
					styleName = Resources.sInheritTypeFromStyle;
				}

				// From the second topic on, each property is compared with the previous topic's
				// value, and once it becomes indeterminate it stays so. Because equality chains, a
				// property is marked mixed exactly when some two topics differ. Example:
				// SearchEnabled true, true, false turns Indeterminate at the third topic.
				if (n > 1)
				{
					if (comTS == null && prevStyleID != styleId)
					{
						comTS = Resources.sMultipleValues;
					}
					if (csuse != CheckState.Indeterminate && prevUseSearch != topic.SearchEnabled)
					{
						csuse = CheckState.Indeterminate;
					}
					if (cshe != CheckState.Indeterminate && prevHideSubtopicLinks != !topic.AutoRelatedEnabled)
					{
						cshe = CheckState.Indeterminate;
					}
					// Labels, comments and macros are compared case-insensitively, so "See also"
					// and "see also" count as equal and the last topic's spelling is the one
					// shown.
					if (csbl != CheckState.Indeterminate && string.Compare(prevButtonLabel, topic.ButtonLabel, true) != 0)
					{
						csbl = CheckState.Indeterminate;
					}
					if (cscom != CheckState.Indeterminate && string.Compare(prevComments, topic.Comments, true) != 0)
					{
						cscom = CheckState.Indeterminate;
					}
					if (csmacro != CheckState.Indeterminate && string.Compare(prevMacro, topic.WinHelpMacro, true) != 0)
					{
						csmacro = CheckState.Indeterminate;
					}
				}
				prevStyleID = styleId;
				prevUseSearch = topic.SearchEnabled;
				prevHideSubtopicLinks = !topic.AutoRelatedEnabled;
				prevButtonLabel = topic.ButtonLabel;
				prevComments = topic.Comments;
				prevMacro = topic.WinHelpMacro;

				// Only the first 50 topics add tooltip lines. With 60 selected, for example,
				// topics 1 to 50 are listed and the "more" resource string is appended below.
				if (n <= MaxToolTipTopicCount)
				{
					tnToolTip += tiToolTip + "\r\n";
					toolTip += "\r\n" + string.Format(Resources.sTopicTopicType, tiToolTip, styleName);
					tsToolTip += "\r\n" + string.Format(topic.SearchEnabled ? Resources.sTopicSearchEnabled : Resources.sTopicSearchDisabled, tiToolTip);
					heToolTip += "\r\n" + string.Format(topic.AutoRelatedEnabled ? Resources.sHideSubtopicLinksFalse : Resources.sHideSubtopicLinksTrue, tiToolTip);
					alToolTip += "\r\n" + string.Format(Resources.sTopicButtonLabel, tiToolTip, topic.ButtonLabel);
				}
			}
			// Only the title list is trimmed of its trailing line break, because the other lists
			// put the break before each entry instead.
			tnToolTip = tnToolTip.TrimEnd(new char[] { '\r', '\n' });
			if (n > MaxToolTipTopicCount)
			{
				tnToolTip += Resources.sMultipleValuesToolTipMore;
				toolTip += Resources.sMultipleValuesToolTipMore;
				tsToolTip += Resources.sMultipleValuesToolTipMore;
				heToolTip += Resources.sMultipleValuesToolTipMore;
				alToolTip += Resources.sMultipleValuesToolTipMore;
			}
			// A null value here means every topic had the same style ID, so the last topic's ID
			// (possibly -1) becomes the shared value.
			if (comTS == null)
			{
				comTS = styleId;
			}
			// For unmixed flags the last topic's value is the common value, so it is turned into
			// Checked or Unchecked.
			if (csuse != CheckState.Indeterminate)
			{
				csuse = prevUseSearch ? CheckState.Checked : CheckState.Unchecked;
			}
			if (cshe != CheckState.Indeterminate)
			{
				cshe = prevHideSubtopicLinks ? CheckState.Checked : CheckState.Unchecked;
			}

			toolTip = string.Format(Resources.sTopicTypeDefaultValuesForSelectedTopics, toolTip);
			tsToolTip = string.Format(Resources.sSearchEnabledDefaultValuesForSelectedTopics, tsToolTip);
			heToolTip = string.Format(Resources.sDisableAutoRelationsDefaultValuesForSelectedTopics, heToolTip);
			alToolTip = string.Format(Resources.sButtonLabelDefaultValuesForSelectedTopics, alToolTip);

			// Each State is either a shared value (string, int style ID or CheckState) or a mixed
			// marker: the multiple-values string for title and topic type,
			// CheckState.Indeterminate for the others. Readers therefore test the type before
			// casting.
			_propertyStates.Add(TopicProperty.Title, new Couple(n > 1 ? Resources.sMultipleValues : tiToolTip, tnToolTip));
			_propertyStates.Add(TopicProperty.TopicType, new Couple(comTS, toolTip));
			_propertyStates.Add(TopicProperty.SearchEnabled, new Couple(csuse, tsToolTip));
			_propertyStates.Add(TopicProperty.DisableAutoRelations, new Couple(cshe, heToolTip));
			// Text properties store the last topic's text when all topics agree, or a boxed
			// Indeterminate otherwise, which InitEditor detects; comments and macro get no tooltip
			// text.
			_propertyStates.Add(TopicProperty.ButtonLabel, new Couple(csbl != CheckState.Indeterminate ? prevButtonLabel : (object)csbl, alToolTip));
			_propertyStates.Add(TopicProperty.Comments, new Couple(cscom != CheckState.Indeterminate ? prevComments : (object)cscom, string.Empty));
			_propertyStates.Add(TopicProperty.WinHelpMacro, new Couple(csmacro != CheckState.Indeterminate ? prevMacro : (object)csmacro, string.Empty));
		}

		private void LoadDataToGeneralPanel()
		{
			InitTitle();
			InitTopicType();
			InitAsciiName();
			InitURL();
			InitContextID();
			InitContextString();
			InitComments();
			InitDefaultTopic();
		}

		private void InitTitle()
		{
			// The title box stays read-only unless the selection permits editing the title. In
			// edit-all mode it shows the multiple-values marker or the sole title, with a tooltip
			// listing every title.
			_tbTitle.ReadOnly = !SelectedTopics.CanEditProperty(TopicProperty.Title, _editAllSelectedTopics);
			if (_editAllSelectedTopics)
			{
				Couple tooltip;
				_propertyStates.TryGetValue(TopicProperty.Title, out tooltip);
				_tbTitle.Text = (string)tooltip.State;
				_toolTip.SetToolTip(_tbTitle, tooltip.Text);
			}
			else
				_tbTitle.Text = SelectedTopics.CurrentTopic.Title;
		}

		private void InitTopicType()
		{
			_cmbTopicType.Enabled = SelectedTopics.CanEditProperty(TopicProperty.TopicType, _editAllSelectedTopics);
			// True only in edit-all mode with mixed styles. Item 0 is then the multiple-values
			// marker, which is selected, drawn with the info background, and given a tooltip
			// listing each topic's style.
			if (InitTopicTypeList())
			{
				_toolTip.SetToolTip(_cmbTopicType, GetToolTipText(_cmbTopicType));
				_cmbTopicType.DrawMode = DrawMode.OwnerDrawFixed;
				_cmbTopicType.DrawItem += new DrawItemEventHandler(_cmbTopicType_DrawItem);
				_cmbTopicType.SelectedIndex = 0;
			}
			else
			{
				// The current topic's style is selected only if it is one of the listed topic-type
				// styles; otherwise item 0, the inherit entry, is chosen.
				_cmbTopicType.SelectedItem = SelectedTopics.CurrentTopic.Style;
				if (_cmbTopicType.SelectedItem == null)
				{
					_cmbTopicType.SelectedIndex = 0;
				}
			}
		}

		private bool InitTopicTypeList()
		{
			bool multipleTopicTypeMode = false;
			IList items = _cmbTopicType.Items;
			items.Clear();
			Couple tooltip = null;
			// When styles agree the stored state is an int style ID, so only the mixed case passes
			// the string test.
			if (_editAllSelectedTopics && _propertyStates.TryGetValue(TopicProperty.TopicType, out tooltip)
				&& tooltip.State is string)
			{
				items.Add((string)tooltip.State);
				multipleTopicTypeMode = true;
			}
			items.Add(Resources.sInheritTypeFromStyle);
			// заполняем комбобокс типами топиков из SelectedTopics.Project.Styles
			foreach (D2HStyle style in SelectedTopics.Project.Styles.GetSortedItems())
			{
				// Only styles of the TopicType kind are offered, in the order GetSortedItems
				// returns them.
				if (style.Type == StyleType.TopicType)
				{
					items.Add(style);
				}
			}
			return multipleTopicTypeMode;
		}

		private void InitAsciiName()
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.AsciiName, _editAllSelectedTopics);
			if (editable)
			{
				// The Tag keeps the loaded name, so the validating handler skips the URL prompt
				// while the name is unchanged.
				_tbAsciiName.Tag = _tbAsciiName.Text = SelectedTopics.CurrentTopic.AsciiName;
			}
			else
				Uneditable(_lblAsciiName, _tbAsciiName);
		}

		private void InitURL()
		{
			// Cleared first so that assigning the loaded URL does not trigger the extension append
			// in _tbURL_TextChanged.
			_correctEmptyURL = false;
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.URL, _editAllSelectedTopics);
			if (editable)
				_tbURL.Text = SelectedTopics.CurrentTopic.Url;
			else
				Uneditable(_lblURL, _tbURL);
			// Becomes true only if the box is still empty after loading, whether the topic has no
			// URL or the field was left blank.
			_correctEmptyURL = string.IsNullOrEmpty(_tbURL.Text);
		}

		private void InitContextID()
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.ContextIds, _editAllSelectedTopics);
			if (editable)
				_tbContextID.Text = SelectedTopics.CurrentTopic.ContextIds.StringValue;
			else
				Uneditable(_lblContextID, _tbContextID);
		}

		private void InitContextString()
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.ContextString, _editAllSelectedTopics);
			if (editable)
				_tbContextString.Text = SelectedTopics.CurrentTopic.ContextString;
			else
				Uneditable(_lblContextString, _tbContextString);
		}

		private void InitComments()
		{
			InitEditor(TopicProperty.Comments, _tbComments);
		}

		private void InitDefaultTopic()
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.DefaultTopic, _editAllSelectedTopics);
			_chbDefaultTopic.Enabled = editable;
			if (editable)
			{
				D2HTopic defaultTopic = SelectedTopics.Project.ActiveTarget.DefaultTopic;
				// The Tag records whether the current topic was the target's default at load;
				// SaveDataFromGeneralPanel compares it with the final check state.
				_chbDefaultTopic.Tag = _chbDefaultTopic.Checked =
					defaultTopic != null && SelectedTopics.CurrentTopic == defaultTopic;
			}
			else
				Uneditable(_chbDefaultTopic);
		}

		private void LoadDataToAppearancePanel()
		{
			InitContentsTitle();
			InitDisplayTitle();
			InitButtonLabel();
			InitSearchEnabled();
			InitDisableAutoRelations();
		}

		private void InitContentsTitle()
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.ContentsTitle, _editAllSelectedTopics);
			if (editable)
				_tbContentsTitle.Text = SelectedTopics.CurrentTopic.ContentsTitle;
			else
				Uneditable(_lblContentsTitle, _tbContentsTitle);
		}

		private void InitDisplayTitle()
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.DisplayTitle, _editAllSelectedTopics);
			if (editable)
				_tbDisplayTitle.Text = SelectedTopics.CurrentTopic.DisplayTitle;
			else
				Uneditable(_lblDisplayTitle, _tbDisplayTitle);
		}

		private void InitButtonLabel()
		{
			InitEditor(TopicProperty.ButtonLabel, _tbButtonLabel);
		}

		private void InitSearchEnabled()
		{
			// The entry always exists after LoadTopicsState. The check box switches to three-state
			// only for mixed values, so the user can leave it untouched and keep each topic's own
			// setting.
			Couple tooltip = _propertyStates[TopicProperty.SearchEnabled];
			if (tooltip != null && (CheckState)tooltip.State == CheckState.Indeterminate)
			{
				_chbUseNaturalSearch.ThreeState = true;
				_chbUseNaturalSearch.CheckState = CheckState.Indeterminate;
				_toolTip.SetToolTip(_chbUseNaturalSearch, GetToolTipText(_chbUseNaturalSearch));
			}
			else
				_chbUseNaturalSearch.Checked = tooltip != null && (CheckState)tooltip.State == CheckState.Checked;
		}

		private void InitDisableAutoRelations()
		{
			Couple tooltip = _propertyStates[TopicProperty.DisableAutoRelations];
			if (tooltip != null && (CheckState)tooltip.State == CheckState.Indeterminate)
			{
				_chbDisableAutoRelations.ThreeState = true;
				_chbDisableAutoRelations.CheckState = CheckState.Indeterminate;
				_toolTip.SetToolTip(_chbDisableAutoRelations, GetToolTipText(_chbDisableAutoRelations));
			}
			else
				_chbDisableAutoRelations.Checked = tooltip != null && (CheckState)tooltip.State == CheckState.Checked;
		}

		private void LoadDataToConditionPanel()
		{
			// The condition combos share this control's tooltip instead of creating their own.
			_cmbPlatforms.ToolTip = _toolTip;
			_cmbTargets.ToolTip = _toolTip;
			_cmbAttributes.ToolTip = _toolTip;
			_condition.Project = SelectedTopics.Project;
			// Every selected topic's condition is passed to the handler before Refresh updates the
			// combos from the combined values.
			foreach (D2HTopic topic in SelectedTopics)
			{
				_condition.SetValue(topic);
			}
			_condition.Refresh();
		}

		private void LoadDataToWinHelpPanel()
		{
			// The macro is editable only for a WinHelp target; other targets show the N/A text in
			// a disabled box.
			if (this.TargetType == DocToHelpUI.TargetType.WinHelp)
			{
				InitEditor(TopicProperty.WinHelpMacro, _tbMacro);
			}
			else
			{
				_tbMacro.Enabled = _lblMacro.Enabled = false;
				_tbMacro.Text = Resources.sNA;
			}
		}

		private void LoadDataToModuleLinkPanel()
		{
			// Without a modular hub the whole group is hidden and disabled, and nothing else is
			// loaded into it.
			if (!SelectedTopics.Project.Properties.ModularHub)
			{
				_gbModuleLink.Enabled = _gbModuleLink.Visible = false;
				return;
			}
			_gbModuleLink.Visible = true;
			TargetType type = this.TargetType;
			_gbModuleLink.Enabled = type == DocToHelpUI.TargetType.WinHelp
				|| type == DocToHelpUI.TargetType.NetHelp
				|| type == DocToHelpUI.TargetType.HtmlHelp;
			// All three boxes get N/A first, and the target-specific init then overwrites the
			// editable ones, so fields that are not applicable keep showing N/A.
			_tbModuleFile.Text = _tbModuleContentsFile.Text = _tbModuleTitle.Text = Resources.sNA;

			switch(type)
			{
				case DocToHelpUI.TargetType.WinHelp:
					InitMergeFile(new EventHandler(WinHelpModuleFileBrowse_Click));
					InitMergeContents(new EventHandler(WinHelpModuleContentsFileBrowse_Click));
					InitMergeTitle();
					break;
				case DocToHelpUI.TargetType.NetHelp:
					InitMergeFile(new EventHandler(NetHelpModuleFileBrowse_Click));
					_lblContentsFile.Enabled = _tbModuleContentsFile.Enabled = _btnModuleContentsFileBrowse.Enabled = false;
					_lblMergeTitle.Enabled = _tbModuleTitle.Enabled = false;
					break;
				case DocToHelpUI.TargetType.HtmlHelp:
					_lblMergeTitle.Enabled = _tbModuleTitle.Enabled = false;
					InitMergeFile(new EventHandler(HtmlHelpModuleFileBrowse_Click));
					InitMergeContents(new EventHandler(HtmlHelpModuleContentsFileBrowse_Click));
					break;
				// Any other target leaves the group disabled but expanded.
				default:
					_gbModuleLink.Enabled = false;
					_gbModuleLink.Collapsed = false;
					break;
			}
		}

		private void InitMergeFile(EventHandler clickHandler)
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.MergeFile, _editAllSelectedTopics);
			// Every handler this class may have attached is removed before the current target's
			// handler is added, so repeated loads leave exactly one click handler. Removing a
			// delegate that is not attached does nothing.
			_btnModuleFileBrowse.Click -= new EventHandler(WinHelpModuleFileBrowse_Click);
			_btnModuleFileBrowse.Click -= new EventHandler(NetHelpModuleFileBrowse_Click);
			_btnModuleFileBrowse.Click -= new EventHandler(HtmlHelpModuleFileBrowse_Click);
			if (editable)
			{
				_tbModuleFile.Text = SelectedTopics.CurrentTopic.MergeFile;
				_btnModuleFileBrowse.Click += clickHandler;
			}
			else
				Uneditable(_lblModuleFile, _tbModuleFile, _btnModuleFileBrowse);
		}

		private void InitMergeContents(EventHandler clickHandler)
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.MergeContents, _editAllSelectedTopics);
			_btnModuleContentsFileBrowse.Click -= new EventHandler(WinHelpModuleContentsFileBrowse_Click);
			_btnModuleContentsFileBrowse.Click -= new EventHandler(HtmlHelpModuleContentsFileBrowse_Click);
			if (editable)
			{
				_tbModuleContentsFile.Text = SelectedTopics.CurrentTopic.MergeContents;
				_btnModuleContentsFileBrowse.Click += clickHandler;
			}
			else
				Uneditable(_lblContentsFile, _tbModuleContentsFile, _btnModuleContentsFileBrowse);
		}

		private void InitMergeTitle()
		{
			bool editable = SelectedTopics.CanEditProperty(TopicProperty.MergeTitle, _editAllSelectedTopics);
			if (editable)
				_tbModuleTitle.Text = SelectedTopics.CurrentTopic.MergeTitle;
			else
				Uneditable(_lblMergeTitle, _tbModuleTitle);
		}
		#endregion
		#region save
		private bool SaveDataFromGeneralPanel(D2HTopic topic)
		{
			#region topic type
			string selectedText = _cmbTopicType.SelectedItem as string;
			// The style ID is written unless edit-all mode still has the multiple-values marker
			// selected. For example, three topics with different styles keep their own styles if
			// the marker is left, while choosing the inherit entry sets each to -1.
			if (!_editAllSelectedTopics || _cmbTopicType.SelectedItem is D2HStyle
				|| (selectedText != null && selectedText.Equals(Resources.sInheritTypeFromStyle)))
			{
				D2HStyle style = _cmbTopicType.SelectedItem as D2HStyle;
				int styleId = style != null ? style.ID : -1;
				topic.StyleID = styleId;
			}
			#endregion
			#region ascii name
			// Fields disabled by Uneditable hold placeholder text, and these Enabled checks keep
			// that text from being saved.
			if (_tbAsciiName.Enabled)
			{
				topic.AsciiName = _tbAsciiName.Text.Trim();
			}
			#endregion
			#region url
			if (_tbURL.Enabled)
			{
				topic.Url = _tbURL.Text.Trim();
			}
			#endregion
			#region context id
			if (_tbContextID.Enabled)
			{
				// Spaces and plus signs are trimmed from the ends only, so " +12+13+ " becomes
				// "12+13"; the value is written only when it differs ordinally from the stored
				// string.
				string contextIds = _tbContextID.Text.Trim(new char[] { ' ', '+' });
				if (string.Compare(topic.ContextIds.StringValue, contextIds) != 0)
				{
					topic.ContextIds.StringValue = contextIds;
				}
			}
			#endregion
			#region context string
			if (_tbContextString.Enabled)
			{
				topic.ContextString = _tbContextString.Text.Trim();
			}
			#endregion
			#region comments
			if (IsNewEditorValue(_tbComments))
			{
				topic.Comments = _tbComments.Text.Trim();
			}
			#endregion
			#region default topic
			if (_chbDefaultTopic.Enabled)
			{
				// The Tag holds the initial state. Unchecking the old default clears the target's
				// default, and checking assigns this topic. When called for several topics in
				// turn, the last assignment wins.
				if ((bool)_chbDefaultTopic.Tag)
				{
					if (!_chbDefaultTopic.Checked)
					{
						SelectedTopics.Project.ActiveTarget.DefaultTopic = null;
					}
				}
				else if (_chbDefaultTopic.Checked)
				{
					SelectedTopics.Project.ActiveTarget.DefaultTopic = topic;
				}
			}
			#endregion
			return true;
		}

		private bool SaveDataFromAppearancePanel(D2HTopic topic)
		{
			#region contents title
			if (_tbContentsTitle.Enabled)
			{
				topic.ContentsTitle = _tbContentsTitle.Text.Trim();
			}
			#endregion
			#region display title
			if (_tbDisplayTitle.Enabled)
			{
				topic.DisplayTitle = _tbDisplayTitle.Text.Trim();
			}
			#endregion
			#region button label
			// Written only when the trimmed text differs, case-sensitively, from the loaded value,
			// so leaving the multiple-values marker keeps each topic's own label.
			if (IsNewEditorValue(_tbButtonLabel))
			{
				topic.ButtonLabel = _tbButtonLabel.Text.Trim();
			}
			#endregion
			#region use natural search
			// Indeterminate means the user left a mixed flag untouched, so each topic keeps its
			// own value.
			if (_chbUseNaturalSearch.CheckState != CheckState.Indeterminate)
			{
				topic.SearchEnabled = _chbUseNaturalSearch.Checked;
			}
			#endregion
			#region hide subtopic links
			if (_chbDisableAutoRelations.CheckState != CheckState.Indeterminate)
			{
				// The check box means hide, the inverse of AutoRelatedEnabled.
				topic.AutoRelatedEnabled = !_chbDisableAutoRelations.Checked;
			}
			#endregion
			return true;
		}

		private bool SaveDataFromConditionPanel(D2HTopic topic)
		{
			// The condition is always written, whatever the enabled state of the Condition group.
			topic.Condition = _condition.GetValue(topic);
			return true;
		}

		private bool SaveDataFromWinHelpPanel(D2HTopic topic)
		{
			if (_gbWinHelp.Enabled && _tbMacro.Enabled)
			{
				if (IsNewEditorValue(_tbMacro))
				{
					topic.WinHelpMacro = _tbMacro.Text.Trim();
				}
			}
			return true;
		}

		private bool SaveDataFromModuleLinkPanel(D2HTopic topic)
		{
			if (_gbModuleLink.Enabled)
			{
				// The checks run in a fixed order, and a rejected module file stops before the
				// contents file and title are written.
				if (!SaveModuleFileProperty(topic))
				{
					return false;
				}
				if (!SaveModuleContentsFileProperty(topic))
				{
					return false;
				}
				if (!SaveModuleTitleProperty(topic))
				{
					return false;
				}
			}
			return true;
		}

		private bool SaveModuleFileProperty(D2HTopic topic)
		{
			if (_tbModuleFile.Enabled)
			{
				string moduleFile = _tbModuleFile.Text.Trim();
				if (IsValidModuleFile(moduleFile))
				{
					topic.MergeFile = moduleFile;
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		private bool IsValidModuleFile(string filename)
		{
			string error = string.Empty;
			// An empty name is accepted without a file check, which lets the field be cleared. On
			// failure, focus moves back to the box and the error is shown.
			if (!string.IsNullOrEmpty(filename) && !IsValideFile(filename, /*isModuleFile*/true, out error))
			{
				_tbModuleFile.Focus();
				MessageBox.Show(error, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private bool IsValideFile(string filename, bool isModuleFile, out string error)
		{
			error = string.Empty;
			try
			{
				// Relative names are resolved against the project folder, so a bare file name is
				// looked up beside the project.
				if (FileWorks.IsRelativePath(filename))
				{
					filename = Path.GetFullPath(Path.Combine(MainForm.Project.Folder, filename));
				}
				if (!File.Exists(filename))
				{
					error = isModuleFile 
						? Resources.sModuleFileNotExistsPrompt
						: Resources.sContentsFileNotExistsPrompt;
				}
			}
			catch (Exception ex)
			{
				// Any exception from path handling becomes the error text, so a malformed path
				// fails validation instead of propagating.
				error = ex.Message;
			}
			return string.IsNullOrEmpty(error);
		}

		private bool SaveModuleContentsFileProperty(D2HTopic topic)
		{
			if (_tbModuleContentsFile.Enabled)
			{
				string moduleContentsFile = _tbModuleContentsFile.Text.Trim();
				if (IsValidModuleContentsFile(moduleContentsFile))
				{
					topic.MergeContents = moduleContentsFile;
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		private bool IsValidModuleContentsFile(string filename)
		{
			string error = string.Empty;
			if (!string.IsNullOrEmpty(filename) && !IsValideFile(filename, /*isModuleFile*/false, out error))
			{
				_tbModuleContentsFile.Focus();
				MessageBox.Show(error, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private bool SaveModuleTitleProperty(D2HTopic topic)
		{
			if (_tbModuleTitle.Enabled)
			{
				topic.MergeTitle = _tbModuleTitle.Text.Trim();
			}
			return true;
		}
		#endregion
		private void FileChange(TextBox tb, string filter)
		{
			string selectedFile;
			// The dialog opens in the project folder, and the chosen path is made relative to it,
			// matching how IsValideFile resolves relative names.
			string initialDir = MainForm.Project.Folder;
			if (ShowOpenFileDialog(/*caption*/ null, filter, initialDir, out selectedFile))
			{
				// получить значения селектированного файла
				selectedFile = IO.GetRelativePath(selectedFile, initialDir);
				// и поместить в связанное с кнопкой поле ввода
				tb.Text = selectedFile;
			}
		}

		private bool ShowOpenFileDialog(string caption, string filter, string initialDir, out string selectedFile)
		{
			// selectedFile stays null on cancel. An empty caption, filter or folder leaves the
			// dialog's own default.
			selectedFile = null;

			OpenFileDialog dialog = new OpenFileDialog();
			if (!string.IsNullOrEmpty(caption))
			{
				dialog.Title = caption;
			}
			if (!string.IsNullOrEmpty(filter))
			{
				dialog.Filter = filter;
			}
			if (!string.IsNullOrEmpty(initialDir))
			{
				dialog.InitialDirectory = initialDir;
			}
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				selectedFile = dialog.FileName;
				return true;
			}
			return false;
		}

		private void Uneditable(Label label, TextBox control, Button btn)
		{
			Uneditable(label, control);
			btn.Enabled = false;
		}

		private void Uneditable(Label label, TextBox control)
		{
			// Disabled boxes show a placeholder instead of a value; save skips them through their
			// Enabled checks.
			label.Enabled = control.Enabled = false;
			control.Text = Resources.sUneditableForMultipleSelectionTopics;
		}

		private void Uneditable(CheckBox control)
		{
			control.Enabled = false;
			// A disabled check box shows as indeterminate, so that it claims no value.
			control.ThreeState = true;
			control.CheckState = CheckState.Indeterminate;
		}

		private void EnableChildControls(Control group)
		{
			foreach (Control control in group.Controls)
			{
				control.Enabled = true;
			}
		}

		private string GetCurrentTopicText(TopicProperty prop)
		{
			D2HTopic topic = SelectedTopics.CurrentTopic;
			switch (prop)
			{
				case TopicProperty.ButtonLabel:
					return topic.ButtonLabel;
				case TopicProperty.WinHelpMacro:
					return topic.WinHelpMacro;
				// Any property other than ButtonLabel and WinHelpMacro falls back to Comments.
				default:
					return topic.Comments;
			}
		}

		private void InitEditor(TopicProperty prop, TextBox editor)
		{
			Couple tooltip = _propertyStates[prop];
			// Mixed values in edit-all mode get the marker as both text and Tag, so an untouched
			// editor is not saved, and the TextChanged handler highlights it while the marker
			// remains.
			if (_editAllSelectedTopics && tooltip.State is CheckState && (CheckState)tooltip.State == CheckState.Indeterminate)
			{
				editor.TextChanged += new EventHandler(_edit_TextChanged);
				editor.Tag = Resources.sMultipleValues;
				editor.Text = Resources.sMultipleValues;
				_toolTip.SetToolTip(editor, GetToolTipText(editor));
			}
			else
			{
				// State is a string when all topics agree. In single-topic mode with a mixed
				// selection it is a CheckState instead, and the current topic's own text is used.
				string text = tooltip.State as string;
				if (text == null)
				{
					text = GetCurrentTopicText(prop);
				}
				editor.Tag = editor.Text = text;
			}
		}

		private bool IsNewEditorValue(TextBox editor)
		{
			// An editor whose Tag was never set to a string never counts as changed.
			string originalValue = editor.Tag as string;
			return originalValue != null && string.Compare(originalValue.Trim(), editor.Text.Trim()) != 0;
		}

		private string GetToolTipText(Control control)
		{
			string toolTip = string.Empty;
			// Controls without a mapping fall back to StyleUI, which LoadTopicsState never adds,
			// so they get an empty tooltip.
			TopicProperty tp = TopicProperty.StyleUI;
			if (control == _cmbTopicType)
			{
				tp = TopicProperty.TopicType;
			}
			else if (control == _tbButtonLabel)
			{
				tp = TopicProperty.ButtonLabel;
			}
			else if (control == _chbUseNaturalSearch)
			{
				tp = TopicProperty.SearchEnabled;
			}
			else if (control == _chbDisableAutoRelations)
			{
				tp = TopicProperty.DisableAutoRelations;
			}

			Couple tooltip;
			if (_propertyStates.TryGetValue(tp, out tooltip))
				return tooltip.Text;
			else
				return toolTip;
		}

		private bool SaveDataFromTopicPropertiesPanels(D2HTopic topic)
		{
			// Panels are saved in a fixed order, and the first failing panel stops the rest.
			if  (!SaveDataFromGeneralPanel(topic))
			{
				return false;
			}
			if (!SaveDataFromAppearancePanel(topic))
			{
				return false;
			}
			if (!SaveDataFromConditionPanel(topic))
			{
				return false;
			}
			if (!SaveDataFromWinHelpPanel(topic))
			{
				return false;
			}
			if (!SaveDataFromModuleLinkPanel(topic))
			{
				return false;
			}
			return true;
		}
		#endregion
		#region Event handlers
		#region module file browse handlers
		/// <summary>
		/// The browse handlers differ only in the target box and the file filter resource.
		/// </summary>
		private void WinHelpModuleFileBrowse_Click(object sender, EventArgs e)
		{
			FileChange(_tbModuleFile, Resources.sWinHelpMergeFileFilter);
		}

		private void WinHelpModuleContentsFileBrowse_Click(object sender, EventArgs e)
		{
			FileChange(_tbModuleContentsFile, Resources.sWinHelpMergeContentsFileFilter);
		}

		private void NetHelpModuleFileBrowse_Click(object sender, EventArgs e)
		{
			FileChange(_tbModuleFile, Resources.sNetHelpMergeFileFilter);
		}

		private void HtmlHelpModuleFileBrowse_Click(object sender, EventArgs e)
		{
			FileChange(_tbModuleFile, Resources.sHtmlHelpMergeFileFilter);
		}

		private void HtmlHelpModuleContentsFileBrowse_Click(object sender, EventArgs e)
		{
			FileChange(_tbModuleContentsFile, Resources.sHtmlHelpMergeContentsFileFilter);
		}
		#endregion

		#region validating
		private void _tbContextID_Validating(object sender, CancelEventArgs e)
		{
			// Validation is skipped when no main form or project is reachable. A cancelled event
			// keeps focus in the box, and a message is shown only when an exception describes the
			// problem.
			if (MainForm != null && MainForm.Project != null)
			{
				string contextIds = _tbContextID.Text.Trim(new char[] { ' ', '+' });
				Exception ex;
				e.Cancel = !MainForm.Project.IsValidContextIds(contextIds, SelectedTopics.CurrentTopic, out ex);
				if (e.Cancel && ex != null)
				{
					MessageBox.Show(ex.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void _tbAsciiName_Validating(object sender, CancelEventArgs e)
		{
			Exception ex;
			string asciiName = _tbAsciiName.Text.Trim();

			//узнаем, подходит ли введенное значение для аскии-имени текущего топика
			e.Cancel = !SelectedTopics.CurrentTopic.IsValidAsciiName(asciiName, out ex);

			//если не подходит - выводим сообщение
			if (e.Cancel)
			{
				MessageBox.Show(ex.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//если подходит - проверяем, старые это значения или новые:
			// меняются ли предлагаемые значения адреса
			if (string.Compare((string)_tbAsciiName.Tag, asciiName) == 0)
			{
				// An unchanged name skips the URL prompt.
				return;
			}
			//и предлагаем пользователю выбирать, хочет ли он сделать эти изменения
			string prevAsciiName = SelectedTopics.CurrentTopic.AsciiName;
			// The new name is put on the topic temporarily, with auto naming off, so that
			// CanChangeTopicUrl and MakeUniqueUrl see it. Both values are restored afterwards, so
			// the topic itself changes only when save runs.
			bool prevAsciiNameAuto = SelectedTopics.CurrentTopic.AsciiNameAuto;
			SelectedTopics.CurrentTopic.AsciiNameAuto = false;
			SelectedTopics.CurrentTopic.AsciiName = asciiName;
			if (SelectedTopics.CurrentTopic.CanChangeTopicUrl() &&
				MessageBox.Show(Resources.sUpdateUrlPrompt, Resources.sApplicationName,
									MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				_tbURL.Text = MainForm.Project.Topics.MakeUniqueUrl(SelectedTopics.CurrentTopic, false);
			}
			SelectedTopics.CurrentTopic.AsciiNameAuto = prevAsciiNameAuto;
			SelectedTopics.CurrentTopic.AsciiName = prevAsciiName;
			// Remembering the accepted name keeps the same value from prompting again on the next
			// validation.
			_tbAsciiName.Tag = asciiName;
		}

		private void _tbURL_Validating(object sender, CancelEventArgs e)
		{
			Exception ex;
			// The trimmed URL is checked against the current topic, and a cancelled event keeps
			// focus in the box.
			e.Cancel = !SelectedTopics.CurrentTopic.IsValidUrl(_tbURL.Text.Trim(), out ex);
			if (e.Cancel)
			{
				MessageBox.Show(ex.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		private void _cmbTopicType_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Item 0 gets the info background when it is not highlighted, which marks the
			// multiple-values entry. This handler is attached only in that mode.
			if (e.Index == 0 && (e.State & DrawItemState.Selected) != DrawItemState.Selected)
			{
				e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
			}
			else
			{
				e.DrawBackground();
			}
			using (Brush foregroundBrush = new SolidBrush(e.ForeColor))
			{
				e.Graphics.DrawString(_cmbTopicType.Items[e.Index].ToString(), e.Font, foregroundBrush, e.Bounds);
			}
		}

		private void _toolTip_Popup(object sender, PopupEventArgs e)
		{
			if (e.AssociatedControl == _cmbTopicType)
			{
				// The topic-type tooltip shows only while the marker is selected, the search one
				// only while indeterminate, and text box tooltips only until edited. The
				// hide-subtopic-links box matches no branch, so its tooltip is never suppressed.
				e.Cancel = _cmbTopicType.SelectedIndex != 0;
			}
			else if (e.AssociatedControl == _chbUseNaturalSearch)
			{
				e.Cancel = _chbUseNaturalSearch.CheckState != CheckState.Indeterminate;
			}
			else if (e.AssociatedControl is TextBox)
			{
				e.Cancel = IsNewEditorValue((TextBox)e.AssociatedControl);
			}
		}

		private void _edit_TextChanged(object sender, EventArgs e)
		{
			Control editor = (Control)sender;

			// Compared case-insensitively with the Tag, so the info background stays while the
			// text still equals the marker in any casing.
			if (string.Compare(editor.Text.Trim(), ((string)editor.Tag).Trim(), true) == 0)
			{
				editor.BackColor = SystemColors.Info;
			}
			else
			{
				if (editor.BackColor != SystemColors.Window)
				{
					editor.BackColor = SystemColors.Window;
				}
			}
		}

		private void _tbURL_TextChanged(object sender, EventArgs e)
		{
			if (_correctEmptyURL)
			{
				// The flag is cleared before Text changes, because the assignment raises
				// TextChanged again. The caret is then restored, so typing "i" in an empty box
				// gives "i" plus the extension with the caret after "i".
				_correctEmptyURL = false;
				int selectionStart = _tbURL.SelectionStart;
				_tbURL.Text += Const.Extensions.HTM;
				_tbURL.SelectionStart = selectionStart;
			}
		}
		#endregion

		// map used for persisting state (text values and tooltip values)
		// of topic properties
		private Dictionary<TopicProperty, Couple> _propertyStates;

		/// <summary>
		/// Pairs a property's load-time state with its tooltip text, as built by LoadTopicsState.
		/// </summary>
		private class Couple
		{
			public object State;
			public string Text;

			public Couple()
			{
			}

			public Couple(object state, string text)
			{
				State = state;
				Text = text;
			}
		}
	}
	#endregion
}
