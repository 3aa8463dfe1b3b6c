using System;
using System.Collections;
using System.Collections.Generic;

using C1.D2H.XmlSource.Import.DOM;


namespace C1.D2H.XmlSource.Import.Convertors
{
	// import/update procedure:
	// 1) delete/refresh project`s <imported> objects (if object don`t present in import source)
	// 2) clone import source object`s IF they don`t present in table (sets)
	// 3) setup properties in cloned objects
	// 4) sort topics
	internal class ProjectToProjectImporter
	{
		public ProjectToProjectImporter()
		{
		}

		private object GetTargetObject(object sourceObject)
		{
			if (sourceObject == null)
				return null;
			// Null for a source that was never mapped.
			return _targetsBySource[sourceObject];
		}
		// returns reference owners ( topic or D2HGroup)
		// if the D2HKeyword has child keywords - then the childkeyword is also owner
		private ICollection GetReferenceOwners(object theObject)
		{
			ArrayList list = new ArrayList();

			if (theObject is D2HTopic)
			{
				D2HTopic topic = theObject as D2HTopic;
				foreach (D2HKeyword keyword in topic.Project.Keywords)
				{
					if (keyword.Index.ContainsTopic(topic))
						list.Add(keyword);
				}

				foreach (D2HGroup group in topic.Project.Groups)
				{
					if (group.Index.ContainsTopic(topic))
						list.Add(group);
				}
			}

			else if (theObject is D2HKeyword)
			{
				D2HKeyword keyw = theObject as D2HKeyword;
				list.AddRange(keyw.Childrens);
			}

			return list;
		}
		// deletes/refreshes from target project objects whose "Imported" = import
		// foreach import !
		private void ClearImported(D2HProject project, D2HProject importedProject, int import)
		{
			// The table is filled from the import source, so target objects whose import mark and
			// XmlId still appear there are kept.
			D2HImportedTable table = new D2HImportedTable();
			table.Fill(importedProject, import);

			ArrayList objsToDelete = new ArrayList();
			objsToDelete.AddRange(project.AllTopics);
			objsToDelete.AddRange(project.Keywords);
			objsToDelete.AddRange(project.Groups);

			// remove from deletion list objects that present in the import source
			for (int i = objsToDelete.Count-1; i >=0; i--)
			{
				D2HObject obj	= objsToDelete[i] as D2HObject;
				bool	remove	= false;

				if (obj is ID2HImported)
				{
					ID2HImported importedObj = obj as ID2HImported;
					remove |= table.Contains(importedObj.GetType(), importedObj.Imported, importedObj.XmlId);
					// object not imported with specified id
					remove |= (importedObj.Imported != import);				
				}
				
				if (obj is D2HGroup)
				{
					D2HGroup group	= obj as D2HGroup;
					// User-made groups are never deleted.
					remove |= !group.Auto;									// user defined group always exist
				}

				if (remove)
					objsToDelete.RemoveAt(i);
			}

			// expand deletion list: add object references accross collections
			int count;
			// Repeat until nothing changes, because keeping one object can keep the objects it
			// references.
			do
			{
				count	= objsToDelete.Count;
				for (int i = objsToDelete.Count-1; i >= 0; --i)
				{
					ICollection owners = GetReferenceOwners(objsToDelete[i]);	// topics, keywords, groups
					if (owners != null)
					{
						foreach (object owner in owners)
						{
							if (owner == null)
								continue;
							if (!objsToDelete.Contains(owner))
							{
								// Auto groups don't keep a topic, since their index is rebuilt in
								// SetProperties.
								if (owner is D2HGroup && (owner as D2HGroup).Auto)
									continue;	// don`t delete auto group, they will be refreshed

								objsToDelete.RemoveAt(i);
								break;
							}
						}
					}
				}
			}while (count != objsToDelete.Count);

			// clear project property
			foreach (D2HObject obj in objsToDelete)
				obj.Project = null;

			// remove toc entries
			objsToDelete.Clear();
			// Contents entries are dropped when their topic belongs to this import, whether or not
			// the topic itself was kept.
			for (int i = 0; i < project.Toc.Count; ++i)
			{
				D2HTocEntry entry	= project.Toc[i] as D2HTocEntry;
				D2HTopic	topic	= entry.Topic;
				if (topic != null && topic.Imported == import)
					objsToDelete.Add(entry);
			}

			foreach (D2HTocEntry entry in objsToDelete)
				entry.Project = null;
		}

