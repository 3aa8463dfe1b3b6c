/*
 * Shows a project's table of contents in a WinForms tree and lets the user edit it by deleting,
 * renaming, converting between book and topic, adding books, sorting, moving, cutting, copying,
 * pasting and drag-and-drop. Each TreeNode's Tag holds its D2HTocEntry. After a structural edit,
 * UpdateTopicOrder walks the tree to rewrite each entry's Parent and Previous links, then saves
 * the project and marks the TOC custom. For WinHelp targets the tree adds fake nodes: a first
 * child that shares its parent's entry, either showing a book's own topic or wrapping a top-level
 * topic that follows a book. Setting Project or Toc refills the tree, and a TOC that is not custom
 * is first rebuilt from the document structure.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1DynamicHelp;


namespace DocToHelpUI
{
	public class D2HTocView : DragTreeView
	{
		private D2HProject	_project = null;
		/// <summary>
		/// Node marked by Cut that a later Paste moves instead of cloning; null when no cut is
		/// pending.
		/// </summary>
		private TreeNode	_cutNode = null;
		/// <summary>
		/// Fore color of the selected node at Cut time; UnmarkCutNode puts it back on every node of
		/// the cut subtree.
		/// </summary>
		private Color		_cutNodeColor;
		private D2HToc		_toc;

		/// <summary>
		/// Cache for NeedFakeBook telling whether a top-level book was met before the node being
		/// checked; Populate and UpdateTopicOrder clear it because each walks the top-level nodes
		/// in order.
		/// </summary>
		bool bookFound;

		public D2HTocView ()
		{
			this.AfterCollapse += new TreeViewEventHandler(TreeView_AfterCollapseExpand);
			this.AfterExpand += new TreeViewEventHandler(TreeView_AfterCollapseExpand);
			this.CheckDropTarget += new TreeViewCancelEventHandler(TreeView_CheckDropTarget);
			this.AfterLabelEdit += new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
			this.DoubleClick += new EventHandler(TreeView_DoubleClick);
			this.ItemMoved += new TreeViewEventHandler(TreeView_ItemMoved);
			this.ItemCopied += new TreeViewEventHandler(TreeView_ItemCopied);
			this.DragEnter += new DragEventHandler(TreeView_DragEnter);
			this.DragDrop += new DragEventHandler(TreeView_DragDrop);

			// Owner-drawn text lets OnDrawNode render labels through TreeNodeTextRender.
			DrawMode = TreeViewDrawMode.OwnerDrawText;
		}

		#region Public

		public D2HProject Project
		{
			set
			{
				_project = value;
				Populate();
			}
			get
			{
				return _project;
			}
		}
     
		public D2HToc Toc
		{
			set
			{
       	// Selection is saved before the nodes are rebuilt and restored afterwards; an automatic
       	// TOC is regenerated from the documents before the tree is filled.
       	SaveSelectedNode();

				_toc = value;
				if (_toc != null && !CustomToc)
				{
					RebuildTocInternal();
				}

				Populate();
				
				RestoreSelectedNode();
         
				RaiseTocStateChangedEvent();
			}
			get
			{
				return _toc;
			}
		}

		public bool	CustomToc
		{
			set
			{
				// The flag is stored per target in the project properties and saved at once; it is
				// written only when a loaded project and a TOC exist and the value really changes.
				if (Project != null && Project.IsLoaded &&
					Toc != null && value != CustomToc)
				{
					Project.Properties.SetCustomToc(Toc.Target, value);
					Project.SaveChanges(false);
					RaiseTocStateChangedEvent();
				}
			}
			get
			{
				if (Project == null || !Project.IsLoaded || Toc == null)
				{
					return false;
				}
				return Project.Properties.GetCustomToc(Toc.Target);
			}
		}

		public D2HTocEntry SelectedEntry
		{
			get
			{
				if (SelectedNode == null)
				{
					return null;
				}
				// Every node's Tag holds a D2HTocEntry, fake nodes included, since they share
				// their parent's entry.
				return (D2HTocEntry)SelectedNode.Tag;
			}
		}

		public D2HTopic SelectedTopic
		{
			get
			{
				D2HTocEntry entry = SelectedEntry;
				if (entry != null)
				{
					return entry.Topic;
				}
				return null;
			}
			set
			{
				// A null topic finds no node, so the selection is cleared.
				TreeNode node = FindTopicNode(Nodes, value);
				SelectedNode = node;
			}
		}

		public override bool Populate()
		{
			if (!base.Populate())
			{
				// A hidden tree fills when shown: till then it keeps no entries (maybe a closed project's rows)
				// for RestoreSelectedNode to select.
				Nodes.Clear();
				SelectedNode = null;
				return false;
			}

			WaitCursor wC = null;
			if (MainForm != null)
			{
				wC = new WaitCursor(MainForm, Properties.Resources.sPopulateContents);
			}

			bool result = false;
			bookFound = false;

			try
			{
				BeginUpdate();
				Nodes.Clear();
				// Mono keeps a removed node selected after Clear: its entry may be a row of a closed project.
				SelectedNode = null;
				// Top-level entries are chained from Toc.Root through Toc.GetNext; AddNode
				// recurses into each entry's children.
				if (Project != null && Project.IsLoaded && Toc != null)
				{
					D2HTocEntry entry = Toc.Root;
					TreeNodeCollection coll = Nodes;
					while (entry != null)
					{
						AddNode(entry, coll);
						entry = Toc.GetNext(entry);
					}
				}
				CollapseAll();

				// After collapsing, the first top-level node becomes the selection so the view
				// never starts without one when entries exist.
				if (Nodes.Count > 0)
				{
					SelectedNode = Nodes[0];
					Nodes[0].EnsureVisible();
				}
				EndUpdate();

				result = true;
			}
			finally
			{
				if (wC != null)
				{
					wC.Dispose();
				}
			}

			return result;
		}

		public void UpdateNodes()
		{
			BeginUpdate();
			UpdateNodes(Nodes);
			EndUpdate();			
		}

		public override void UpdateNodeInfo(TreeNode node)
		{
			// Entries flagged deleted are taken out of the tree instead of being refreshed.
			D2HTocEntry entry = (D2HTocEntry)node.Tag;
			if (entry.IsDeleted)
			{
				node.Remove();
				return;
			}
			D2HTopic topic = Project.Topics.Find(entry.TopicId);
			// A null topic, as with a book made by AddBook, counts as good. A topic with Order -1
			// gets the deleted-topic error, which wins over the missing-style error.
			bool goodStyle = topic == null || topic.DocumentStyle != null;
			bool goodTopic = topic == null || topic.Order != -1;
			string error = "";

			if (!goodTopic)
			{
				error = Properties.Resources.sErrorTopicDeleted;
			}
			else if (!goodStyle)
			{
				error = Properties.Resources.sErrorStyleNotDefined;
			}

			SetNodeText(node, error + entry.GetDisplayText(topic));
			string imageKey;
			// Fake books and fake topics ask the entry for their own image variants, so the pair
			// of nodes sharing one entry can look different.
			if (IsFakeBook(node))
			{
				imageKey = entry.GetImageKey(node.IsExpanded, true);
			}
			else if (IsFakeTopic(node))
			{
				imageKey = entry.GetImageKey(node.IsExpanded, false);
			}
			else
			{
				imageKey = entry.GetImageKey(node.IsExpanded);
			}
			node.ImageKey = node.SelectedImageKey = imageKey;
			if (goodStyle && goodTopic)
			{
				node.ForeColor = D2HTeam.GetItemColor(entry);
			}
			else
			{
				node.ForeColor = Color.Red;
			}

			// The tooltip lists the topic title when it differs from the shown text, then the
			// document file name on a new line. For example, title "Intro", text "Start" and file
			// "a.docx" give "Intro", a line break, then "a.docx", with any error text in front.
			string toolTip = null;
			if (topic != null)
			{
				string title = topic.Title;
				if (title != node.Text)
				{
					toolTip = title;
				}
				var d = topic.Document;
				if (d != null)
				{
					if (toolTip != null)
					{
						toolTip += "\r\n";
					}
					toolTip += d.FileName;
				}
			}
			node.ToolTipText = error + toolTip;
		}

		public TreeNode FindContent(D2HTocEntry item)
		{
			return FindNode(item);
		}
		
		/// <summary>
		/// Checks if Entry can be deleted.
		/// </summary>
		/// <returns>There must be selected node (to determine which target is to be deleted)</returns>
		public bool CanDelete()
		{
			// A fake topic stands for its book, so it can be deleted only when it is the book's
			// only child; Delete then removes the whole book.
			if (SelectedEntry != null)
			{
				TreeNode node = SelectedNode;
				if (IsFakeTopic(node))
				{
					if (node.Parent.Nodes.Count > 1)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public void Delete()
		{
			if (SelectedEntry != null && CanDelete())
			{
				if (!SelectedEntry.IsAuthorItem)
				{
					MainForm.MsgBox(Properties.Resources.sDeleteSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// The first edit of an automatic TOC marks all rows Added so the full structure is
				// stored before it becomes custom.
				if (!CustomToc)
				{
					SetAddedState();
				}
				TreeNode node = SelectedNode;
				// A fake topic or a node inside a fake book is swapped for its owning node so both
				// nodes of the pair disappear together.
				if (IsFakeTopic(node) || HasFakeBook(node))
				{
					node = node.Parent;
				}
				Toc.Delete(SelectedEntry);
				Project.SaveChanges(false);
				node.Remove();

				CustomToc = true;
				RaiseTopicListChangedEvent();
			}
		}

		/// <summary>
		/// Turning a topic into a book only sets the flag. Turning a book back into a topic needs a
		/// topic on the entry: its fake topic is dropped and its real children are lifted to become
		/// the following siblings in order. For example, book B at index 2 with children fake, X
		/// and Y ends with X at 3 and Y at 4. A book without a topic stays a book.
		/// </summary>
		public void ConvertBookTopic()
		{
			D2HTocEntry entry = SelectedEntry;
			if (entry != null)
			{
				if (!entry.IsAuthorItem)
				{
					MainForm.MsgBox(Properties.Resources.sEditSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (!CustomToc)
				{
					SetAddedState();
				}

				if (!entry.IsBook)
				{
					entry.IsBook = true;
					CustomToc = true;
				}
				else if (entry.Topic != null)
				{
					TreeNode node = SelectedNode;

					if (IsFakeTopic(node))
					{
						node = node.Parent;
					}

					if (node.Nodes.Count > 0)
					{
						TreeNodeCollection nodes = (node.Parent == null ? Nodes : node.Parent.Nodes);
						if (HasFakeTopic(node))
						{
							node.Nodes.RemoveAt(0);
						}
						int index = node.Index + 1;
						while (node.Nodes.Count > 0)
						{
							TreeNode n = node.Nodes[0];
							n.Remove();
							nodes.Insert(index++, n);
						}
					}


					entry.IsBook = false;
					CustomToc = true;
				}

				// Links change when children are lifted, so the entries are relinked before the
				// selected node's icon and text are refreshed.
				UpdateTopicOrder();
				UpdateNodeInfo(SelectedNode);
			}
		}

		/// <summary>
		/// The new book goes before the selected node in that node's collection, or at the top of
		/// the root when nothing is selected. If the selected entry belongs to another author and
		/// the user agrees, it is appended at the end of that collection instead.
		/// </summary>
		public void AddBook()
		{
			TreeNode node = SelectedNode;
			TreeNodeCollection parent;
			int idx;
			if (node != null)
			{
				parent = GetParentCollection(node);
				idx = node.Index;

				if (!SelectedEntry.IsAuthorItem)
				{
					DialogResult dialogResult = MainForm.MsgBox(Properties.Resources.sInsertBeforeNotAuthorItem, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (dialogResult == DialogResult.No)
					{
						return;
					}

					idx = parent.Count;
				}
			}
			else
			{
				parent = Nodes;
				idx = 0;
			}

			// A null topic gives a book with no topic of its own, named by the alias from
			// resources.
			D2HTocEntry entry = Toc.Add(null);
			entry.IsBook = true;
			entry.Alias = Properties.Resources.sNewBook;

			node = new TreeNode();
			node.Tag = entry;
			UpdateNodeInfo(node);
			parent.Insert(idx, node);
			SelectedNode = node;

			UpdateTopicOrder();
		}


		public void RenameSelectedTopic()
		{
			if (SelectedNode != null)
			{
				BeginEdit(SelectedNode);
			}
		}

		public void Sort()
		{
			Sort(SelectedNode);
		}

		/// <summary>
		/// The subtree is cloned into a throwaway TreeView and sorted there by the control's own
		/// Sort. Each child of node is then replaced by a clone of the child at the same position
		/// in the sorted copy, and UpdateTopicOrder rewrites the links from the new order.
		/// </summary>
		public void Sort(TreeNode node)
		{
			using (TreeView tempTV = new TreeView())
			{
				TreeNode tempRoot = (TreeNode)node.Clone();
				tempTV.Nodes.Add(tempRoot);
				tempTV.Sort();

				BeginUpdate();
				foreach (TreeNode child in tempRoot.Nodes)
				{
					node.Nodes.RemoveAt(child.Index);
					node.Nodes.Insert(child.Index, (TreeNode)child.Clone());
				}
				EndUpdate();

				UpdateTopicOrder();
			}
		}

		/// <summary>
		/// Switches whether the active target keeps its own TOC and returns false when the target
		/// belongs to another author or the user declines a prompt. Removing the own TOC defaults
		/// to No and clears its rows before the switch.
		/// </summary>
		public bool TargetSpecificClick(bool targetSpecificToc)
		{
			if (Project != null)
			{
				D2HTarget target = Project.ActiveTarget;
				if (!target.IsAuthorItem)
				{
					MainForm.MsgBox(Properties.Resources.sEditSharedTargetProps, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				if (targetSpecificToc && !target.OwnToc)
				{
					// We are about to make target specific TOC.
					string msg = string.Format(Properties.Resources.sRebuildTargetTocPrompt, target.Name);
					if (MainForm.MsgBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return false;
					}
				}
				else if (!targetSpecificToc && target.OwnToc)
				{
					// We are about to remove target specific TOC.
					string msg = string.Format(Properties.Resources.sRemoveTargetTocPrompt, target.Name);
					if (MainForm.MsgBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					{
						return false;
					}
					// A custom TOC commits the clear to the database, while an automatic one only
					// accepts the row changes, because it is regenerated anyway.
					Toc.Clear();
					// commit changes made by Toc.Clear only if custom toc is in effect
					// if toc is regenerated automatically, we don't need these changes
					if (CustomToc)
					{
						Project.SaveChanges(false);
					}
					else
					{
						Toc.DataTable.AcceptChanges();
					}
				}

				target.OwnToc = targetSpecificToc;
				// Assigning Toc refills the tree and rebuilds it when it is not custom.
				Toc = target.Toc;
				RaiseTocStateChangedEvent();
				// commit only TOC state changes
				if (!CustomToc && !Project.IsShared)
				{
					Toc.DataTable.AcceptChanges();
				}
				Project.SaveChanges(false);
			}
			return true;
		}

		public bool CanCut()
		{
			return (SelectedEntry != null && CanDelete());
		}

		public void Copy()
		{
			// Any pending cut is cancelled so a copy replaces it on the clipboard.
			CancelCut();

			if (SelectedEntry != null)
			{
				// The clipboard holds only the entry ID; Paste looks the entry up again. Topic
				// links are added only when the entry has a topic.
				DataObject data = new DataObject(D2HTocEntry.ClipboardFormat, SelectedEntry.ID);

				if (SelectedEntry != null && SelectedEntry.Topic != null)
				{
					D2HmlDragAndDrop.AddLinksToDataObject(SelectedEntry.Topic,
						data, SelectedEntry.DisplayText);
				}

				Clipboard.SetDataObject(data);
			}
		}

		public void Cut()
		{
			if(!SelectedEntry.IsAuthorItem)
			{
				MainForm.MsgBox(Properties.Resources.sDeleteSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			Copy();
			
			_cutNode = SelectedNode;
			// Fake nodes are replaced by their owning node, as in Delete, so the cut covers the
			// whole pair.
			if (IsFakeTopic(_cutNode) || HasFakeBook(_cutNode))
			{
				_cutNode = _cutNode.Parent;
			}
			_cutNodeColor = SelectedNode.ForeColor;
			MarkCutNode(_cutNode);
		}

		public bool	CanPaste()
		{
			bool res;
			IDataObject data = Clipboard.GetDataObject();
			res = data != null && (data.GetDataPresent(D2HTocEntry.ClipboardFormat) ||
				data.GetDataPresent(D2HTopic.ClipboardFormat) ||
				data.GetDataPresent(D2HTopicCollection.ClipboardFormat));
			// While a cut is pending, pasting onto the cut node or into its subtree is refused by
			// walking up the ancestors. For example, after cutting book B with child C selected,
			// the walk reaches B and the result is false.
			if (res && _cutNode != null && SelectedNode != null)
			{
				TreeNode parent = SelectedNode;
				while (parent != null && parent != _cutNode)
				{
					parent = parent.Parent;
				}
				res = (parent != _cutNode);
			}
			return res;
		}
    
		public void Paste()
		{
			if (!CanPaste())
			{
				return;
			}

			IDataObject data = Clipboard.GetDataObject();
			bool hasLink = data.GetDataPresent(D2HTocEntry.ClipboardFormat);
			bool hasTopics = D2HTopicCollection.HasTopicsInClipboard();
			if (!hasLink && !hasTopics)
			{
				return;
			}

			// Pasted items go before the selected node in its collection, or after the last
			// top-level node when nothing is selected.
			TreeNode node = SelectedNode;
			TreeNodeCollection nodes;
			int pos;
			if (node == null)
			{
				nodes = Nodes;
				pos = nodes.Count;
			}
			else
			{
				nodes = GetParentCollection(node);
				pos = node.Index;
			}

			if (SelectedEntry != null && !SelectedEntry.IsAuthorItem)
			{
				DialogResult dialogResult = MainForm.MsgBox(Properties.Resources.sInsertBeforeNotAuthorItem, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (dialogResult == DialogResult.No)
				{
					return;
				}

				pos = nodes.Count;
			}

			TreeNode newNode = null;
			if (hasLink)
			{
				int id = (int)data.GetData(D2HTocEntry.ClipboardFormat);
				D2HTocEntry entry;
				// A pending cut moves its own node no matter which ID is on the clipboard;
				// otherwise the entry is found by ID and its node is deep-cloned with new entries.
				if (_cutNode != null)
				{
					entry = _cutNode.Tag as D2HTocEntry;
				}
				else
				{
					entry = Toc.Find(id);
				}
				if (entry != null)
				{
					newNode = (_cutNode != null ? _cutNode : FindNode(entry));
					if (newNode != null)
					{
						if (_cutNode != null)
						{
							int oldPos = nodes.IndexOf(newNode);
							// Removing the cut node first shifts later indexes down by one. For
							// example, a cut node at 1 and a target at 4 leave the target at 3.
							if (oldPos != -1 && oldPos < pos)
							{
								--pos;
							}
							newNode.Remove();
							CancelCut();
						}
						else
						{
							newNode = CloneNode(newNode);
						}
					}
				}
				if (newNode != null)
				{
					nodes.Insert(pos, newNode);
				}
			}
			else
			{
				D2HTopic[] topics = D2HTopicCollection.GetTopicsFromClipboard(Project);
				if (topics != null)
				{
					// Each clipboard topic gets a new non-book entry, placed one after another
					// from pos.
					for (int i = 0; i < topics.Length; i++)
					{
						D2HTocEntry entry = Toc.Add(topics[i]);
						entry.IsBook = false;

						newNode = new TreeNode();
						newNode.Tag = entry;
						UpdateNodeInfo(newNode);
						nodes.Insert(pos + i, newNode);
					}
				}
			}

			if (newNode != null)
			{
				SelectedNode = newNode;
				UpdateTopicOrder();
				CustomToc = true;
				RaiseTopicListChangedEvent();
			}
		}

		public void	RebuildToc()
		{
			// Shared projects cannot be rebuilt; without a main form the rebuild runs without
			// asking.
			if (_project != null && _project.IsLoaded && _project.IsShared)
			{
				MessageBox.Show(Properties.Resources.sExclusiveAction,
					Properties.Resources.sApplicationName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning
					);
				return;
			}
			if (MainForm != null)
			{
				DialogResult dr = MainForm.MsgBox(Properties.Resources.sRebuildTocPrompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dr != DialogResult.Yes)
				{
					return;
				}

				using (WaitCursor wC = new WaitCursor(MainForm, Properties.Resources.sRebuildingTOC))
				{
					RebuildTocInternal();
				}
			}
			else
			{
				RebuildTocInternal();
			}
		}

		/// <summary>
		/// Returns list of targets, whose tocs should be set dirty.
		/// </summary>
		/// <param name="project">Project</param>
		/// <returns>List of targets</returns>
		public static List<D2HTarget> GetTargetsToFixDirty(D2HProject project)
		{
			// Collects targets with an automatic TOC that are not dirty yet. RebuildTocInternal
			// takes this list before reloading and clears Dirty on it afterwards, so those targets
			// stay clean; targets already dirty keep their flag.
			List<D2HTarget> targets = new List<D2HTarget>();

			D2HTargetCollection allTargets = project.Targets;
			D2HPropertyCollection properties = project.Properties;

			for (int t = 0; t < allTargets.Count; t++)
			{
				if (!properties.GetCustomToc(allTargets[t]))
				{
					if (!allTargets[t].Dirty)
					{
						targets.Add(allTargets[t]);
					}
				}
			}

			return targets;
		}

		/// <summary>
		/// Sets dirty flag to false on targets specified in argument.
		/// </summary>
		/// <param name="targets">Array of targets to set</param>
		public static void ResetTargetDirty(List<D2HTarget> targets)
		{				
			if (targets != null)
			{
				for (int t = 0; t < targets.Count; t++)
				{
					targets[t].Dirty = false;
				}
			}
		}

		public void RebuildTocInternal()
		{
			if (!Project.IsLoaded)
			{
				return;
			}

			List<D2HTarget> targetsToFixDirty = null;
			bool autoToc = !CustomToc;	// save value before it changes
			if (autoToc)
			{
				targetsToFixDirty = GetTargetsToFixDirty(_project);
			}

			// The whole TOC is emptied and reloaded from the root topics of the document
			// structure.
			Toc.Clear();
			if (!autoToc)
			{
				// if we have custom TOC, commit the deletion to the database
				// so we don't try to reinserting deleted rows
				Project.SaveChanges(false);
			}
			LoadTocEntries(Toc, Project.Documents.Structure.GetRootTopics(), null);
			if (autoToc)
			{
				ResetTargetDirty(targetsToFixDirty);
			}

			// Accepting changes leaves every row Unchanged, so the regenerated TOC is not stored
			// as edits; SetAddedState reverses this on the first manual edit.
			Toc.DataTable.AcceptChanges();
			Populate();

			CustomToc = false;
		}

		public event EventHandler TocStateChanged;
		public event EventHandler TopicListChanged;

		public bool CanMoveNode(TreeNode node)
		{
			// Fake topics and nodes inside fake books follow their owner, so they cannot be moved
			// on their own.
			if (node == null || IsFakeTopic(node) || HasFakeBook(node))
			{
				return false;
			}
			return true;
		}

		public bool	CanMoveNode(TreeNode node, NodeMovementDirection direction)
		{
			if (!CanMoveNode(node))
			{
				return false;
			}
			if (direction == NodeMovementDirection.Up)
			{
				// Moving up is blocked for the second child when the first sibling is a fake topic
				// or sits in a fake book, since the node would pass the fake node.
				TreeNode parent = GetParentCollection(node)[0];
				if (node.Index == 1)
				{
					if (IsFakeTopic(parent) || HasFakeBook(parent))
					{
						return false;
					}
				}
			}
			return true;
		}

		public void MoveNode(TreeNode node, NodeMovementDirection direction)
		{
			if (!CanMoveNode(node, direction))
			{
				return;
			}

			if (IsFakeTopic(node) || HasFakeBook(node))
			{
				node = node.Parent;
			}

			if (!IsAuthorNode(node))
			{
				MainForm.MsgBox(Properties.Resources.sMoveTeamItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			TreeNodeCollection nodes = ((node.Parent == null) ? Nodes : node.Parent.Nodes);
			// The index is taken before Remove, which takes the node out of its collection. Moving
			// A down in [A, B, C] removes it at 0 and inserts it at 1, giving [B, A, C].
			int nodeIndex = (node != null ? node.Index : 0);

			switch(direction)
			{
				case NodeMovementDirection.Up:
					if (!IsAuthorNode(nodes[nodeIndex - 1]))
					{
						MainForm.MsgBox(Properties.Resources.sMoveTeamItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					node.Remove();
					nodes.Insert(nodeIndex - 1, node);
					break;
				case NodeMovementDirection.Down:
					node.Remove();
					nodes.Insert(nodeIndex + 1, node);
					break;
				case NodeMovementDirection.In:				
					// Moving in makes the node the last child of its previous sibling.
					TreeNode newParent = node.PrevNode;
					node.Remove();
					newParent.Nodes.Add(node);
					break;
				case NodeMovementDirection.Out:				
					TreeNode parent = node.Parent;
					nodes = (parent.Parent == null ? Nodes : parent.Parent.Nodes);
					// Moving out places the node right after its parent in the grandparent's
					// collection. This is refused when the parent and the next sibling of the
					// parent both belong to another author.
					if (!IsAuthorNode(node.Parent) && parent.Index < nodes.Count - 1 && !IsAuthorNode(nodes[parent.Index + 1]))
					{
						MainForm.MsgBox(Properties.Resources.sMoveTeamItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					node.Remove();
					nodes.Insert(parent.Index + 1, node);
					break;
			}
			UpdateTopicOrder();
		}

		public void RemoveDeletedTopics()
		{
			// Tree nodes of deleted entries go first, then deleted rows of each automatic
			// target-specific TOC, and of the project TOC when that one is automatic.
			RemoveDeletedTopics(Nodes);
			
			foreach (D2HTarget target in Project.Targets)
			{
				if (!Project.Properties.GetCustomToc(target) && target.OwnToc)
				{
					RemoveDeletedRows(target.Toc);
				}
			}
			
			if (!Project.Properties.GetCustomToc(null))
			{
				RemoveDeletedRows(Project.Toc);
			}

			if (!Project.IsShared)
			{
				DataRowCollection rows = Project.Toc.DataTable.Rows;
				// For a project that is not shared, modified rows with an id below zero are
				// accepted, so they no longer count as pending changes.
				for (int r = rows.Count - 1; r >= 0; --r)
				{
					if (rows[r].RowState == DataRowState.Modified &&
						(int) rows[r]["id"] < 0)
					{
						rows[r].AcceptChanges();
					}
				}
			}
		}

		public void RefreshToc()
		{
			if (!CustomToc)
			{
				RebuildTocInternal();
			}
			else
			{
				UpdateNodes();
			}
		}
		#endregion

		#region Protected
		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			// Editing is cancelled for nodes without an entry and, after a warning, for entries of
			// another author.
			if (!e.CancelEdit && LabelEdit)
			{
				D2HTocEntry entry = (D2HTocEntry)e.Node.Tag;
				if (entry == null)
				{
					e.CancelEdit = true;
				}
				else if (!entry.IsAuthorItem)
				{
					MainForm.MsgBox(Properties.Resources.sEditSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.CancelEdit = true;
				}
			}
			base.OnBeforeLabelEdit (e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			if (Nodes.Count > 0)
			{
				bool notAuthorItem = false;
				if (DraggingNode)
				{
					TreeNode draggingNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
					if (!IsAuthorNode(draggingNode))
					{
						notAuthorItem = true;
					}
				}
				
				// The drop is checked at the node found at the drop target's index within the drop
				// target's collection; a node of another author there, or a dragged node of
				// another author, clears the drag data after a warning.
				int dropIndex = DropTarget.Index;
				TreeNodeCollection dropCollection = DropTarget.Nodes;
				if (dropIndex < dropCollection.Count && !IsAuthorNode(dropCollection[dropIndex]))
				{
					notAuthorItem = true;
				}

				if (notAuthorItem)
				{
					MainForm.MsgBox(Properties.Resources.sMoveTeamItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Data.SetData(null);
				}
			}
			
			base.OnDragDrop(e);
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			TreeNodeTextRender.DrawNodeText(e);
			base.OnDrawNode(e);
		}
		#endregion

		#region Private
		private void TreeView_DoubleClick(object sender, EventArgs e)
		{
			D2HTocEntry entry = SelectedEntry;
			if (entry != null && MainForm != null)
			{
				MainForm.OpenTopic(entry.Topic);
			}
		}

		private void TreeView_AfterCollapseExpand(object sender, TreeViewEventArgs e)
		{
			// Refreshes the icon, whose image key depends on whether the node is expanded.
			UpdateNodeInfo(e.Node);
		}

		private void TreeView_ItemMoved(object sender, TreeViewEventArgs e)
		{
			UpdateTopicOrder();
		}

		private void TreeView_ItemCopied(object sender, TreeViewEventArgs e)
		{
			// A clone with new entries is inserted at the drop position and e.Node is taken out of
			// the tree, so only the copy with its own entries remains.
			TreeNode newNode = CloneNode(e.Node);

			DropTarget.Nodes.Insert(DropTarget.Index, newNode);

			e.Node.Remove();
			SelectedNode = newNode;

			UpdateTopicOrder();
		}

		private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			D2HTocEntry entry = (D2HTocEntry)e.Node.Tag;
			// An empty or unchanged label ends the edit with no change.
			if(string.IsNullOrEmpty(e.Label) || e.Node.Text == e.Label)
			{
				e.CancelEdit = true;
				return;
			}

			if (!CustomToc)
			{
				SetAddedState();
			}
			SelectedTopic = entry.Topic;

			entry.Alias = e.Label;
			UpdateNodeInfo(e.Node);
			// The node and its fake partner share one entry, so both are refreshed after the alias
			// changes.
			if (IsFakeTopic(e.Node) || HasFakeBook(e.Node))
			{
				UpdateNodeInfo(e.Node.Parent);
			}
			else if (IsFakeBook(e.Node) || HasFakeTopic(e.Node))
			{
				UpdateNodeInfo(e.Node.Nodes[0]);
			}											
			CustomToc = true;
			
			// The control's own label is discarded because UpdateNodeInfo already set the text,
			// which may carry an error prefix.
			e.CancelEdit = true;
			Project.SaveChanges(false);
		}

		protected override void OnStartDrag(DragEventArgs e)
		{
			TreeNode draggingNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
			// Fake nodes never start a drag; only their owning node can be dragged.
			if (IsFakeTopic(draggingNode) || HasFakeBook(draggingNode))
			{
				return;
			}
			base.OnStartDrag (e);
		}

		private void TreeView_DragEnter(object sender, DragEventArgs e)
		{
			bool hasTopic = e.Data.GetDataPresent(typeof(D2HTopic)) || e.Data.GetDataPresent(typeof(D2HTopic[]));
			// Tree nodes and topics may be moved or copied; a topic dragged in from outside
			// defaults to Copy.
			AllowedEffect = (e.Data.GetDataPresent(typeof(TreeNode)) || hasTopic ? 
				DragDropEffects.Copy | DragDropEffects.Move : 
				DragDropEffects.None);

			if (!DraggingNode)
			{
				if (hasTopic)
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		private void TreeView_DragDrop(object sender, DragEventArgs e)
		{
			// Node drags inside this tree are left to the base class and come back through
			// ItemMoved or ItemCopied; only drops from outside add entries here.
			if (!DraggingNode)
			{
				D2HTopic[] topics = null;
				if (e.Data.GetDataPresent(typeof(D2HTopic)))
				{
					topics = new D2HTopic[] { e.Data.GetData(typeof(D2HTopic)) as D2HTopic };
				}
				else if (e.Data.GetDataPresent(typeof(D2HTopic[])))
				{
					topics = e.Data.GetData(typeof(D2HTopic[])) as D2HTopic[];
				}

				if (topics == null)
				{
					// As a fallback, a dragged TreeNode whose Tag is a topic is used, such as a
					// node from another tree.
					TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
					if (node != null)
					{
						topics = new D2HTopic[] { node.Tag as D2HTopic };
					}
				}
				
				if (topics != null)
				{
					DropTopics(topics);
					RaiseTopicListChangedEvent();
				}
			}
		}

		/// <summary>
		/// Each dropped topic gets a new entry, inserted one after another from the drop index; the
		/// last one ends up selected.
		/// </summary>
		private void DropTopics(D2HTopic[] topics)
		{
			if (topics != null && topics.Length > 0)
			{
				TreeNode newNode = null;
				for (int i = 0; i < topics.Length; ++i)
				{
					newNode = new TreeNode();
					
					D2HTocEntry entry = Toc.Add(topics[i]);
					newNode.Tag = entry;
					UpdateNodeInfo(newNode);

					DropTarget.Nodes.Insert(DropTarget.Index + i, newNode);
				}

				SelectedNode = newNode;
				UpdateTopicOrder();
			}
		}

		private void TreeView_CheckDropTarget(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node != null)
			{
				D2HTocEntry entry = (D2HTocEntry)e.Node.Tag;
				// Fake nodes can never take a drop.
				if (IsFakeBook(e.Node) || IsFakeTopic(e.Node))
				{
					e.Cancel = true;
					return;
				}

				if (entry.IsBook)
				{
					int dropIndex = DropTarget.Index;
					
					if (dropIndex < 2 && IsFakeBook(e.Node))
					{
						e.Cancel = true;
					}
					else if (dropIndex == 0 && HasFakeTopic(e.Node))
					{
						e.Cancel = true;
					}
					
				}
			}
		}
		private void SaveChanges()
		{
			if (!CustomToc)
			{
				SetAddedState();
			}

			if (Project.HasChanges())
			{
				Project.SaveChanges(false);
				CustomToc = true;
			}
		}

		/// <summary>
		/// Writes the tree's shape back into the entries and saves. Before the first edit of an
		/// automatic TOC the rows are marked Added; afterwards the TOC counts as custom.
		/// </summary>
		private void	UpdateTopicOrder()
		{
			if (!CustomToc)
			{
				SetAddedState();
			}
			bookFound = false;
			UpdateTopicOrder(Nodes, 1);
			Project.SaveChanges(false);
			CustomToc = true;
		}

		private int		UpdateTopicOrder(TreeNodeCollection nodes, int startOrder)
		{
			foreach (TreeNode node in nodes)
			{
				// A fake topic shares its parent's entry; writing links for it would set the
				// entry's Parent to itself.
				if (IsFakeTopic(node))
				{
					continue;
				}

				D2HTocEntry entry = (D2HTocEntry)node.Tag;

				if (node.Parent != null)
				{
					entry.Parent = node.Parent.Tag as D2HTocEntry;
				}
				else
				{
					entry.Parent = null;
				}

				// A previous sibling that is a fake topic is ignored, so the first real child of
				// such a book has no Previous.
				if (node.PrevNode != null && !IsFakeTopic(node.PrevNode))
				{
					entry.Previous = node.PrevNode.Tag as D2HTocEntry;
				}
				else
				{
					entry.Previous = null;
				}

				bool fakeBook = NeedFakeBook(node);
				bool fakeTopic = NeedFakeTopic(node);

				bool realFakeBook = IsFakeBook(node);
				bool realFakeTopic = HasFakeTopic(node);

				// Fake nodes are added or removed to match the WinHelp rules for the node's
				// current place, before its children are walked.
				if (fakeBook && !realFakeBook)
				{
					MakeFakeNode(node);
				}
				else if (fakeTopic && !realFakeTopic)
				{
					MakeFakeNode(node);
				}

				if (!fakeBook && realFakeBook)
				{
					RemoveFakeNode(node);
				}
				else if (!fakeTopic && realFakeTopic)
				{
					RemoveFakeNode(node);
				}
				// A fake book's only child is its fake node, so there is nothing to walk below it.
				if (!IsFakeBook(node))
				{
					startOrder = UpdateTopicOrder(node.Nodes, startOrder);
				}
				// Any non-book node that now has real children becomes a book.
				if (!entry.IsBook && node.Nodes.Count > 0 && !IsFakeBook(node))
				{
					entry.IsBook = true;
					UpdateNodeInfo(node);
				}
			}
			return startOrder;
		}

		/// <summary>
		/// A deep copy: each entry in the subtree is cloned and added to the TOC, so the copy never
		/// shares entries with the source.
		/// </summary>
		private TreeNode CloneNode(TreeNode node)
		{
			TreeNode newNode = new TreeNode();

			D2HTocEntry entry = (D2HTocEntry)node.Tag;
			D2HTocEntry newEntry = entry.Clone();
			Toc.Add(newEntry);

			newNode.Tag = newEntry;
			UpdateNodeInfo(newNode);

			foreach (TreeNode child in node.Nodes)
			{
				newNode.Nodes.Add(CloneNode(child));
			}

			return newNode;
		}

		public TreeNode FindTopicNode(D2HTopic topic)
		{
			return FindTopicNode(Nodes, topic);
		}

		/// <summary>
		/// Depth-first pre-order search that returns the first node whose entry uses the topic.
		/// </summary>
		private TreeNode FindTopicNode(TreeNodeCollection nodes, D2HTopic topic)
		{
			if (topic == null)
			{
				return null;
			}
			
			D2HTocEntry entry = null;
			foreach (TreeNode node in nodes)
			{
				entry = node.Tag as D2HTocEntry;
				if (entry != null && entry.Topic == topic)
				{
					return node;
				}

				TreeNode foundNode = FindTopicNode(node.Nodes, topic);
				if (foundNode != null)
				{
					return foundNode;
				}
			}
			return null;
		}

		private void CancelCut()
		{
			if (_cutNode != null)
			{
				UnmarkCutNode(_cutNode);
				_cutNode = null;
			}
		}
    
		/// <summary>
		/// Cut subtrees are shown in gray text until CancelCut restores the saved color.
		/// </summary>
		private void MarkCutNode(TreeNode node)
		{
			node.ForeColor = SystemColors.GrayText;
			for (int i = 0; i < node.Nodes.Count; ++i)
			{
				MarkCutNode(node.Nodes[i]);
			}
		}
    
		private void UnmarkCutNode(TreeNode node)
		{
			node.ForeColor = _cutNodeColor;
			for (int i = 0; i < node.Nodes.Count; ++i)
			{
				UnmarkCutNode(node.Nodes[i]);
			}
		}

		public enum NodeMovementDirection
		{
			Up,
			Down,
			In,
			Out,
		}

		/// <summary>
		/// Builds entries from the document structure, linking Parent and Previous in sibling
		/// order. A topic is taken only when it has structure children or its own style is missing
		/// or lacks ExplicitAccess; a skipped topic's children are skipped too. A parent becomes a
		/// book once at least one child was added.
		/// </summary>
		public static void LoadTocEntries(D2HToc toc, List<D2HTopicStructureEntry> topics, D2HTocEntry parent)
		{
			if (topics == null || topics.Count == 0)
			{
				return;
			}

			D2HTocEntry prevSibling = null;
			foreach (D2HTopicStructureEntry topicEntry in topics)
			{
				D2HTopic topic = topicEntry.Topic;
				D2HStyle topicStyle = topic.Style;
				D2HStyle docStyle = topic.DocumentStyle;
				if (docStyle != null && docStyle.Level < 10)// remove also topics which are not in this target
				{
					List<D2HTopicStructureEntry> children = topic.GetStructureChildren();

					if (children.Count > 0 || topicStyle == null || !topicStyle.ExplicitAccess)
					{
						D2HTocEntry newEntry = toc.Add(topic);
						newEntry.Parent = parent;
						newEntry.Previous = prevSibling;
						prevSibling = newEntry;

						LoadTocEntries(toc, children, newEntry);
					}
				}
			}

			if (parent != null && prevSibling != null)
			{
				parent.IsBook = true;
			}
		}

		/// <summary>
		/// Rows left Unchanged after an automatic rebuild would not be written, so they are flagged
		/// Added and saved; shared projects are skipped.
		/// </summary>
		private void SetAddedState()
		{
			// for user toc, so structure changes are actually saved
			if (Project.IsShared)
			{
				return;
			}
			for (int i = 0; i < Toc.Count; ++i)
			{
				if (Toc[i].DataRow.RowState == DataRowState.Unchanged)
				{
					Toc[i].DataRow.SetAdded();
				}
			}
			Project.SaveChanges(false);
		}

		private void RaiseTocStateChangedEvent()
		{
			if (TocStateChanged != null)
			{
				TocStateChanged(this, EventArgs.Empty);
			}
		}
		
		private void RaiseTopicListChangedEvent()
		{
			if (TopicListChanged != null)
			{
				TopicListChanged(this, EventArgs.Empty);
			}
		}

		private void AddNode(D2HTocEntry entry, TreeNodeCollection nodes)
		{
			TreeNode node = new TreeNode();
			// The node joins its collection before the fake checks because NeedFakeBook reads
			// node.Parent and node.Index, which are only set for an attached node.
			nodes.Add(node);
			node.Tag = entry;
			if (NeedFakeBook(node) || NeedFakeTopic(node))
			{
				MakeFakeNode(node);
			}
			UpdateNodeInfo(node);

			TreeNodeCollection childNodes = node.Nodes;
			D2HTocEntry child = Toc.GetChild(entry);
			while (child != null)
			{
				// Real children are appended after any fake topic, which MakeFakeNode put at index
				// 0.
				AddNode(child, childNodes);
				child = Toc.GetNext(child);
			}
		}

		private void UpdateNodes(TreeNodeCollection nodes)
		{
			for (int i = 0; i < nodes.Count; ++i)
			{
				// Children are refreshed before their parent.
				UpdateNodes(nodes[i].Nodes);
				UpdateNodeInfo(nodes[i]);
			}
		}

		/// <summary>
		/// For the WinHelp layout, a fake node is a first child that carries the same entry as its
		/// parent. The fake node checks below work only by comparing Tag references, so the Tag
		/// must be the very same entry object.
		/// </summary>
		private void MakeFakeNode(TreeNode node)
		{
			TreeNode newNode = new TreeNode();

			newNode.Tag = node.Tag;
			node.Nodes.Insert(0, newNode);

			UpdateNodeInfo(newNode);
			UpdateNodeInfo(node);
		}

		private void RemoveFakeNode(TreeNode node)
		{
			// Only a first child that shares the node's entry is removed; other children stay.
			if (node.Nodes.Count > 0 && node.Nodes[0].Tag == node.Tag)
			{
				node.Nodes[0].Remove();
				UpdateNodeInfo(node);
			}
		}

		/// <summary>
		/// This decides whether a top-level non-book entry should be wrapped in a fake book. That
		/// applies only to WinHelp, and only once some earlier top-level entry is a book.
		/// bookFound is cached across calls and is cleared by Populate and UpdateTopicOrder. Once
		/// it is set, every later top-level non-book needs a fake book without rescanning.
		/// </summary>
		private bool NeedFakeBook(TreeNode node)
		{
			if (node.Parent == null &&
				_project.ActiveTarget.Type == TargetType.WinHelp)
			{
				D2HTocEntry nodeEntry = (D2HTocEntry)node.Tag;
				if (!nodeEntry.IsBook)
				{
					if (!bookFound)
					{
						for (int i = node.Index, j = 0; j < i; ++j)
						{
							if (((D2HTocEntry)Nodes[j].Tag).IsBook)
							{
								bookFound = true;
								break;
							}
						}
					}
					if (bookFound)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A WinHelp book whose topic is not ContentsOnly in either its own style or its document
		/// style needs a fake topic as its first child. A book that already has one still reports
		/// true, so callers compare the result with HasFakeTopic.
		/// </summary>
		private bool NeedFakeTopic(TreeNode node)
		{
			bool topicIsBook = false;
			if (_project.ActiveTarget.Type == TargetType.WinHelp)
			{
				D2HTocEntry nodeEntry = (D2HTocEntry)node.Tag;
				if (nodeEntry.Topic != null && nodeEntry.IsBook)
				{
					D2HTopic topic = nodeEntry.Topic;
					bool contentsOnly = false;
					if (topic.Style != null)
					{
						contentsOnly = topic.Style.ContentsOnly;
					}
					if (topic.DocumentStyle != null)
					{
						contentsOnly |= topic.DocumentStyle.ContentsOnly;
					}
					if (!contentsOnly)
					{
						topicIsBook = true;
					}
				}
			}
			if (topicIsBook)
			{
				if (node.Nodes.Count == 0 || node.Tag == node.Nodes[0].Tag)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A WinHelp non-book node whose single child shares its entry. For example, a top-level
		/// topic T that follows a book shows as T holding one child T.
		/// </summary>
		private bool IsFakeBook(TreeNode node)
		{
			if (node == null)
			{
				return false;
			}
			if (_project.ActiveTarget.Type == TargetType.WinHelp && node.Nodes.Count == 1)
			{
				D2HTocEntry entry = (D2HTocEntry)node.Tag;
				return !entry.IsBook && node.Tag == node.Nodes[0].Tag;
			}
			return false;
		}

		/// <summary>
		/// A WinHelp node whose entry is a book and equals its parent's entry, i.e. the book's own
		/// topic shown as its first child.
		/// </summary>
		private bool IsFakeTopic(TreeNode node)
		{
			if (node == null)
			{
				return false;
			}
			if (_project.ActiveTarget.Type == TargetType.WinHelp && node.Parent != null)
			{
				D2HTocEntry entry = (D2HTocEntry)node.Tag;
				return entry.IsBook && node.Tag == node.Parent.Tag;
			}
			return false;
		}

		private bool HasFakeTopic(TreeNode node)
		{
			if (node == null)
			{
				return false;
			}
			return (node.Nodes.Count > 0 && IsFakeTopic(node.Nodes[0]));
		}

		private bool HasFakeBook(TreeNode node)
		{
			if (node == null)
			{
				return false;
			}
			// True for the fake child that sits inside a fake book.
			return (node.Parent != null && IsFakeBook(node.Parent));
		}

		private void RemoveDeletedTopics(TreeNodeCollection nodes)
		{
			// Nodes are collected first and removed afterwards, in reverse, so the collection is
			// not changed while it is being enumerated.
			List<TreeNode> deletedNodes = new List<TreeNode>();

			foreach (TreeNode node in nodes)
			{
				RemoveDeletedTopics(node.Nodes);

				D2HTocEntry entry = (D2HTocEntry)node.Tag;
				if (entry.IsDeleted)
				{
					deletedNodes.Add(node);
				}
			}

			for (int i = deletedNodes.Count - 1; i >= 0; --i)
			{
				deletedNodes[i].Remove();
			}
		}

		private void RemoveDeletedRows(D2HToc toc)
		{
			// Walks backwards so a removal does not shift entries not yet visited; a row is taken
			// out of the DataTable only if it is still there.
			for (int i = toc.Count - 1; i >= 0; --i)
			{
				if (toc[i].IsDeleted)
				{
					if (toc.DataTable.Rows.IndexOf(toc[i].DataRow) != -1)
					{
						toc.DataTable.Rows.Remove(toc[i].DataRow);
					}
					toc.Remove(toc[i]);
				}
			}
		}

		private bool IsAuthorNode(TreeNode node)
		{
			// A null node or a node without an entry counts as the author's, so a missing
			// neighbour never blocks a move.
			return (node == null || !(node.Tag is D2HTocEntry) || ((D2HTocEntry)node.Tag).IsAuthorItem);
		}

		#endregion
	}
}
