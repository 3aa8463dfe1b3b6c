/*
 * Tracks edits to a hotspot's link class and secondary part and renders them as three list-view
 * columns, and saves and restores dialog state through Storage. Save collects user data,
 * ILinkDialog flags, FormStorage properties and caller extras into one Hashtable. It stores that
 * table under a name built from the form and its link settings. Load reverses this and falls back
 * to Reset when the data is missing or malformed. Options keeps the default display for
 * conditional text in its own stored table, and Load reads it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using C1.Util;
using DocToHelp;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// HotSpot Info Class
	/// </summary>
	internal class HotSpotInfo
	{
		private string	_href;
		private string	_className;
		private string	_secondaryPart;
		private int		_index;
		/// <summary>
		/// Set only when a new value differs ignoring case, and never cleared after construction.
		/// </summary>
		private bool	_changed;

		//----------------------------------------------------------
		public HotSpotInfo(object[] data, int index)
		{
			// data must hold at least three strings in the order href, class name, secondary part.
			_href			= (string)data[0];
			_className		= (string)data[1];
			_secondaryPart	= (string)data[2];
			_index			= index;
			_changed		= false;
		}

		//----------------------------------------------------------
		public int Index
		{
			get { return _index; }
		}
		//----------------------------------------------------------
		public string ClassName
		{
			get { return _className; }
			set
			{
				if (String.Compare(value, _className, true) != 0)
				{
					_changed	= true;
				}
				// The glossary name is matched case-sensitively and stored as "C1HPopup", so
				// reading ClassName afterwards returns "C1HPopup".
				_className = (String.Compare(value, "C1HGlossaryLink") == 0) ? "C1HPopup" : value;
			}
		}
		//----------------------------------------------------------
		public string SecondaryPart
		{
			get { return _secondaryPart; }
		}
		//----------------------------------------------------------
		public bool Changed
		{
			get { return _changed; }
		}

		//----------------------------------------------------------
		public void Clear()
		{
			// Only existing content marks the hotspot changed; _href is kept.
			if (_className != "" || _secondaryPart != "")
			{
				_changed	= true;
			}
			_className		= "";
			_secondaryPart	= "";
		}
		//----------------------------------------------------------
		public void	SetInfo(string className, string secondaryPart)
		{
			// The flag is computed here because _secondaryPart is assigned directly; the ClassName
			// setter may also set it.
			if (String.Compare(className, _className, true) != 0 || String.Compare(secondaryPart, _secondaryPart, true) != 0)
			{
				_changed	= true;
			}
			ClassName		= className;
			_secondaryPart	= secondaryPart;
		}
		//----------------------------------------------------------
		public object[] ToArray()
		{
			object[] values = new object[3];
			// Index comes first, so this layout differs from the constructor's data array.
			values[0] = _index;
			values[1] = _className;
			values[2] = _secondaryPart;
			return values;
		}
		//----------------------------------------------------------
		public string[] ToListViewItem()
		{
			string[] values = new string[3];
			// Columns are link text, link type description and target text.
			values[0]		= (_href == "") ? UIConst.AreaHotspots.NoHyperlink : _href;
			BehaviorConstants	styleName = DocToHelpInstance.GetHTMLStyleBehavior(_className);
			// A hyperlink with no class name shows the default link type.
			values[1]		= (_href != "" && _className == "") ? UIConst.AreaHotspots.DefaultLinkType : DocToHelpInstance.GetHTMLStyleDescription(_className);
			LinkInfo	sourceInfo = new LinkInfo(_secondaryPart, styleName);
			string	tagStr	= "";
			string	docStr	= "";
			string	bookStr	= "";
			if (String.Compare(_className, "C1HJump", true) == 0 || String.Compare(_className, "C1HPopup", true) == 0)
			{
				tagStr = sourceInfo["tag"];
				// A popup whose tag starts with "gloss_" in any case is shown as a glossary link,
				// e.g. tag "gloss_term" displays "term".
				if (String.Compare(_className, "C1HPopup", true) == 0 && tagStr.Length >= "gloss_".Length && String.Compare(tagStr.Substring(0,"gloss_".Length), "gloss_", true) == 0)
				{
					values[1]	= DocToHelpInstance.GetHTMLStyleDescription("C1HGlossaryLink");
					// Remove "gloss_" Prefix.
					tagStr		= tagStr.Substring("gloss_".Length);
				}
				docStr	= sourceInfo["document"];
				bookStr	= sourceInfo["bookmark"];
				// A bookmark without a document points into the default document.
				if (docStr == "" && bookStr != "")
				{
					docStr	= UIConst.Name.DocumentDefaultByText;
				}
				// Example: tag "topic", document "doc", bookmark "sec" gives "topic@doc#sec".
				// Empty tag and document give the default tag text.
				if (tagStr == "d2hmlDefault" || (tagStr == "" && docStr == ""))
				{
					tagStr	= UIConst.Name.TagDefaultByText;
				}
				if (docStr != "")
				{
					if (docStr == "d2hmlDefault")
					{
						docStr = UIConst.Name.DocumentDefaultByText;
					}
					if (tagStr != "")
					{
						tagStr	+= "@";
					}
					tagStr	+= docStr;
					if (bookStr != "")
					{
						tagStr	+= ("#" + bookStr);
					}
				}
			}
			else if (String.Compare(_className, "C1HKeywordLink", true) == 0)
			{
				tagStr	= sourceInfo["keyword"];
			}
			else if (String.Compare(_className, "C1HGroupLink", true) == 0)
			{
				tagStr	= sourceInfo["group"];
			}
			values[2] = tagStr;
			return values;
		}
	}

	/// <summary>
	/// Saves and restores the state of dialogs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DialogStorage
	{
		/// <summary>
		/// Built-in table keys; extra properties with the same keys are skipped on save.
		/// </summary>
		private const string FormData = "FormData";
		private const string UserData = "UserData";
		private const string AdvancedMode = "AdvancedMode";
		private const string KeywordsControl = "KeywordsControl";
		private const string KeywordsVisible = "KeywordsVisible";
		private const string HideProperties = "HideProperties";
		private const string AsComment = "AsComment";
		/// <summary>
		/// Static function to save the state of a form
		/// </summary>
		/// <param name="form">the form which the settings should be saved</param>
		public static bool Save(Form form)
		{
			return Save(form, null);
		}
		/// <summary>
		/// Static function to save the state of a form
		/// </summary>
		/// <param name="form">the form which the settings should be saved</param>
		/// <param name="extraProperties">The form's extra data</param>
		public static bool Save(Form form, Hashtable extraProperties)
		{
			Hashtable table = new Hashtable();

			IUserData userDataSource = form as IUserData;
			if (userDataSource != null)
			{
				// The form saves its own user data; nothing from it goes into the table.
				userDataSource.SaveUserData();
			}

			ILinkDialog dlg = form as ILinkDialog;
			if (dlg != null)
			{
				table.Add(AdvancedMode, dlg.AdvancedMode);
				table.Add(HideProperties, dlg.HideProperties);
				table.Add(AsComment, dlg.AsComment);
			}
			table.Add(FormData, new FormStorage(form).Properties);

			if (extraProperties != null)
			{
				foreach (DictionaryEntry data in extraProperties)
				{
					if (!table.Contains(data.Key))
					{
						table.Add(data.Key, data.Value);
					}
				}
			}
			// The storage name includes the link settings, so each combination keeps separate
			// state.
			return Storage.Save(table, FormatName(form));
		}
		/// <summary>
		/// Static function to restore the state of a form
		/// </summary>
		/// <param name="form">the form which the settings should be restored</param>
		public static bool Load(Form form)
		{
			return Load(form, null);
		}
		/// <summary>
		/// Static function to restore the state of a form
		/// </summary>
		/// <param name="form">the form which the settings should be restored</param>
		/// <param name="extraProperties">The form's extra data</param>
		public static bool Load(Form form, Hashtable extraProperties)
		{
			object data = Storage.Load(FormatName(form));
			if (data == null)
			{
				// With nothing stored, the dialog gets default placement and modes.
				Reset(form);
				return false;
			}

			try
			{
				Hashtable table = (Hashtable)data;

				// Manual makes the form honour its Location instead of centering.
				form.StartPosition = FormStartPosition.Manual;

				IUserData userDataSource = form as IUserData;
				if (userDataSource != null) 
				{
					userDataSource.LoadUserData();
				}

				ILinkDialog dlg = form as ILinkDialog;
				if (dlg != null)
				{
					dlg.AdvancedMode = (bool)table[AdvancedMode];
					dlg.HideProperties = (bool)table[HideProperties];
					// For conditional text from source 0, AsComment follows the global option
					// rather than the saved value.
					if (dlg.Source == 0 && dlg.Behavior == BehaviorConstants.d2hBehaviorConditionalText)
					{
						dlg.AsComment = Options.ApplyConditionMethod == DisplayProperties.AsComment;
					}
					else
					{
						dlg.AsComment = (bool)table[AsComment];
					}
				}
				if (extraProperties != null)
				{
					// Keys are copied first because assigning into the Hashtable while enumerating
					// its Keys would break the enumerator; only keys the caller already has are
					// filled.
					foreach(object key in new ArrayList(extraProperties.Keys))
					{
						if (table.Contains(key))
						{
							extraProperties[key] = table[key];
						}
					}
				}
				FormStorage.Restore(form, (Hashtable)table[FormData]);

				return true;
			}
			catch
			{
			}
			// Reached after any exception, such as a missing bool key unboxing null; settings
			// applied before the failure stay in place.
			Reset(form);
			return false;
		}
		/// <summary>
		/// AsComment is left as it is.
		/// </summary>
		private static void Reset(Form form)
		{
			form.StartPosition = FormStartPosition.CenterParent;
			ILinkDialog dlg = form as ILinkDialog;
			if (dlg != null)
			{
				dlg.AdvancedMode = false;
				dlg.HideProperties = true;
			}
		}
		private static string FormatName(Form form)
		{
			string baseName = form.Name;
			ILinkDialog dlg = form as ILinkDialog;
			if (dlg != null)
			{
				// Example: form "F" with Source 1, Behavior 2, LinkType 3 and HiddenLink true
				// gives "F.1.2.3.1".
				return baseName + String.Format(".{0}.{1}.{2}.{3}", (int)dlg.Source, (int)dlg.Behavior, (int)dlg.LinkType, Convert.ToInt32(dlg.HiddenLink));
			}
			ISourceDialog source = form as ISourceDialog;
			if (source != null)
			{
				return baseName + String.Format(".{0}", (int)source.Source);
			}
			return baseName;
		}
		/// <summary>
		/// Loads an embedded resource from the assembly defining parent's runtime type; returns
		/// null for an empty name or a missing resource.
		/// </summary>
		internal static System.Drawing.Image GetImage(Control parent, string name)
		{
			if (name == null || name.Length == 0)
				return null;
			System.Drawing.Image	image = null;
			System.Reflection.Assembly	assem = System.Reflection.Assembly.GetAssembly(parent.GetType());
			System.IO.Stream	stream = assem.GetManifestResourceStream("C1.D2HML.Gui.res." + name);
			if (stream != null)
			{
				image = new System.Drawing.Bitmap(stream);
			}
			return image;
		}
	}

	internal class Options
	{
		private const string	StorageName				= "C1D2HMLGui.Options";
		private const string	DefaultApplyCondition	= "DefaultApplyCondition";
		internal static DisplayProperties ApplyConditionMethod
		{
			get
			{
				// A missing table or key yields AsComment as the default.
				Hashtable	optionData = Storage.Load(StorageName) as Hashtable;
				if (optionData == null)
				{
					return DisplayProperties.AsComment;
				}
				if (!optionData.Contains(DefaultApplyCondition))
				{
					return DisplayProperties.AsComment;
				}
				return (DisplayProperties)optionData[DefaultApplyCondition];
			}
			set
			{
				// Loading first keeps any other keys in the stored table.
				Hashtable	optionData = Storage.Load(StorageName) as Hashtable;
				if (optionData == null)
				{
					optionData = new Hashtable();
				}
				if (optionData.Contains(DefaultApplyCondition))
				{
					// Stored as int; the getter unboxes it back to the enum.
					optionData[DefaultApplyCondition] = (int)value;
				}
				else
				{
					optionData.Add(DefaultApplyCondition, (int)value);
				}
				Storage.Save(optionData, StorageName);
			}
		}
	}
}
