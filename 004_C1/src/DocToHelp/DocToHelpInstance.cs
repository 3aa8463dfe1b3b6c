/*
 * Drives a separately running application through COM late binding: it finds that application's
 * automation object in the Running Object Table, then reads and writes topic, keyword, group,
 * link-tag and context-ID data through it, and opens its dialogs. Every call goes through
 * InvokeProperty or InvokeMethod on the bound object held in _d2h, so LoadRunning must succeed
 * before any instance method is used. Each intermediate COM object it obtains is released in a
 * finally block. Most failures are swallowed and turned into false, null or a silent return, and
 * prompts are shown as message boxes over _owner. A set of static helpers maps Word style names
 * and HTML class names to BehaviorConstants values, to descriptions and to visibility checks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using C1.D2H;
using C1.D2HML.Gui;
using C1.DocToHelp.Utils;
using C1.Util;

namespace DocToHelp
{
	/// <summary>
	/// Wraps one bound automation object. ComVisible(false) keeps this class hidden from COM
	/// clients even though it talks to COM itself. A new instance holds no object until LoadRunning
	/// binds one, and Dispose releases it again.
	/// </summary>
	[ComVisible(false)]
	public class DocToHelpInstance
	{
		#region Constructor

		/// <summary>
		/// Creates an unbound instance that has no owner window. Message boxes it shows later get a
		/// null owner unless Owner is set.
		/// </summary>
		public DocToHelpInstance()
		{
			_d2h = null;
			_owner = null;
		}

		/// <summary>
		/// Creates an unbound instance whose message boxes are parented to owner. The owner given
		/// here is separate from the owner arguments that the dialog methods take.
		/// </summary>
		public DocToHelpInstance(IWin32Window owner)
		{
			_d2h = null;
			_owner = owner;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The window used as parent for every message box this instance shows, such as overwrite
		/// prompts, invalid context IDs and author checks.
		/// </summary>
		public IWin32Window Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Uses the default onlySingle value of true. The result is interpreted the same way as in
		/// the overload below.
		/// </summary>
		public int LoadRunning()
		{
			return LoadRunning(true);
		}

		/// <summary>
		/// Returns how many automation objects are registered in the Running Object Table, but
		/// binds _d2h only when there is exactly one. For example, 2 running copies return 2 and
		/// leave _d2h untouched, and 0 returns 0.
		/// </summary>
		public int LoadRunning(bool onlySingle)
		{
			string[] monikers = ROT.GetRunningD2HMonikers();
			int count = monikers.Length;

			// With zero or several candidates there is no unambiguous target, so the count is
			// handed back for the caller to report.
			if (count !=1)
			{
				return count;
			}

			// If binding the single moniker fails, the exception is swallowed and 0 is returned,
			// so the caller sees the same result as when nothing is running.
			try
			{
				_d2h = Marshal.BindToMoniker(monikers[0]);
				return count;
			}
			catch
			{
			}

			return 0;
		}

		/// <summary>
		/// Releases the bound COM object and clears the field. A second call returns at once
		/// because _d2h is already null.
		/// </summary>
		public void Dispose()
		{
			if (_d2h == null)
			{
				return;
			}

			// The field is cleared in finally, so even a failed release leaves the instance
			// unbound rather than holding a dead reference.
			try
			{
				Marshal.ReleaseComObject(_d2h);
			}
			catch
			{
			}
			finally
			{
				_d2h = null;
			}
		}

		/// <summary>
		/// Looks up the named style in the bound object's Styles collection and reads its AutoIndex
		/// flag. Any failure along the chain, such as an unknown style name, yields false.
		/// </summary>
		public bool IsAutoIndexStyle(string name, bool html)
		{
			object styles = null;
			object style = null;
			bool autoIndex;

			try
			{
				// HTML styles are fetched through the HTMLItem accessor and Word styles through
				// Item, so the same name can resolve differently depending on html.
				string stylesItem = html ? Command.HtmlItem : Command.Item;
				styles = InvokeProperty(_d2h, Command.Styles);
				style = InvokeMethod(styles, stylesItem, name);
				autoIndex = (bool)InvokeProperty(style, Command.AutoIndex);
			}
			catch
			{
				autoIndex = false;
			}
			finally
			{
				// The style is released before the collection it came from. Both are checked for
				// null because an exception can stop the chain partway.
				if (style != null)
				{
					Marshal.ReleaseComObject(style);
				}
				if (styles != null)
				{
					Marshal.ReleaseComObject(styles);
				}
			}
            
			return autoIndex;
		}

		/// <summary>
		/// Dispatches on the runtime type of names. An Array goes straight to the list overload and
		/// a string is decoded first. Any other type, including null, is ignored.
		/// </summary>
		public void AddGroups(string path, object names)
		{
			if (names is Array)
			{
				AddGroups(path, (Array)names);
			}
			if (names is string)
			{
				AddGroups(path, (string)names, false);
			}
		}

		/// <summary>
		/// Decodes a delimited list with Decoder.GetListArray, honouring escapes as clearEscape
		/// says. An empty result skips the COM round trip entirely.
		/// </summary>
		public void AddGroups(string path, string text, bool clearEscape)
		{
			Array names = Decoder.GetListArray(text, clearEscape);
			if (names.Length != 0)
			{
				AddGroups(path, names);
			}
		}

		/// <summary>
		/// Adds each group name to the single topic of the document at path. Names already present
		/// are skipped, so duplicates in the input or in the topic add nothing.
		/// </summary>
		public void AddGroups(string path, Array names)
		{
			object topic = null;
			object groups = null;
			
			try
			{
				topic = GetDocumentTopic(path);
				// GetDocumentTopic returns null for documents that are not single-topic, and such
				// documents are left unchanged.
				if (topic == null)
				{
					return;
				}

				groups = InvokeProperty(topic, Command.Groups);
				foreach (string name in names)
				{
					// Checking Contains first keeps the collection free of repeats. The object
					// returned by Add is not needed, so it is released at once.
					if (!(bool)InvokeMethod(groups, Command.Contains, name))
					{
						Marshal.ReleaseComObject(
							InvokeMethod(groups, Command.Add, name));
					}
				}
			}
			catch
			{
			}
			finally
			{
				if (groups != null)
				{
					Marshal.ReleaseComObject(groups);
				}
				if (topic != null)
				{
					Marshal.ReleaseComObject(topic);
				}
			}
        }

		/// <summary>
		/// Same type dispatch as AddGroups. Strings are decoded as a tree of keyword paths rather
		/// than a flat list.
		/// </summary>
		public void AddKeywords(string path, object items)
		{
			if (items is Array)
			{
				AddKeywords(path, (Array)items);
			}
			if (items is string)
			{
				AddKeywords(path, (string)items, false);
			}
		}

		/// <summary>
		/// Decoder.GetTreeArray yields an array of arrays, one per keyword path from top level down
		/// to leaf. The nested foreach in the Array overload relies on that shape.
		/// </summary>
		public void AddKeywords(string path, string text, bool clearEscape)
		{
			Array items = Decoder.GetTreeArray(text, clearEscape);
			if (items.Length != 0)
			{
				AddKeywords(path, items);
			}
		}

		/// <summary>
		/// Adds every keyword path to the project-wide keyword tree and links the leaf of each path
		/// to the topic at path. Both collections are released in finally.
		/// </summary>
		public void AddKeywords(string path, Array items)
		{
			object topicKeywords = null;
			object projectKeywords = null;

			try
			{
				// Topic keywords are fetched first, so that a document that is not single-topic
				// returns before the project collection is touched.
				topicKeywords = GetTopicKeywords(path);
				if (topicKeywords == null)
				{
					return;
				}

				projectKeywords = GetProjectKeywords();
				foreach (Array item in items)
				{
					AddKeyword(item, topicKeywords, projectKeywords);
				}
			}
			catch
			{
			}
			finally
			{
				if (topicKeywords != null)
				{
					Marshal.ReleaseComObject(topicKeywords);
				}
				if (projectKeywords != null)
				{
					Marshal.ReleaseComObject(projectKeywords);
				}
			}
		}

		/// <summary>
		/// Returns the Keywords collection of the document's single topic, or null. The caller owns
		/// the returned object and must release it. The topic itself is released here even when
		/// reading Keywords throws.
		/// </summary>
		private object GetTopicKeywords(string path)
		{
			object topic = GetDocumentTopic(path);
			if (topic == null)
			{
				return null;
			}

			try
			{
				return InvokeProperty(topic, Command.Keywords);
			}
			finally
			{
				Marshal.ReleaseComObject(topic);
			}
		}

		/// <summary>
		/// Returns the active project's Keywords collection and releases the project object. The
		/// caller owns the collection. Exceptions propagate to the caller's catch.
		/// </summary>
		private object GetProjectKeywords()
		{
			object project = null;

			try
			{
				project = InvokeProperty(_d2h, Command.ActiveProject);
				return InvokeProperty(project, Command.Keywords);
			}
			finally
			{
				if (project != null)
				{
					Marshal.ReleaseComObject(project);
				}
			}
		}

		/// <summary>
		/// Walks one keyword path, making sure each level exists in the project tree under the
		/// level above it, then adds the leaf to the topic's keywords under the leaf's project
		/// parent. For example, with the path A, B, C the loop yields parent B and keyword C, and
		/// the topic then receives C under B.
		/// </summary>
		private void AddKeyword(Array item, object topicKeywords, object projectKeywords)
		{
			object parent = null;
			object keyword = null;

			try
			{
				string name = string.Empty;

				// Only the last two levels are held at any time. The grandparent is released as
				// the window moves down one level, so each intermediate COM object is released
				// exactly once.
				foreach (string _name in item)
				{
					name = _name;
					if (parent != null)
					{
						Marshal.ReleaseComObject(parent);
					}
					parent = keyword;
					keyword = AddKeyword(_name, parent, projectKeywords);
				}
				// The topic entry reuses the project-side parent object rather than a topic-side
				// one, so the hierarchy is expressed through the project tree.
				Marshal.ReleaseComObject(AddKeyword(name, parent, topicKeywords));
			}
			finally
			{
				if (parent != null)
				{
					Marshal.ReleaseComObject(parent);
				}
				if (keyword != null)
				{
					Marshal.ReleaseComObject(keyword);
				}
			}
		}

		/// <summary>
		/// Returns the existing keyword with this name under parent, or a newly added one. In both
		/// cases the caller gets a COM reference it must release. A null parent denotes a top-level
		/// keyword.
		/// </summary>
		private object AddKeyword(string name, object parent, object keywords)
		{
			if ((bool)InvokeMethod(keywords, Command.Contains, name, parent))
			{
				return InvokeMethod(keywords, Command.Item, name, parent);
			}
			return InvokeMethod(keywords, Command.Add, name, parent);
		}

		/// <summary>
		/// Same type dispatch as AddGroups, for link tags.
		/// </summary>
		public void AddLinkTags(string path, object names)
		{
			if (names is Array)
			{
				AddLinkTags(path, (Array)names);
			}
			if (names is string)
			{
				AddLinkTags(path, (string)names, false);
			}
		}

		/// <summary>
		/// Decodes a flat list of link-tag names. An empty list makes no COM calls.
		/// </summary>
		public void AddLinkTags(string path, string text, bool clearEscape)
		{
			Array names = Decoder.GetListArray(text, clearEscape);
			if (names.Length != 0)
			{
				AddLinkTags(path, names);
			}
		}

		/// <summary>
		/// Assigns each link tag to the document's single topic. Conflicts are resolved one tag at
		/// a time through AddLinkTag.
		/// </summary>
		public void AddLinkTags(string path, Array names)
		{
			object topic = null;

			try
			{
				topic = GetDocumentTopic(path);
				if (topic == null)
				{
					return;
				}

				foreach (string name in names)
				{
					AddLinkTag(topic, name);
				}
			}
			catch
			{
			}
			finally
			{
				if (topic != null)
				{
					Marshal.ReleaseComObject(topic);
				}
			}
		}

		/// <summary>
		/// The first attempt passes false as the last argument. Any return value other than Success
		/// (0) is treated as a conflict and sent to the interactive overwrite path.
		/// </summary>
		private void AddLinkTag(object topic, string name)
		{
			if ((int)InvokeMethod(topic,
				Command.AddLinkTagNoException, name, false) != Success)
			{
				OverwriteLinkTag(topic, name);
			}
		}

		/// <summary>
		/// Shows which topic already uses the tag and asks the user whether to reassign it. It then
		/// calls AddLinkTagNoException again with true, but only when the user says Yes and the
		/// author check passes.
		/// </summary>
		private void OverwriteLinkTag(object topic, string name)
		{
			object project = null;
			object tag = null;

			try
			{
				project = InvokeProperty(_d2h, Command.ActiveProject);
				tag = InvokeMethod(project, Command.FindLinkTag, name);
				// If the project cannot find the tag, there is nothing to describe in the prompt,
				// so the conflict is left as is without asking.
				if (tag == null)
				{
					return;
				}

				string title = (string)InvokeProperty(tag, Command.Title);
				// The tag name is reread through GetLinkTag, so the prompt shows the project's
				// stored form of the name rather than the caller's input.
				string name_ = (string)InvokeMethod(project, Command.GetLinkTag, name);
                string message = string.Format(D2HConst.LinkTagOverwrite, name_, title);
				if (MessageBox.Show(_owner, message, UIConst.ProductName,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}

				if (!CheckAuthorItem(project,
					Command.IsAuthorLinkTag, name))
				{
					return;
				}

				// The return code of the second attempt is not checked. Exceptions fall into the
				// silent catch below.
				InvokeMethod(topic,
					Command.AddLinkTagNoException, name, true);
			}
			catch
			{
			}
			finally
			{
				if (tag != null)
				{
					Marshal.ReleaseComObject(tag);
				}
				if (project != null)
				{
					Marshal.ReleaseComObject(project);
				}
			}
		}

		/// <summary>
		/// Same type dispatch as AddGroups, for context IDs.
		/// </summary>
		public void AddContextIDs(string path, object ids)
		{
			if (ids is Array)
			{
				AddContextIDs(path, (Array)ids);
			}
			if (ids is string)
			{
				AddContextIDs(path, (string)ids, false);
			}
		}

		/// <summary>
		/// Context IDs arrive as a text list and are parsed into integers later, one at a time, in
		/// AddContextID.
		/// </summary>
		public void AddContextIDs(string path, string text, bool clearEscape)
		{
			Array ids = Decoder.GetListArray(text, clearEscape);
			if (ids.Length != 0)
			{
				AddContextIDs(path, ids);
			}
		}

		/// <summary>
		/// Assigns each context ID to the document's single topic. Conflicts and parse errors are
		/// handled per ID.
		/// </summary>
		public void AddContextIDs(string path, Array ids)
		{
			object topic = null;

			try
			{
				topic = GetDocumentTopic(path);
				if (topic == null)
				{
					return;
				}

				foreach (string id in ids)
				{
					AddContextID(topic, id);
				}
			}
			catch
			{
			}
			finally
			{
				if (topic != null)
				{
					Marshal.ReleaseComObject(topic);
				}
			}
		}

		/// <summary>
		/// Parses idName into an int. A value that cannot be parsed, for example one outside
		/// int.MinValue to int.MaxValue, triggers a warning naming that range, and only this ID is
		/// skipped.
		/// </summary>
		private void AddContextID(object topic, string idName)
		{
			int intValue = 0;

			if (!Decoder.GetIntValue(idName, out intValue))
			{
				string message = string.Format(
					D2HConst.InvalidContextID, idName, int.MinValue, int.MaxValue);
				MessageBox.Show(_owner, message, UIConst.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Mirrors AddLinkTag: the first attempt passes false, and a non-Success code leads to
			// the overwrite prompt.
			if ((int)InvokeMethod(topic,
				Command.AddContextIDNoException, intValue, false) != Success)
			{
				OverwriteContextID(topic, intValue);
			}
		}

		/// <summary>
		/// Looks up the topic currently holding the ID, asks the user whether to take it over, and
		/// after the author check adds it again with true as the last argument.
		/// </summary>
		private void OverwriteContextID(object topic, int id)
		{
			object project = null;
			object cid = null;

			try
			{
				project = InvokeProperty(_d2h, Command.ActiveProject);
				cid = InvokeMethod(project, Command.FindContextID, id);
				if (cid == null)
				{
					return;
				}

				string title = (string)InvokeProperty(cid, Command.Title);
				string message = string.Format(D2HConst.ContextIDOverwrite, id, title);
				if (MessageBox.Show(_owner, message, UIConst.ProductName,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
                
				if (!CheckAuthorItem(project,
					Command.IsAuthorContextID, id))
				{
					return;
				}

				InvokeMethod(topic,
					Command.AddContextIDNoException, id, true);
			}
			catch
			{
			}
			finally
			{
				if (cid != null)
				{
					Marshal.ReleaseComObject(cid);
				}
				if (project != null)
				{
					Marshal.ReleaseComObject(project);
				}
			}
		}

		// if project is shared and is multi author 
		// then method with item name will return false 
		// when item is not registered for corrent author
		private bool CheckAuthorItem(object project, string method, object item)
		{
			try
			{
				if (!(bool)InvokeProperty(project,
					Command.IsSharedMultiAuthor))
				{
					return true;
				}

				if ((bool)InvokeMethod(project, method, item))
				{
					return true;
				}

				MessageBox.Show(_owner, D2HConst.EditNonAuthorItem, UIConst.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Resolves path through the Documents collection and returns the document's Topic only
		/// when SingleTopic is true. In every other case, including lookup errors, it returns null.
		/// The caller owns the returned topic, while the collection and the document are released
		/// here.
		/// </summary>
		private object GetDocumentTopic(string path)
		{
			object documents = null;
			object document = null;

			try
			{
				documents = InvokeProperty(_d2h, Command.Documents);
				document = InvokeMethod(documents, Command.Item, path);
				if ((bool)InvokeProperty(document, Command.SingleTopic))
				{
					return InvokeProperty(document, Command.Topic);
				}
			}
			catch
			{
			}
			finally
			{
				if (document != null)
				{
					Marshal.ReleaseComObject(document);
				}
				if (documents != null)
				{
					Marshal.ReleaseComObject(documents);
				}
			}

			return null;
		}

		/// <summary>
		/// Runs command synchronously with no extra parameters and returns its result as strings.
		/// </summary>
		public string[] GetArray(int command)
		{
			return GetArray(command, Type.Missing);
		}

		/// <summary>
		/// Uses the non-deferred path, so no polling or owner hiding takes place. A result that is
		/// not an array becomes null, and array elements are copied into a new string[].
		/// </summary>
		public string[] GetArray(int command, object parameters)
		{
			Array result = RunCommand(
				command, IntPtr.Zero, parameters, false) as Array;
			if (result == null)
			{
				return null;
			}

			string[] text = new string[result.Length];
			result.CopyTo(text, 0);
			return text;
		}

		/// <summary>
		/// Runs the about command through the deferred path with the owner's handle, so control
		/// returns once the dialog closes. A null result, including the 15-second no-show timeout,
		/// maps to false.
		/// </summary>
		public bool AboutBox(IWin32Window owner)
		{
			IntPtr handle = IntPtr.Zero;
			if (owner != null)
			{
				handle = owner.Handle;
			}

			object res = RunCommand(Command.AboutDialog, handle, Type.Missing, true);
			if (res == null)
			{
				return false;
			}
			return (bool)res;
		}

		/// <summary>
		/// The shortest overload, which defaults to a Word source, the basic dialog and no
		/// parameters. It reaches the full overload through the next level, which hides the owner.
		/// </summary>
		public object ShowDialog(BehaviorConstants behavior,
			LinkTypeConstants linkType, IWin32Window owner)
		{
			return ShowDialog(behavior, linkType, SourceType.Word, false, owner, Type.Missing);
		}
        
		/// <summary>
		/// Defaults to a Word source and the basic dialog, and hides the owner.
		/// </summary>
		public object ShowDialog(BehaviorConstants behavior,
			LinkTypeConstants linkType, IWin32Window owner, object parametries)
		{
			return ShowDialog(behavior, linkType, SourceType.Word, false, owner, parametries, true);
		}

		/// <summary>
		/// Defaults to a Word source and the basic dialog. The caller decides whether the owner is
		/// hidden.
		/// </summary>
		public object ShowDialog(BehaviorConstants behavior,
			LinkTypeConstants linkType, IWin32Window owner, object parametries, bool hideOwner)
		{
			return ShowDialog(behavior, linkType, SourceType.Word, false, owner, parametries, hideOwner);
		}

		/// <summary>
		/// Keeps the caller's source and advanced settings, passes no parameters, and hides the
		/// owner by default.
		/// </summary>
		public object ShowDialog(BehaviorConstants behavior, LinkTypeConstants linkType,
			SourceType source, bool advanced, IWin32Window owner)
		{
			return ShowDialog(behavior, linkType, source, advanced, owner, Type.Missing);
		}
        
		/// <summary>
		/// Hides the owner by default.
		/// </summary>
		public object ShowDialog(BehaviorConstants behavior, LinkTypeConstants linkType,
			SourceType source, bool advanced, IWin32Window owner, object parametries)
		{
			return ShowDialog(behavior, linkType, source, advanced, owner, parametries, true);
		}

		/// <summary>
		/// Chooses the dialog that fits behavior and returns its result, typed as TopicLinkData,
		/// DynamicLinkData or a raw array. Behaviors not listed, such as context ID or contents
		/// title, and glossary-term topic links return null without showing anything.
		/// </summary>
		public object ShowDialog(BehaviorConstants behavior, LinkTypeConstants linkType,
			SourceType source, bool advanced, IWin32Window owner, object parametries, bool hideOwner)
		{
			switch (behavior)
			{
				case BehaviorConstants.d2hBehaviorTopicLink:
					if (linkType == LinkTypeConstants.d2hLinkGlossaryTerm)
					{
						return null;
					}
					return ShowTopicLinkDialog(linkType, owner, parametries, hideOwner);
				case BehaviorConstants.d2hBehaviorDialogDocuments:
					return ShowTopicLinkDialog(Command.DocumentsDialog,
						owner, parametries, hideOwner);
				case BehaviorConstants.d2hBehaviorDialogDocumentBookmarks:
					return ShowTopicLinkDialog(Command.DocumentBookmarksDialog,
						owner, parametries, hideOwner);
				// Group and keyword link dialogs take no parameters, so parametries is not passed
				// on here.
				case BehaviorConstants.d2hBehaviorGroupLink:
				case BehaviorConstants.d2hBehaviorKeywordLink:
					return ShowDynamicLinkDialog(linkType, owner, hideOwner);
				case BehaviorConstants.d2hBehaviorConditionalText:
				case BehaviorConstants.d2hBehaviorTopicProperties:
					// Conditional-text and topic-properties dialogs choose the owner hiding
					// themselves from advanced, so hideOwner is not passed.
					return ShowConditionDialog(behavior, source,
						advanced, owner, parametries);
				case BehaviorConstants.d2hBehaviorKeyword:
					return ShowBrowseDialog(Command.KeywordDialog, owner, parametries, hideOwner);
				case BehaviorConstants.d2hBehaviorGroup:
					return ShowBrowseDialog(Command.GroupDialog, owner, parametries, hideOwner);
				case BehaviorConstants.d2hBehaviorLinkTag:
					return ShowBrowseDialog(Command.LinkTagDialog, owner, parametries, hideOwner);
			}

			return null;
		}
       
		/// <summary>
		/// Maps a group or keyword link type to its command. Any other link type returns null.
		/// </summary>
		public DynamicLinkData ShowDynamicLinkDialog(LinkTypeConstants linkType,
			IWin32Window owner, bool hideOwner)
		{
			if (linkType == LinkTypeConstants.d2hLinkGroup)
			{
				return ShowDynamicLinkDialog(Command.GroupLinkDialog, owner, hideOwner);
			}
			if (linkType == LinkTypeConstants.d2hLinkKeyword)
			{
				return ShowDynamicLinkDialog(Command.KeywordLinkDialog, owner, hideOwner);
			}

			return null;
		}
        
		/// <summary>
		/// Maps jump and popup link types to their dialogs. Other link types return null.
		/// </summary>
		public TopicLinkData ShowTopicLinkDialog(LinkTypeConstants linkType,
			IWin32Window owner, object parametries, bool hideOwner)
		{
			if (linkType == LinkTypeConstants.d2hLinkJump)
			{
				return ShowTopicLinkDialog(Command.TopicLinkDialog,
					owner, parametries, hideOwner);
			}
			if (linkType == LinkTypeConstants.d2hLinkPopup)
			{
				return ShowTopicLinkDialog(Command.PopupLinkDialog,
					owner, parametries, hideOwner);
			}

			return null;
		}

		/// <summary>
		/// Wraps a non-null array result in DynamicLinkData. A cancelled or failed dialog gives
		/// null.
		/// </summary>
		private DynamicLinkData ShowDynamicLinkDialog(int command,
			IWin32Window owner, bool hideOwner)
		{
			object result = ShowDialog(command, owner, hideOwner);
			if (result == null)
			{
				return null;
			}
			return new DynamicLinkData(result);
		}
        
		/// <summary>
		/// Wraps a non-null array result in TopicLinkData.
		/// </summary>
		private TopicLinkData ShowTopicLinkDialog(int command,
			IWin32Window owner, object parametries, bool hideOwner)
		{
			object result = ShowDialog(command, owner, parametries, hideOwner);
			if (result == null)
			{
				return null;
			}
			return new TopicLinkData(result);
		}
        
		/// <summary>
		/// Topic properties always use the HTML variant whatever source is. Conditional text uses
		/// the Word variant only for a Word source. advanced picks the advanced command in each
		/// case.
		/// </summary>
		private object ShowConditionDialog(BehaviorConstants behavior,
			SourceType source, bool advanced, IWin32Window owner, object parametries)
		{
			int command = 0;

			if (behavior == BehaviorConstants.d2hBehaviorTopicProperties)
			{
				command = advanced ? Command.ConditionDialogHTMLAdvanced : Command.ConditionDialogHTML;
			}
			else if (source == SourceType.Word)
			{
				command = advanced ? Command.ConditionDialogWordAdvanced : Command.ConditionDialogWord;
			}
			else
			{
				command = advanced ? Command.ConditionDialogHTMLAdvanced : Command.ConditionDialogHTML;
			}
			
			// The owner window is hidden only for the basic dialog. The advanced dialog leaves it
			// visible.
			return ShowDialog(command, owner, parametries, !advanced);
		}

		/// <summary>
		/// Browse dialogs return an array whose first element is the chosen text. It is put into
		/// the Items property of a new DynamicLinkData.
		/// </summary>
		private object ShowBrowseDialog(int command, IWin32Window owner,
			object parametries, bool hideOwner)
		{
			object result = ShowDialog(command, owner, parametries, hideOwner);
			if (result == null)
			{
				return null;
			}
			DynamicLinkData dl = new DynamicLinkData();
			dl.Items = (string)((Array)result).GetValue(0);
			return dl;
		}

		/// <summary>
		/// Defaults to no parameters and goes through the overload that hides the owner.
		/// </summary>
		private object ShowDialog(int command, IWin32Window owner)
		{
			return ShowDialog(command, owner, Type.Missing);
		}
        
		/// <summary>
		/// Passes no parameters and keeps the caller's hideOwner.
		/// </summary>
		private object ShowDialog(int command, IWin32Window owner, bool hideOwner)
		{
			return ShowDialog(command, owner, Type.Missing, hideOwner);
		}

		/// <summary>
		/// Hides the owner by default.
		/// </summary>
		private object ShowDialog(int command, IWin32Window owner, object parametries)
		{
			return ShowDialog(command, owner, parametries, true);
		}

		/// <summary>
		/// Optionally hides the owner window while the dialog runs and restores it in finally, so
		/// the window comes back even if the command throws. The dialog receives IntPtr.Zero rather
		/// than the owner's handle. Only array results are passed back, and anything else counts as
		/// no result.
		/// </summary>
		private object ShowDialog(int command,
			IWin32Window owner, object parametries, bool hideOwner)
		{
			IntPtr handle = IntPtr.Zero;
			if (owner != null)
			{
				handle = owner.Handle;
				if (hideOwner)
				{
					// The handle is narrowed to int to match the ShowWindow import below.
					ShowWindow(handle.ToInt32(), (int)WindowShow.SW_HIDE);
				}
            }
			
            object result = null;
			try
			{
				result = RunCommand(command, IntPtr.Zero, parametries, true);
			}
			finally
			{
				if (owner != null)
				{
					if (hideOwner)
					{
						ShowWindow(handle.ToInt32(), (int)WindowShow.SW_SHOWNORMAL);
					}
				}
			}

			if (result == null)
			{
				return null;
			}

			if (!result.GetType().IsArray)
			{
				return null;
			}
			
			return result;
		}

		/// <summary>
		/// When deferred is false, the command is run and its return value passed straight back.
		/// When true, the command is queued and this method polls until it has finished, pumping
		/// Windows messages so this process stays responsive.
		/// </summary>
		private object RunCommand(int command, IntPtr owner, object parametries, bool deferred)
		{
			if (deferred)
			{
				InvokeMethod(_d2h, Command.RunDeferred,
					command, owner, parametries);

				// first records whether the command has been seen running yet. Polling is every 20
				// ms until it is seen and every 100 ms after that.
				bool first = false;
				DateTime start = DateTime.Now;
				while (true)
				{
					System.Threading.Thread.Sleep(first ? 100 : 20);
					System.Windows.Forms.Application.DoEvents();
					// Passing null as the only params argument reaches InvokeMethod as a null
					// array, which is swapped for an empty one, so GetCommandRunning is called
					// with no arguments.
					int r = (int)InvokeMethod(_d2h,
						Command.GetCommandRunning, null);

					bool cr = (r == command);
					// Before the command starts, the 15-second limit applies. Once it has been
					// seen running there is no limit, so a dialog may stay open indefinitely.
					if (!first)
					{
						TimeSpan ts = DateTime.Now - start;
						if (ts.TotalSeconds > 15) // dialog cannot be closed in 15 sec.
						{
							return null; // wrong dialog
						}
						first = cr; // wait for dialog
						continue;
					}
					// The loop ends only once the command has been seen running and then stops
					// running. The result is read after that.
					if (!cr)
					{
						break;
					}
				}

				return InvokeMethod(_d2h, Command.GetCommandResult, null);
			}
            
			return InvokeMethod(_d2h, Command.Run,
				command, owner, parametries);
		}

		/// <summary>
		/// Reads a property by name through reflection, which dispatches late-bound on COM objects.
		/// obj must not be null.
		/// </summary>
		private object InvokeProperty(object obj, string property)
		{
			return obj.GetType().InvokeMember(property, BindingFlags.GetProperty, null, obj, new object[0]);
		}

		/// <summary>
		/// Calls a method by name with the given arguments. A null args array becomes empty, so
		/// callers can write null to mean no arguments.
		/// </summary>
		private object InvokeMethod(object obj, string method, params object[] args)
		{
			if (args == null)
			{
				args = new object[0];
			}
			return obj.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, obj, args);
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Reads the default value of the installation key under HKEY_LOCAL_MACHINE and appends the
		/// executable name. A missing key, a missing value or an access error all give an empty
		/// string, because a null key fails inside try and is caught.
		/// </summary>
		public static string GetInstallPath()
		{
			RegistryKey key = null;

			try
			{
				key = Registry.LocalMachine.OpenSubKey(InstallationKey);
				string path = (string)key.GetValue(null, string.Empty);
				// An empty stored path is returned as is rather than combined, so an empty result
				// always means the location is unknown.
				if (path == string.Empty)
				{
					return string.Empty;
				}
                
				return Path.Combine(path, FileName);
			}
			catch
			{
			}
			finally
			{
				if (key != null)
				{
					key.Close();
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Creates an instance and binds it to the single running automation object. It returns
		/// null when zero or several are running, and reports which case occurred only if showError
		/// is set.
		/// </summary>
		public static DocToHelpInstance GetRunningDocToHelp(bool showError, IWin32Window owner)
		{
			DocToHelpInstance instance = new DocToHelpInstance(owner);
			int count = instance.LoadRunning();
			if (count == 1)
			{
				return instance;
			}

			if (!showError)
			{
				return null;
			}

			if (count == 0)
			{
				MessageBox.Show(owner, D2HConst.DocToHelpNotFound, UIConst.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (count > 1)
			{
				MessageBox.Show(owner, D2HConst.DocToHelpTooManyOpen, UIConst.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			return null;
		}

		/// <summary>
		/// Returns true only for group-link and keyword-link behaviors, whose dialog data is
		/// handled in escaped form.
		/// </summary>
		public static bool DataEscaped(BehaviorConstants behavior)
		{
			switch (behavior)
			{
				case BehaviorConstants.d2hBehaviorGroupLink:
				case BehaviorConstants.d2hBehaviorKeywordLink:
					return true;
			}
			return false;
		}

		#region StyleToBehavior

		/// <summary>
		/// Maps a Word style name to its behavior with exact, case-sensitive comparison against the
		/// Style constants. Visible and invisible variants map to the same behavior. Null and
		/// unknown names give d2hBehaviorNone.
		/// </summary>
		public static BehaviorConstants GetStyleBehavior(string style)
		{
			if (style == null)
			{
				return BehaviorConstants.d2hBehaviorNone;
			}

			if (style.Equals(Style.C1HIndex))
			{
				return BehaviorConstants.d2hBehaviorKeyword;
			}
                
			if (style.Equals(Style.C1HIndexInvisible))
			{
				return BehaviorConstants.d2hBehaviorKeyword;
			}
                
			if (style.Equals(Style.C1HGroup))
			{
				return BehaviorConstants.d2hBehaviorGroup;
			}
                
			if (style.Equals(Style.C1HGroupInvisible))
			{
				return BehaviorConstants.d2hBehaviorGroup;
			}
                
			if (style.Equals(Style.C1HLinkTag))
			{
				return BehaviorConstants.d2hBehaviorLinkTag;
			}
                
			if (style.Equals(Style.C1HLinkTagInvisible))
			{
				return BehaviorConstants.d2hBehaviorLinkTag;
			}
                
			if (style.Equals(Style.C1HJump))
			{
				return BehaviorConstants.d2hBehaviorTopicLink;
			}
			
			if (style.Equals(Style.C1HPopup))
			{
				return BehaviorConstants.d2hBehaviorTopicLink;
			}
                
			if (style.Equals(Style.C1HKeywordLink))
			{
				return BehaviorConstants.d2hBehaviorKeywordLink;
			}
                
			if (style.Equals(Style.C1HGroupLink))
			{
				return BehaviorConstants.d2hBehaviorGroupLink;
			}
                
			if (style.Equals(Style.C1HContextID))
			{
				return BehaviorConstants.d2hBehaviorContextID;
			}
                
			if (style.Equals(Style.C1HConditional))
			{
				return BehaviorConstants.d2hBehaviorConditionalText;
			}
            
			if (style.Equals(Style.C1HOnline))
			{
				return BehaviorConstants.d2hBehaviorConditionalText;
			}
            
			if (style.Equals(Style.C1HManual))
			{
				return BehaviorConstants.d2hBehaviorConditionalText;
			}
                
			if (style.Equals(Style.C1HContentsTitle))
			{
				return BehaviorConstants.d2hBehaviorContentsTitle;
			}

			if (style.Equals(Style.C1HTopicProperties))
			{
				return BehaviorConstants.d2hBehaviorTopicProperties;
			}

			if (style.Equals(Style.C1HInlineExpand))
			{
				return BehaviorConstants.d2hBehaviorInlineExpand;
			}

			if (style.Equals(Style.C1HInlinePopup))
			{
				return BehaviorConstants.d2hBehaviorInlinePopup;
			}

			if (style.Equals(Style.C1HInlineDropdown))
			{
				return BehaviorConstants.d2hBehaviorInlineDropdown;
			}

			if (style.Equals(Style.C1HExpandText))
			{
				return BehaviorConstants.d2hBehaviorInlineText;
			}

			if (style.Equals(Style.C1HPopupText))
			{
				return BehaviorConstants.d2hBehaviorInlineText;
			}

			if (style.Equals(Style.C1HDropdownText))
			{
				return BehaviorConstants.d2hBehaviorInlineText;
			}

			return BehaviorConstants.d2hBehaviorNone;
		}

		/// <summary>
		/// The HTML counterpart of GetStyleBehavior. It compares against the BuiltInCommands class
		/// names ignoring case, so "c1hjump" maps like "C1HJump". A leading '.' is not stripped
		/// here, and the glossary-link class maps to d2hBehaviorNone.
		/// </summary>
		public static BehaviorConstants GetHTMLStyleBehavior(string style)
		{
			if (style == null)
			{
				return BehaviorConstants.d2hBehaviorNone;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HIndex, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorKeyword;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HIndexInvisible, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorKeyword;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HGroup, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorGroup;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HGroupInvisible, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorGroup;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HLinkTag, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorLinkTag;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HLinkTagInvisible, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorLinkTag;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HJump, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorTopicLink;
			}
			
			if (string.Compare(style, BuiltInCommands.StyleC1HPopup, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorTopicLink;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HKeywordLink, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorKeywordLink;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HGroupLink, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorGroupLink;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HContextID, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorContextID;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HConditional, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorConditionalText;
			}
            
			if (string.Compare(style, BuiltInCommands.StyleC1HOnline, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorConditionalText;
			}
            
			if (string.Compare(style, BuiltInCommands.StyleC1HManual, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorConditionalText;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HContentsTitle, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorContentsTitle;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HTopicProperties, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorTopicProperties;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlineExpand, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorInlineExpand;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlinePopup, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorInlinePopup;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlineDropdown, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorInlineDropdown;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HExpandText, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorInlineText;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HPopupText, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorInlineText;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HDropdownText, true) == 0)
			{
				return BehaviorConstants.d2hBehaviorInlineText;
			}

			return BehaviorConstants.d2hBehaviorNone;
		}

		#endregion

		#region StyleToDesription

		/// <summary>
		/// Returns the description text for an HTML class name, compared case-insensitively. Unlike
		/// the behavior mapping it includes the glossary-link class. Null or unknown names give an
		/// empty string.
		/// </summary>
		public static string GetHTMLStyleDescription(string style)
		{
			if (style == null)
			{
				return "";
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HIndex, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HIndexDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HIndexInvisible, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HIndexInvisibleDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HGroup, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HGroupDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HGroupInvisible, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HGroupInvisibleDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HLinkTag, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HLinkTagDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HLinkTagInvisible, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HLinkTagInvisibleDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HJump, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HJumpDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HPopup, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HPopupDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HGlossaryLink, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HGlossaryLinkDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HKeywordLink, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HKeywordLinkDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HGroupLink, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HGroupLinkDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HContextID, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HContextIDDescription;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HConditional, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HConditionalDescription;
			}
            
			if (string.Compare(style, BuiltInCommands.StyleC1HOnline, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HOnlineDescription;
			}
            
			if (string.Compare(style, BuiltInCommands.StyleC1HManual, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HManualDescription;
			}
                
			if (string.Compare(style, BuiltInCommands.StyleC1HContentsTitle, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HContentsTitleDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HTopicProperties, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HTopicPropertiesDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlineExpand, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HInlineExpandDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlinePopup, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HPopupDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlineDropdown, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HInlineDropdownDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HExpandText, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HInlineExpandTextDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HPopupText, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HInlinePopupTextDescription;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HDropdownText, true) == 0)
			{
				return UIConst.StyleDescriptions.C1HInlineDropdownTextDescription;
			}

			return "";
		}

		#endregion

		#region IsClassChecks

		/// <summary>
		/// True for the online, manual and conditional classes, compared case-insensitively. Null
		/// gives false.
		/// </summary>
		public static bool IsConditionalClassName(string style)
		{
			if (style == null)
			{
				return false;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HOnline, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HManual, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HConditional, true) == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// True only for the three inline link classes (expand, popup, dropdown), not for their
		/// text classes.
		/// </summary>
		public static bool IsDHTMLLinkClassName(string style)
		{
			if (style == null)
			{
				return false;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlineExpand, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlinePopup, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HInlineDropdown, true) == 0)
			{
				return true;
			}

			return false;
		}
        
		/// <summary>
		/// Recognises the clear-formatting and clear-condition command names, ignoring case. Null
		/// gives false.
		/// </summary>
		public static bool IsClearCommand(string command)
		{
			if (command == null)
			{
				return false;
			}

			if (string.Compare(command, BuiltInCommands.C1HClearFormatting, true) == 0)
			{
				return true;
			}

			if (string.Compare(command, BuiltInCommands.C1HClearCondition, true) == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Compares exactly, so case matters. Context ID and topic properties count as invisible
		/// alongside the explicitly invisible index, group and link-tag styles.
		/// </summary>
		public static bool IsInvisibleStyle(string style)
		{
			if (style.Equals(Style.C1HIndexInvisible))
			{
				return true;
			}

			if (style.Equals(Style.C1HGroupInvisible))
			{
				return true;
			}

			if (style.Equals(Style.C1HLinkTagInvisible))
			{
				return true;
			}

			if (style.Equals(Style.C1HContextID))
			{
				return true;
			}

			if (style.Equals(Style.C1HTopicProperties))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Strips leading '.' selectors first, so ".C1HIndexInvisible" and "C1HIndexInvisible" both
		/// match. The comparison then ignores case, and the set of styles matches IsInvisibleStyle.
		/// </summary>
		public static bool IsInvisibleHTMLStyle(string style)
		{
			style = BuiltInCommands.FromHTMLStyle(style);

			if (string.Compare(style, BuiltInCommands.StyleC1HIndexInvisible, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HGroupInvisible, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HLinkTagInvisible, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HContextID, true) == 0)
			{
				return true;
			}

			if (string.Compare(style, BuiltInCommands.StyleC1HTopicProperties, true) == 0)
			{
				return true;
			}

			return false;
		}

		#endregion

		#endregion

		#region Internal and private

		/// <summary>
		/// The Win32 ShowWindow function, used to hide and restore a dialog's owner. The window
		/// handle is declared here as int.
		/// </summary>
		[DllImport("user32", EntryPoint = "ShowWindow")]
		public static extern int ShowWindow(int hwnd, int cmdShow);

		/// <summary>The ShowWindow commands used here.</summary>
		internal enum WindowShow { SW_HIDE = 0, SW_SHOWNORMAL = 1 }

		/// <summary>
		/// Word style names with spaces, matched exactly by GetStyleBehavior and IsInvisibleStyle.
		/// </summary>
		internal class Style
		{
			internal const string C1HIndex = "C1H Index";
			internal const string C1HIndexInvisible = "C1H Index Invisible";
			internal const string C1HGroup = "C1H Group";
			internal const string C1HGroupInvisible = "C1H Group Invisible";
			internal const string C1HLinkTag = "C1H Link Tag";
			internal const string C1HLinkTagInvisible = "C1H Link Tag Invisible";
			internal const string C1HJump = "C1H Jump";
			internal const string C1HPopup = "C1H Popup";
			internal const string C1HKeywordLink = "C1H Keyword Link";
			internal const string C1HGroupLink = "C1H Group Link";
			internal const string C1HContextID = "C1H Context ID";
			internal const string C1HConditional = "C1H Conditional";
			internal const string C1HOnline = "C1H Online";
			internal const string C1HManual = "C1H Manual";
			internal const string C1HContentsTitle = "C1H Contents Title";
			internal const string C1HTopicProperties = "C1H Topic Properties";
			internal const string C1HInlineExpand = "C1H Inline Expand";
			internal const string C1HInlinePopup = "C1H Inline Popup";
			internal const string C1HInlineDropdown = "C1H Inline Dropdown";
			internal const string C1HExpandText = "C1H Expand Text";
			internal const string C1HPopupText = "C1H Popup Text";
			internal const string C1HDropdownText = "C1H Dropdown Text";
		}

		/// <summary>
		/// HTML class names without spaces, matched case-insensitively by the HTML helpers.
		/// </summary>
		internal class BuiltInCommands
		{
			internal const char Selector = '.';

			internal const string StyleC1HJump = "C1HJump";
			internal const string StyleC1HPopup = "C1HPopup";
			internal const string StyleC1HKeywordLink = "C1HKeywordLink";
			internal const string StyleC1HGroupLink = "C1HGroupLink";
			internal const string StyleC1HGlossaryLink = "C1HGlossaryLink";
			internal const string StyleC1HIndex = "C1HIndex";
			internal const string StyleC1HIndexInvisible = "C1HIndexInvisible";
			internal const string StyleC1HGroup = "C1HGroup";
			internal const string StyleC1HGroupInvisible = "C1HGroupInvisible";
			internal const string StyleC1HLinkTag = "C1HLinkTag";
			internal const string StyleC1HLinkTagInvisible = "C1HLinkTagInvisible";
			internal const string StyleC1HContextID = "C1HContextID";
			internal const string StyleC1HContentsTitle = "C1HContentsTitle";
			internal const string StyleC1HTopicProperties = "C1HTopicProperties";
			internal const string StyleC1HOnline = "C1HOnline";
			internal const string StyleC1HManual = "C1HManual";
			internal const string StyleC1HPassthroughHTML = "C1HЗassthroughHTML";
			internal const string StyleC1HConditional = "C1HConditional";
			internal const string StyleC1HInlineExpand = "C1HInlineExpand";
			internal const string StyleC1HInlinePopup = "C1HInlinePopup";
			internal const string StyleC1HInlineDropdown = "C1HInlineDropdown";
			internal const string StyleC1HExpandText = "C1HExpandText";
			internal const string StyleC1HPopupText = "C1HPopupText";
			internal const string StyleC1HDropdownText = "C1HDropdownText";

			internal const string C1HClearCondition = "C1HClearCondition";
			internal const string C1HClearFormatting = "C1HClearFormatting";

			/// <summary>
			/// TrimStart removes every leading '.' character, not just one: "..C1HJump" becomes
			/// "C1HJump". A null style throws.
			/// </summary>
			internal static string FromHTMLStyle(string style)
			{
				return style.TrimStart(Selector);
			}
		}

		/// <summary>
		/// The integer constants are command identifiers passed to RunCommand. The string constants
		/// are the member names used by InvokeProperty and InvokeMethod on the automation objects.
		/// </summary>
		internal class Command
		{
			internal const int GetWindows = 58634;
			internal const int TopicLinkDialog = 58632;
			internal const int PopupLinkDialog = 58633;
			internal const int GroupLinkDialog = 58635;
			internal const int KeywordLinkDialog = 58636;
			internal const int ConditionDialogWord = 58637;
			internal const int ConditionDialogHTML = 58638;
			internal const int ConditionDialogWordAdvanced = 58639;
			internal const int ConditionDialogHTMLAdvanced = 58640;
			internal const int KeywordDialog = 58641;
			internal const int GroupDialog = 58642;
			internal const int LinkTagDialog = 58643;
			internal const int AboutDialog = 58644;
			internal const int GetGlossaryTerms = 58645;
			internal const int DocumentsDialog = 58646;
			internal const int DocumentBookmarksDialog = 58647;
			internal const int GetDocuments = 58648;
			internal const int GetDocumentBookmarks = 58649;
			internal const int IsXMLDocument = 58650;
			internal const int IsSingleTopicDocument = 58651;
			internal const int GetVariables = 58653;

			internal const string Add = "Add";
			internal const string Find = "Find";
			internal const string Item = "Item";
			internal const string Title = "Title";
			internal const string Topic = "Topic";
			internal const string Topics = "Topics";
			internal const string Groups = "Groups";
			internal const string Styles = "Styles";
			internal const string Run = "RunCommand";
			internal const string RunDeferred = "RunCommandDeferred";
			internal const string GetCommandRunning = "GetCommandRunning";
			internal const string GetCommandResult = "GetCommandResult";
			internal const string Keywords = "Keywords";
			internal const string Contains = "Contains";
			internal const string HtmlItem = "HTMLItem";
			internal const string AutoIndex = "AutoIndex";
			internal const string Documents = "Documents";
			internal const string AddLinkTag = "AddLinkTag";
			internal const string GetLinkTag = "GetLinkTag";
			internal const string FindLinkTag = "FindLinkTag";
			internal const string SingleTopic = "SingleTopic";
			internal const string AddContextID = "AddContextID";
			internal const string FindContextID = "FindContextID";
			internal const string ActiveProject = "ActiveProject";
			internal const string AddLinkTagNoException = "AddLinkTagNoException";
			internal const string AddContextIDNoException = "AddContextIDNoException";
			internal const string IsSharedMultiAuthor = "IsSharedMultiAuthor";
			internal const string IsAuthorLinkTag = "IsAuthorLinkTag";
			internal const string IsAuthorContextID = "IsAuthorContextID";
		}

		/// <summary>
		/// The return code of the NoException add methods that means the item was added. Any other
		/// value starts the overwrite prompt.
		/// </summary>
		private const int Success = 0;
		private const string FileName = "DocToHelp.exe";
		/// <summary>
		/// Read by GetInstallPath under HKEY_LOCAL_MACHINE. Only the key's default value is used.
		/// </summary>
		private const string InstallationKey = "SOFTWARE\\VelteNor\\Doc-To-Help\\Installation";

		/// <summary>
		/// The bound automation object. It is null before LoadRunning succeeds and after Dispose,
		/// and every instance method that uses it assumes it is set.
		/// </summary>
		private object _d2h;
		private IWin32Window _owner;
		
		#endregion
	}
}
