/*
 * A WinForms user control that edits three settings of a SandcastleProperties object: the set of
 * language syntaxes, the SDK link type and the presentation style. The constructor fills the list
 * and the combo box from enum values and wires the handlers. Each handler writes the user's choice
 * back to the attached instance and does nothing to it while none is attached. Assigning
 * PropertiesInstance pushes the instance's values into the controls, with _setValue raised so the
 * syntax handler ignores those programmatic check changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using C1.D2H.Sandcastle.Generation;
using C1.D2H.XmlSource.Utils;

namespace C1.D2H.Sandcastle.GUI.Controls
{
	/// <summary>
	/// Provides layout and input controls for parameters which are the same for the help generation process using C1HelpBuilder and
	/// using Sandcastle Help File Builder and that are presented within a tabbed dialog form.
	/// </summary>
	public class CommonBuildBox : UserControl
	{
		/// <summary>
		/// True only inside the PropertiesInstance setter; without it, the setter's item-by-item
		/// SetItemChecked calls could briefly reach zero checked items and trip the at-least-one
		/// guard, cancelling the programmatic uncheck.
		/// </summary>
		private bool _setValue;
		/// <summary>
		/// The object being edited; while null, user changes affect only the controls.
		/// </summary>
		private SandcastleProperties _propertiesInstance;

		public CommonBuildBox()
		{
			this.InitializeComponent();

			// register event handlers
			this.rdbtnSdkLinkNone.CheckedChanged  += new EventHandler(this.OnSdkButtonsCheckedChanged);
			this.rdbtnSdkLinkIndex.CheckedChanged += new EventHandler(this.OnSdkButtonsCheckedChanged);
			this.rdbtnSdkLinkMsdn.CheckedChanged  += new EventHandler(this.OnSdkButtonsCheckedChanged);

			// init checked list box
			this.checkedListBox1.Items.Clear(); 
			foreach (LanguageSyntax value in Enum.GetValues(typeof(LanguageSyntax)))
			{
				this.checkedListBox1.Items.Add(ItemWrap.GetInstance(value));
			}
			this.checkedListBox1.ItemCheck += new ItemCheckEventHandler(this.OnSyntaxCheckedChanged);

			// init combobox of presentation styles
			this.cmbboxPresentation.Items.Clear();
			foreach (PresentationStyle value in Enum.GetValues(typeof(PresentationStyle)))
			{
				this.cmbboxPresentation.Items.Add(value);
			}

			if (this.cmbboxPresentation.Items.Count > 0)
			{
				this.cmbboxPresentation.SelectedIndex = 0;
			}

			this.cmbboxPresentation.SelectedIndexChanged += new EventHandler(this.OnPresentationBox_SelectedIndexChanged);
		}

		private void OnPresentationBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_propertiesInstance != null)
			{
				_propertiesInstance.PresentationStyle = (PresentationStyle)this.cmbboxPresentation.SelectedItem;
			}
		}

		/// <summary>
		/// ItemCheck fires before the item's state changes, so the item at e.Index is read from
		/// e.NewValue instead of GetItemChecked; the checked values are ORed into one flags value,
		/// e.g. items with values 1 and 4 checked give 5.
		/// </summary>
		private void OnSyntaxCheckedChanged(object sender, ItemCheckEventArgs e)
		{
			if (_setValue)
			{
				return;
			}

			int result = 0;
			int itemCheckedCount = 0;
			for (int n = 0 ; n < this.checkedListBox1.Items.Count ; n++)
			{
				LanguageSyntax languageSyntax    = (this.checkedListBox1.Items[n] as ItemWrap).Value;
				bool           isSyntaxTypeChecked = this.checkedListBox1.GetItemChecked(n);

				if (n == e.Index)
				{
					// Check the passed syntax item
					isSyntaxTypeChecked = (e.NewValue == CheckState.Checked);
				}

				// increment counter for each checked item
				if (isSyntaxTypeChecked)
				{
					itemCheckedCount++;

					result |= (int)languageSyntax;
				}
			}

			// Unchecking the last checked item is cancelled by restoring e.CurrentValue, so the
			// instance always keeps at least one syntax; an empty list skips the guard and writes
			// 0.
			if (itemCheckedCount == 0 && this.checkedListBox1.Items.Count > 0)
			{
				// at least one language syntax checkbox should be marked 
				e.NewValue = e.CurrentValue;
				return;
			}

			// set the selected languages
			LanguageSyntax languages = (LanguageSyntax)result;

			if (_propertiesInstance != null)
			{
				_propertiesInstance.LanguageSyntax = languages;
			}
		}

		/// <summary>
		/// CheckedChanged fires both for the button losing selection and the one gaining it; only
		/// the gaining one is handled, and any sender other than Index or Msdn maps to None.
		/// </summary>
		private void OnSdkButtonsCheckedChanged(object sender, EventArgs e)
		{
			RadioButton rdb = sender as RadioButton;
			if (!rdb.Checked)
			{
				// don't handle old radio button unchecking events (we only need to know about new radio button checking events)
				return;
			}

			SdkLinkTypes sdlt = SdkLinkTypes.None;
			if (rdb == this.rdbtnSdkLinkIndex)
			{
				sdlt = SdkLinkTypes.Index;
			}
			else if (rdb == this.rdbtnSdkLinkMsdn)
			{
				sdlt = SdkLinkTypes.Msdn;
			}

			if (_propertiesInstance != null)
			{
				_propertiesInstance.SdkLinkTypes = sdlt;
			}
		}

		[Browsable(false)]
		public SandcastleProperties PropertiesInstance
		{
			get { return _propertiesInstance; }
			set
			{
				// Re-assigning the same instance returns early, so it does not refresh the
				// controls from changed property values.
				if (ReferenceEquals(_propertiesInstance, value))
				{
					return;
				}

				_propertiesInstance = value;
				if (_propertiesInstance == null)
				{
					return;
				}

				_setValue = true;

				// update SDK links radio buttons
				switch (_propertiesInstance.SdkLinkTypes)
				{
					// A value outside these three cases leaves the radio buttons as they were.
					case SdkLinkTypes.None:
						this.rdbtnSdkLinkNone.Checked = true;
						break;
					case SdkLinkTypes.Index:
						this.rdbtnSdkLinkIndex.Checked = true;
						break;
					case SdkLinkTypes.Msdn:
						this.rdbtnSdkLinkMsdn.Checked = true;
						break;
				}

				// update syntax check list controls
				LanguageSyntax syntaxes = _propertiesInstance.LanguageSyntax;
				// An item is checked when any of its bits overlap the instance's flags.
				for (int n = 0 ; n < this.checkedListBox1.Items.Count ; n++)
				{
					// get element's value
					ItemWrap itemWrap = this.checkedListBox1.Items[n] as ItemWrap;

					// add/remove items on check state accordingly
					this.checkedListBox1.SetItemChecked(n, (syntaxes & itemWrap.Value) != 0);
				}

				// This raises SelectedIndexChanged, whose handler does not look at _setValue and
				// writes the same style back to the instance.
				this.cmbboxPresentation.SelectedItem = _propertiesInstance.PresentationStyle;

				_setValue = false;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (_propertiesInstance != null)
			{
				// Re-evaluated only when visibility changes, so a FrameworkVersion change made
				// while the control is shown takes effect on the next show.
				this.rdbtnSdkLinkIndex.Enabled = _propertiesInstance.FrameworkVersion != FrameworkVersion.Silverlight;
				this.rdbtnSdkLinkMsdn.Enabled  = _propertiesInstance.FrameworkVersion != FrameworkVersion.Silverlight;
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// List item holding one LanguageSyntax value and displaying its Description attribute text
		/// through ToString. One shared instance per enum value is built in the static constructor.
		/// GetInstance returns null for a value with no entry, such as a combination of flags.
		/// </summary>
		class ItemWrap
		{
			private static Hashtable _itemsByValue = new Hashtable();

			private LanguageSyntax _value;

			static ItemWrap()
			{
				foreach (LanguageSyntax value in System.Enum.GetValues(typeof(LanguageSyntax)))
				{
					_itemsByValue.Add(value, new ItemWrap(value));
				}
			}

			private ItemWrap(LanguageSyntax value)
			{
				_value = value;
			}

			public static ItemWrap GetInstance(LanguageSyntax value)
			{
				return _itemsByValue[value] as ItemWrap;
			}

			#region Properties

			public static int CountInstances
			{
				get { return _itemsByValue.Count; }
			}

			public LanguageSyntax Value
			{
				get { return _value; }
			}

			#endregion

			public override string ToString()
			{
				DescriptionAttribute descAttr = Common.GetCustomAttributeFromEnumItem(_value, typeof(DescriptionAttribute)) as DescriptionAttribute;
				if (descAttr != null)
				{
					return descAttr.Description;
				}

				// An enum value without a Description attribute shows as a blank item in the list.
				return string.Empty;
			}
		}
		#region Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox grpBoxSdkLinks;
		private System.Windows.Forms.RadioButton rdbtnSdkLinkMsdn;
		private System.Windows.Forms.RadioButton rdbtnSdkLinkIndex;
		private System.Windows.Forms.RadioButton rdbtnSdkLinkNone;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbboxPresentation;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container's components only on explicit disposal, not from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.grpBoxSdkLinks = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.rdbtnSdkLinkMsdn = new System.Windows.Forms.RadioButton();
			this.rdbtnSdkLinkIndex = new System.Windows.Forms.RadioButton();
			this.rdbtnSdkLinkNone = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbboxPresentation = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.grpBoxSdkLinks.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Location = new System.Drawing.Point(0, 15);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(357, 79);
			this.checkedListBox1.TabIndex = 1;
			this.checkedListBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(145, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Include syntax for languages:";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.checkedListBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(357, 94);
			this.panel1.TabIndex = 8;
			// 
			// grpBoxSdkLinks
			// 
			this.grpBoxSdkLinks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBoxSdkLinks.Controls.Add(this.label3);
			this.grpBoxSdkLinks.Controls.Add(this.rdbtnSdkLinkMsdn);
			this.grpBoxSdkLinks.Controls.Add(this.rdbtnSdkLinkIndex);
			this.grpBoxSdkLinks.Controls.Add(this.rdbtnSdkLinkNone);
			this.grpBoxSdkLinks.Location = new System.Drawing.Point(0, 94);
			this.grpBoxSdkLinks.Name = "grpBoxSdkLinks";
			this.grpBoxSdkLinks.Size = new System.Drawing.Size(357, 131);
			this.grpBoxSdkLinks.TabIndex = 2;
			this.grpBoxSdkLinks.TabStop = false;
			this.grpBoxSdkLinks.Text = "Links to .NET Framework documentation:";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoEllipsis = true;
			this.label3.Location = new System.Drawing.Point(6, 97);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(331, 31);
			this.label3.TabIndex = 6;
			this.label3.Text = "Specify which type of links to create when referencing help topics belonging to t" +
				"he .NET Framework documentation.";
			// 
			// rdbtnSdkLinkMsdn
			// 
			this.rdbtnSdkLinkMsdn.AutoSize = true;
			this.rdbtnSdkLinkMsdn.Location = new System.Drawing.Point(18, 68);
			this.rdbtnSdkLinkMsdn.Name = "rdbtnSdkLinkMsdn";
			this.rdbtnSdkLinkMsdn.Size = new System.Drawing.Size(214, 17);
			this.rdbtnSdkLinkMsdn.TabIndex = 5;
			this.rdbtnSdkLinkMsdn.Text = "Links to online help on the Microsoft site";
			this.rdbtnSdkLinkMsdn.UseVisualStyleBackColor = true;
			// 
			// rdbtnSdkLinkIndex
			// 
			this.rdbtnSdkLinkIndex.AutoSize = true;
			this.rdbtnSdkLinkIndex.Location = new System.Drawing.Point(18, 46);
			this.rdbtnSdkLinkIndex.Name = "rdbtnSdkLinkIndex";
			this.rdbtnSdkLinkIndex.Size = new System.Drawing.Size(174, 17);
			this.rdbtnSdkLinkIndex.TabIndex = 4;
			this.rdbtnSdkLinkIndex.Text = "Links to local Visual Studio help";
			this.rdbtnSdkLinkIndex.UseVisualStyleBackColor = true;
			// 
			// rdbtnSdkLinkNone
			// 
			this.rdbtnSdkLinkNone.AutoSize = true;
			this.rdbtnSdkLinkNone.Checked = true;
			this.rdbtnSdkLinkNone.Location = new System.Drawing.Point(18, 24);
			this.rdbtnSdkLinkNone.Name = "rdbtnSdkLinkNone";
			this.rdbtnSdkLinkNone.Size = new System.Drawing.Size(51, 17);
			this.rdbtnSdkLinkNone.TabIndex = 3;
			this.rdbtnSdkLinkNone.TabStop = true;
			this.rdbtnSdkLinkNone.Text = "None";
			this.rdbtnSdkLinkNone.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoEllipsis = true;
			this.label2.Location = new System.Drawing.Point(2, 228);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(345, 20);
			this.label2.TabIndex = 11;
			this.label2.Text = "Presentation style for topics:";
			// 
			// cmbboxPresentation
			// 
			this.cmbboxPresentation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbboxPresentation.FormattingEnabled = true;
			this.cmbboxPresentation.Location = new System.Drawing.Point(3, 250);
			this.cmbboxPresentation.Name = "cmbboxPresentation";
			this.cmbboxPresentation.Size = new System.Drawing.Size(237, 21);
			this.cmbboxPresentation.TabIndex = 10;
			// 
			// CommonBuildBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbboxPresentation);
			this.Controls.Add(this.grpBoxSdkLinks);
			this.Controls.Add(this.panel1);
			this.Name = "CommonBuildBox";
			this.Size = new System.Drawing.Size(357, 272);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.grpBoxSdkLinks.ResumeLayout(false);
			this.grpBoxSdkLinks.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
