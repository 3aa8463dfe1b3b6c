/*
 * Keeps per-type lists of the topics, keywords, groups, styles, documents and TOC entries that
 * belong to a project. It also keeps lookup tables for styles by ID, root keywords by name and
 * groups by name. Objects enter and leave the lists through OnProjectChanged. It is reached from
 * OnObjectEnterToProject when an object joins, and from the object's ProjectChanged event when it
 * leaves. OnKeywordParentChanged and OnTopicParentChanged keep the root keyword index and the root
 * topic list current. Each list is exposed through one cached D2HObjectCollection wrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace C1.D2H.XmlSource.Import.DOM
{
    /// <summary>
    /// Represents the collections of objects that belong to a project.
    /// </summary>
    public class D2HProject
    {
        ArrayList _rootTopics;

        ArrayList _topics;

        ArrayList _keywords;

        ArrayList _groups;

        ArrayList _styles;

        ArrayList _documents;

        ArrayList _tocs;

        Hashtable _stylesByID = new Hashtable();

        Hashtable _keywordsByName;

        Hashtable _groupsByName;

        /// <summary>
        /// Keyed by exact runtime type, so a keyword goes into the keyword list and never into the
        /// group list. An instance of any type not registered here is ignored.
        /// </summary>
        Hashtable _collectionsByType;

        /// <summary>
        /// Maps each inner list to its single public wrapper, so repeated property reads return the
        /// same collection object.
        /// </summary>
        Hashtable _publicCollectionsByCollection = new Hashtable();

        public D2HProject()
        {
            _documents = new ArrayList();
            _rootTopics = new ArrayList();
            _topics = new ArrayList();
            _keywords = new ArrayList();
            _groups = new ArrayList();
            _styles = new ArrayList();
            _tocs = new ArrayList();
            _keywordsByName = new Hashtable();
            _groupsByName = new Hashtable();

            _collectionsByType = new Hashtable(5);
            _collectionsByType.Add(typeof(D2HTopic), _topics);
            _collectionsByType.Add(typeof(D2HKeyword), _keywords);
            _collectionsByType.Add(typeof(D2HGroup), _groups);
            _collectionsByType.Add(typeof(D2HDocument), _documents);
            _collectionsByType.Add(typeof(D2HStyle), _styles);
            _collectionsByType.Add(typeof(D2HTocEntry), _tocs);
        }

        D2HObjectCollection GetCollection(ArrayList innerList)
        {
            D2HObjectCollection doc = _publicCollectionsByCollection[innerList] as D2HObjectCollection;

            if (doc != null)
                return doc;

            doc = new D2HObjectCollection(innerList);
            _publicCollectionsByCollection.Add(innerList, doc);

            return doc;
        }

        /// <summary>
        /// Handles both entry and exit. The object's current Project decides which one applies, and
        /// the Contains check makes repeated calls harmless.
        /// </summary>
        void OnProjectChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;


            ArrayList arr = _collectionsByType[sender.GetType()] as ArrayList;

            if (arr == null)
                return;

            //Either move the object into this project or remove it.
            D2HObject obj = sender as D2HObject;
            bool exist = arr.Contains(obj);

            if (obj.Project == this )
            {
                if (exist)
                    return;

                //Add
                arr.Add(obj); obj.ProjectChanged += new EventHandler(OnProjectChanged);

                if (obj is D2HTopic)
                {
                    OnTopicParentChanged(obj as D2HTopic);
                }

                if (obj is D2HStyle)
                {
                    D2HStyle s = obj as D2HStyle;
                    // A second style whose ID is already indexed stays in the list but not in the
                    // lookup, so FindStyleByID returns the first one.
                    if (!_stylesByID.ContainsKey(s.ID))
                        _stylesByID.Add(s.ID, s);
                }
                else if (obj is D2HGroup)
                {
                    D2HGroup g = obj as D2HGroup;

                    if (g is D2HKeyword)
                    {
                        D2HKeyword k = g as D2HKeyword;
                        k.ParentChanged += OnKeywordParentChanged;

                        // Only root keywords are indexed by name; child keywords are reached
                        // through FindChildren.
                        if (k.Parent == null)
                        {
                            if (_keywordsByName.ContainsKey(k.Name))
                                throw new Exception(String.Format("Keyword '{0}' already exists", k.FullName));

                            _keywordsByName.Add(k.Name, k);
                        }
                    }
                    else
                    {
                        if (_groupsByName.ContainsKey(g.Name))
                            throw new Exception(String.Format("Group '{0}' already exists", g.Name));

                        _groupsByName.Add(g.Name, g);
                    }
                }
            }
            else
            {
                if (!exist)
                    return;

                //Remove
                arr.Remove(obj);
                // A new delegate for the same method and target compares equal, so this removes
                // the earlier subscription.
                obj.ProjectChanged -= new EventHandler(OnProjectChanged);

                if (obj is D2HTopic)
                {
                    OnTopicParentChanged(obj as D2HTopic);
                }

                if (obj is D2HStyle)
                {
                    D2HStyle s = obj as D2HStyle;
                    if (_stylesByID.ContainsKey(s.ID))
                        _stylesByID.Remove(s.ID);
                }
                else if (obj is D2HGroup)
                {
                    D2HGroup g = obj as D2HGroup;

                    if (g is D2HKeyword)
                    {
                        D2HKeyword k = g as D2HKeyword;

                        // The comparison is by reference, so a different keyword registered under
                        // the same name stays indexed.
                        if (_keywordsByName[k.Name] == k)
                            _keywordsByName.Remove(k.Name);

                        k.ParentChanged -= OnKeywordParentChanged;
                    }
                    else
                    {
                        if (_groupsByName.ContainsKey(g.Name))
                            _groupsByName.Remove(g.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the name index limited to root keywords. Gaining a parent removes the keyword's
        /// entry; losing one adds it back unless another keyword already has that name.
        /// </summary>
        void OnKeywordParentChanged(object sender, EventArgs e)
        {
            D2HKeyword k = sender as D2HKeyword;

            if (k.Parent != null && _keywordsByName[k.Name] == k)
            {
                _keywordsByName.Remove(k.Name);
            }
            else if (k.Parent == null && !_keywordsByName.ContainsKey(k.Name))
            {
                _keywordsByName.Add(k.Name, k);
            }
        }                

        public D2HObjectCollection RootTopics
        {
            get
            {
                return GetCollection(_rootTopics);
            }
        }

        public D2HObjectCollection AllTopics
        {
            get
            {
                return GetCollection(_topics);
            }
        }

        public D2HObjectCollection Keywords
        {
            get
            {
                return GetCollection(_keywords);
            }
        }

        public D2HObjectCollection Groups
        {
            get
            {
                return GetCollection(_groups);
            }
        }

        public D2HObjectCollection Styles
        {
            get
            {
                return GetCollection(_styles);
            }
        }

        public D2HObjectCollection Documents
        {
            get
            {
                return GetCollection(_documents);
            }
        }

        public D2HObjectCollection Toc
        {
            get
            {
                return GetCollection(_tocs);
            }
        }

        internal void OnObjectEnterToProject(D2HObject newObject)
        {
            OnProjectChanged(newObject, null);
        }

        internal void OnTopicParentChanged(D2HTopic topic)
        {
            // A topic is a root only while it has no parent and still belongs to this project. The
            // Contains checks mean repeated calls change nothing.
            if (topic.Parent != null || topic.Project != this  )
            {
                //No longer root
                if (_rootTopics.Contains(topic))
                {
                    _rootTopics.Remove(topic);
                }
            }
            else
            {
                //Got root topic
                if (!_rootTopics.Contains(topic))
                {
                    _rootTopics.Add(topic);
                }
            }
        }

        /// <summary>
        /// Swaps the topic with the one at the target index instead of inserting it. For example,
        /// with roots A, B, C, ordering C to 0 gives C, B, A. A topic that has a parent is
        /// rejected.
        /// </summary>
        internal void SetRootTopicOrder(D2HTopic topic, int order)
        {
            if (topic.Parent != null)
                throw new ArgumentException();

            int oldOrder = _rootTopics.IndexOf(topic);

            if (oldOrder == order)
                return;

            _rootTopics[oldOrder] = _rootTopics[order];
            _rootTopics[order] = topic;
        }

        public D2HStyle FindStyleByID(int id)
        {
            return _stylesByID[id] as D2HStyle;
        }

        /// <summary>
        /// The first name is looked up among the root keywords, and each later name among the
        /// previous keyword's children. For example, ("a", "b") finds child b of root a. An empty
        /// list, or any segment that is missing or null at the root, gives null.
        /// </summary>
        public D2HKeyword FindKeyword(params string[] longName)
        {
            if (longName == null || longName.Length == 0)
                return null;

            D2HKeyword targetKeyword = null;

            foreach (string s in longName)
            {
                if (targetKeyword == null)
                {
                    if (s != null)
                        targetKeyword = _keywordsByName[s] as D2HKeyword;
                }
                else
                {
                    targetKeyword = targetKeyword.FindChildren(s);
                }

                if (targetKeyword == null)
                    break;
            }

            return targetKeyword;
        }

        public D2HGroup FindGroup(string name)
        {
            if (name == null)
                return null;

            return _groupsByName[name] as D2HGroup;                
        }
    }
}