		// clone objects that not present in project (present target table)
		// work for specified <import>
		private void CloneObjects(D2HProject targetProject, ICollection[] importCollections, int import)
		{
			D2HImportedTable table = new D2HImportedTable();
			table.Fill(targetProject, import);

			foreach (ICollection collection in importCollections)
			{
				foreach (ID2HImported obj in collection)
				{
					// import if needed 
					if (!_targetsBySource.ContainsKey(obj))
					{
						// The target is matched first by import mark and XmlId; a group not found
						// that way is matched by name, and a keyword by LongName.
						D2HObject target	= table.Find(obj.GetType(), obj.Imported, obj.XmlId) as D2HObject;		// check in table

						if (target == null && obj is D2HGroup)
						{
							D2HGroup group	= obj as D2HGroup;								// special test for groups, not importable groups are auto

							if (group is D2HKeyword)
							{
								string[] longName	= (group as D2HKeyword).LongName;		// leaf to root: FindKeyword wants root to leaf
								Array.Reverse(longName);
								target = targetProject.FindKeyword(longName);
							}
							else
								target = targetProject.FindGroup(group.Name);
						}

						if (target == null && obj is ICloneable)							// not in the table and cloneable
							target	= (obj as ICloneable).Clone() as D2HObject;				// => create new object

						if (target != null)
							target.Project	= targetProject;

						// A null target is still recorded, so the object is not looked up again.
						_targetsBySource.Add(obj, target);
					}
				}
			}
		}

		// setup properties in cloned objects
		private void SetProperties(ICollection[] importCollections, D2HDocument ownerDoc)
		{
			// Reverse map, used to tell which source topic a target index entry came from.
			Hashtable sourcesByTarget	= new Hashtable();						// source by target (target collection = importProject.Childrens)
			foreach (DictionaryEntry entry in _targetsBySource)
				if (entry.Value != null)
					sourcesByTarget.Add(entry.Value, entry.Key);

			foreach (ICollection collection in importCollections)
			{
				foreach (D2HObject obj in collection)
				{
					// TOPICS
					if (obj is D2HTopic)
					{
						D2HTopic topic	= obj as D2HTopic;
						D2HTopic target = GetTargetObject(topic) as D2HTopic;
						if (target != null)
						{
							// The parent is set before the style, because the style depends on
							// Level.
							target.Parent			= GetTargetObject(topic.Parent) as D2HTopic;
							target.Document			= ownerDoc;
							target.Style			= FindStyleForTopic(target);
							target.Title			= topic.Title;
							target.AsciiName		= topic.AsciiName;
							target.AsciiNameAuto	= topic.AsciiNameAuto;
							target.Contentfile		= topic.Contentfile;
							target.Url				= topic.Url;
							target.UrlAuto			= topic.UrlAuto;
							target.Guid				= topic.Guid;
						}
					}

					// GROUPS
					else if (obj is D2HGroup)
					{
						D2HGroup group			= obj as D2HGroup;
						D2HGroup targetGroup	= GetTargetObject(group) as D2HGroup;

						if (targetGroup != null && targetGroup.Auto)					// non-auto are not imported
						{
							// set PARENT and CHILDRENS
							if (targetGroup is D2HKeyword)
							{
								D2HKeyword keyword	= group as D2HKeyword;
								D2HKeyword targetKeyword = targetGroup as D2HKeyword;
								
								if (targetKeyword == null)
									continue;

								targetKeyword.Parent	= GetTargetObject(keyword.Parent) as D2HKeyword;
							}
							
							// merge ref topics (add new, remove deleted)

							// remove deleted: 
							for (int i = targetGroup.Index.Count - 1; i >= 0; i--)
							{
								D2HIndexEntry entry		= targetGroup.Index[i];
								D2HTopic sourceTopic	= sourcesByTarget[entry.Topic] as D2HTopic;

								// An entry whose topic came from outside this import has no source
								// topic here, so it is removed as well.
								if (!group.Index.ContainsTopic(sourceTopic))
									targetGroup.Index.Remove(entry.Topic);
							}

							// append new
							foreach (D2HIndexEntry entry in group.Index)
							{
								D2HTopic target = GetTargetObject(entry.Topic) as D2HTopic;
								if (!targetGroup.Index.ContainsTopic(target))
									targetGroup.Index.Add(target);
							}
						}
					}

					// TOCENTRIES
					else if (obj is D2HTocEntry)
					{
						D2HTocEntry entry			= obj as D2HTocEntry;
						D2HTocEntry targetEntry		= GetTargetObject(entry) as D2HTocEntry;
						if (targetEntry != null)
						{
							targetEntry.Parent		= GetTargetObject(entry.Parent) as D2HTocEntry;
							targetEntry.Topic		= GetTargetObject(entry.Topic) as D2HTopic;
						}
					}
				}
			}
		}

		// only if project`s topics count less or equal to the import source`s topics count
		private void SetTopicOrders(D2HProject importedProject)
		{
			foreach (D2HTopic topic in importedProject.AllTopics)
			{
				D2HTopic target	= _targetsBySource[topic] as D2HTopic;
				int order		= topic.OrderInParent;

				if (target.Parent != null && order < target.Parent.Childrens.Count && order >= 0)
					target.OrderInParent = topic.OrderInParent;
			}
		}

		// sorts styles by level and match with styleNames (selected styles names)
		// from the table is selected the only style with specific level 
		private void MakeTopicsStyleTable(D2HProject project, string[] styleNames)
		{
			_topicStylesByLevel.Clear();
			
			// sort styles by level and by matching styleName
			List<D2HStyle> list = new List<D2HStyle>();
			foreach(D2HStyle style in project.Styles)
				list.Add(style);

			Hashtable styleNamesDict = new Hashtable();
			if (styleNames != null && styleNames.Length > 0)
			{
				foreach (string name in styleNames)
				{
					// avoid styleNames duplication 
					// (there are 2 opportunities to get equals in the hash table = 
					// more time to get values in the comparer)

					// .Add() fails if key exists
					if (!styleNamesDict.ContainsKey(name))
						styleNamesDict.Add(name, null);	
				}
			}

			Comparison<D2HStyle> comp =
				delegate(D2HStyle x, D2HStyle y)
				{
					// [x<y]: x.Level<y.Level => [x<y]
					int res = Comparer.DefaultInvariant.Compare(x.Level, y.Level);
					if (res != 0)
						return res;

					bool hasX = styleNamesDict.ContainsKey(x.Name);
					bool hasY = styleNamesDict.ContainsKey(y.Name);

					// has names[x] == has names[y]
					if (hasY == hasX)
						return 0;

					// [x<y]: has names[x] and !has names[y]
					if (hasX)
						return -1;

					// [x>y]: !has names[x] and has names[y]
					return 1;
				};

			list.Sort(comp);
			// the "source" styles are sorted and in the <list>
			
			// copy, skip <level>
			int level = -1;
			foreach (D2HStyle style in list)
			{
				if (level < style.Level)
				{
					level = style.Level;
					// The level rises with each new entry, so the list needs no duplicate check.
					_topicStylesByLevel.Add(level, style);
				}
			}
		}
		// finds the D2HStyle for topic work looking by "topic level <-> style level"
		private D2HStyle FindStyleForTopic(D2HTopic topic)
		{
			int level = topic.Level;
			// Null when no style exists for that level.
			if (_topicStylesByLevel.ContainsKey(level))
				return _topicStylesByLevel[level] as D2HStyle;

			return null;
		}

		#region Import

		// Import procedure:
		// 1. clear target project objects imported from project = <imported>
		// 2. clone import source objects not present in (import) table and to the <project>
		// 3. set/update properties in all imported objects (references to other objects)
		// 4. sort/resort topics (matching the source orders)
		// <styleNames> used for sort project`s styles
		public void Import(D2HProject project, D2HProject importedProject, int imported, D2HDocument ownerDoc, string[] styleNames)
		{	
			// 0
			MakeTopicsStyleTable(project, styleNames);

			// check for <project> and <importedProject> is null
			#region check for <project> and <importedProject> is null

			if (project == null)
				throw new ArgumentNullException("project");
			if (importedProject == null)
				throw new ArgumentNullException("importedProject");
			if (ownerDoc != null && ownerDoc.Project != project)
				throw new ArgumentException("The 'ownerDoc' argument's Project property must be equal to the 'project' argument", "ownerDoc");
			#endregion

			// clear variables
			_targetsBySource.Clear();

			// 1
			ClearImported(project, importedProject, imported);

			// 2
			ICollection[] collections = new ICollection[]{importedProject.AllTopics, importedProject.Keywords, importedProject.Groups}; 
			CloneObjects(project, collections, imported);							// sets, IF OBJECTS not imported

			// 3
			SetProperties(collections, ownerDoc);

			// 4
			SetTopicOrders(importedProject);
		}
		#endregion

		private Hashtable		_targetsBySource	= new Hashtable();			// target by source, ICollection = source.Childrens

		// <int = D2HTopic.Level> = D2HStyle
		Dictionary<int, D2HStyle> _topicStylesByLevel	= new Dictionary<int,D2HStyle>();
	}
}
