/*
 * Keeps a bindable list of wrapper objects in step with the rows of one project data table. Each
 * item wraps a SmartDataRow, and adding or removing through the list also inserts the row into the
 * table or deletes it, while Fill rebuilds the list from a table query without touching the table.
 * Unless tracking is off, list insertions and removals are handed to the project's Rejecter, and
 * the IRejectable methods put them back without further table changes. Export writes the
 * collection's properties and then its items in sorted order; import reads an element named for
 * the runtime type and matches each child to an existing item through FindByName. Sorting reorders
 * only the list, either by a property or back to the table's default view order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace DocToHelpUI
{
    /// <summary>
    /// T needs a parameterless constructor because GetWrapper and AddNewItem create wrappers with
    /// new T() and then attach the row.
    /// </summary>
    public class D2HCollection<T> : BindingList<T>, IRejectable where T : DataRowWrapper, new()
    {
        protected D2HProject _project;
        /// <summary>
        /// Stays null when the table name is null, empty or not in the project, and the other
        /// members use it without checks, so a derived class must set it before filling or finding.
        /// </summary>
        protected SmartDataTable _dt;

        // A collection whose table the derived class sets (a filtered part of a project table).
        public D2HCollection(D2HProject project)
            : this(project, null)
        {}

        public D2HCollection(D2HProject project, string tableName)
            : this(project, tableName, true)
        {}

        /// <summary>
        /// When false, AddToList and RemoveFromList change the list without handing anything to the
        /// project's Rejecter.
        /// </summary>
        protected bool _trackChanges = true;

        public D2HCollection(D2HProject project, string tableName, bool fill)
        {
            _project = project;

            if ((tableName != null) && (tableName != String.Empty) && (project.Tables.Contains(tableName)))
            {
                _dt = (SmartDataTable)project.Tables[tableName];

                // Fill is called here with no filter, no index and no default sort.
                if (fill)
                    Fill(null, null, false);
            }
        }

        protected void Fill(string filterFormat, object filterValue, bool useIndex)
        {
            Fill(filterFormat, new object[] { filterValue }, useIndex);
        }

        protected void Fill(string filterFormat, object[] filterValues, bool useIndex)
        {
            Fill(filterFormat, filterValues, useIndex, false);
        }

        protected void Fill(string filterFormat, object[] filterValues, bool useIndex, bool useDefaultSort)
        {
            // Events are off during the rebuild, and base.ClearItems and base.InsertItem skip this
            // class's overrides, so no table rows are deleted or inserted again and nothing
            // reaches the Rejecter.
            RaiseListChangedEvents = false;

            base.ClearItems();

            int i = 0;
            foreach (SmartDataRow row in _dt.GetRows(filterFormat, filterValues, useIndex, useDefaultSort))
                base.InsertItem(i++, GetWrapper(row));

            RaiseListChangedEvents = true;
        }

        [Browsable(false)]
        public D2HProject Project
        {
            get { return _project; }
        }

        [Browsable(false)]
        public SmartDataTable DataTable
        {
            get { return _dt; }
        }

        /// <summary>
        /// Looks the row up by the table's primary key; the wrapper returned need not be in this
        /// list when Fill used a filter.
        /// </summary>
        public T Find(object key)
        {
            SmartDataRow row = (SmartDataRow)_dt.Rows.Find(key);

            if (row == null)
                return null;

            return GetWrapper(row);
        }

        /// <summary>
        /// Returns the wrapper for the first row GetRows gives with the index on and no default
        /// sort, or null when no row matches.
        /// </summary>
        public T Find(string filterFormat, params object[] values)
        {
            SmartDataRow[] rows = _dt.GetRows(filterFormat, values, true, false);

            if (rows.Length > 0)
                return GetWrapper(rows[0]);

            return null;
        }

        public T[] FindAll(string filterFormat, params object[] values)
        {
            return FindAll(filterFormat, values, true);
        }

        public T[] FindAll(string filterFormat, object[] values, bool useIndex)
        {
            SmartDataRow[] rows = _dt.GetRows(filterFormat, values, useIndex, false);
            T[] wrappers = new T[rows.Length];

            for (int i = 0; i < rows.Length; i++)
                wrappers[i] = GetWrapper(rows[i]);

            return wrappers;
        }

        /// <summary>
        /// Reuses the wrapper already stored on the row when it is a T, so repeated lookups of one
        /// row give the same object; otherwise a new T is attached to the row.
        /// </summary>
        protected T GetWrapper(SmartDataRow row)
        {
            T item = row.Wrapper as T;

            if (item == null)
            {
                item = new T();
                item.DataRow = row;
            }

            return item;
        }

        public virtual bool Delete(T item)
        {
            return Delete(item, false);
        }

        /// <summary>
        /// RemoveFromList(int) uses base.RemoveItem, which does not delete the row, so the row is
        /// deleted here with the extender flag the caller chose; an item not in the list gives
        /// false and nothing changes.
        /// </summary>
        public virtual bool Delete(T item, bool withExtender)
        {
            int index = IndexOf(item);

            if (index == -1)
                return false;

            RemoveFromList(index);

            item.Delete(withExtender);
            return true;
        }

        /// <summary>
        /// Works on a copy, so the list order and any user sort stay as they are; the order comes
        /// from the items' own comparison.
        /// </summary>
        public virtual T[] GetSortedItems()
        {
            // The items that are passed in need to be sorted since
            // this.IsSorted tracks whether they sorted by the user,
            // not by how sorted from a database query.
            T[] items = new T[Count];
            CopyTo(items, 0);
            Array.Sort(items);
            return items;
        }

        public virtual void ToXml(XmlWriter writer)
        {
            ToXml(writer, D2HExporter.CreateElementName(GetType()));
        }

        public virtual void ToXml(XmlWriter writer, string elementName)
        {
            // Properties come from D2HCollection<T> itself, not from the runtime derived type, so
            // properties a subclass adds are not written by this call.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(D2HCollection<T>));

            writer.WriteStartElement(elementName);

            D2HExporter.ToXml(this, writer, properties);

            // Items are written in sorted order, not in list order.
            foreach (T item in GetSortedItems())
                item.ToXml(writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// The base class has no name lookup; a collection that is imported must override this,
        /// since FromXmlProcessCollectionItem calls it for every child element.
        /// </summary>
        public virtual T FindByName(string name)
        {
            throw new NotSupportedException();
        }

        public void FromXmlRoot(D2HImporter importer)
        {
            FromXmlRoot(importer, D2HExporter.GetCollectionFlag(GetType()));
        }

        public void FromXmlRoot(D2HImporter importer, ExportImportCollections collectionFlags)
        {
            // Import goes ahead only when the importer's flags contain every bit of
            // collectionFlags.
            if ((importer.CollectionFlags & collectionFlags) != collectionFlags)
                return;

            // node is null when the root has no element named for this type, and FromXml then does
            // nothing.
            XmlNode node = importer.NodeByName(importer.Root, D2HExporter.CreateElementName(GetType()));
            FromXml(importer, node);
        }

        public virtual void FromXml(D2HImporter importer, XmlNode node)
        {
            if (node == null)
                return;

            // The collection's own properties are read from the element before its child elements
            // are handled as items.
            importer.FromXml(this, node);

            foreach (XmlNode subNode in node.ChildNodes)
                FromXmlProcessCollectionItem(importer, subNode);
        }

        public virtual T FromXmlProcessCollectionItem(D2HImporter importer, XmlNode subNode)
        {
            // The key attribute name comes from the item type's Key1 property. A child whose key
            // names an existing item is skipped with null unless the importer carries the
            // Overwrite flag; otherwise a new item is added, and either way the item is filled
            // from the element.
            string keyPropName = D2HExporter.CreatePropertyName(typeof(T), ExportSpecialName.Key1);

            if (String.IsNullOrEmpty(keyPropName))
                throw new InvalidOperationException(
                    String.Format("{0} does not contains key property", typeof(T).FullName));

            T item = FindByName(subNode.Attributes[keyPropName].Value);

            // add new one
            if (item == null)
                item = AddNewItem();
            // or overwrite old one
            else if ((importer.CollectionFlags & ExportImportCollections.Overwrite) != ExportImportCollections.Overwrite)
                return null;

            item.FromXml(importer, subNode);

            return item;
        }

        /// <summary>
        /// Reports this collection's flag only when the import document has its element with at
        /// least one child; otherwise None.
        /// </summary>
        public virtual ExportImportCollections GetCollectionFlag(D2HImporter importer)
        {
            XmlNode node = importer.NodeByName(importer.Root, D2HExporter.CreateElementName(GetType()));

            if (node == null)
                return ExportImportCollections.None;
            
            if (!node.HasChildNodes)
                return ExportImportCollections.None;

            return D2HExporter.GetCollectionFlag(GetType());
        }

        /// <summary>
        /// The same rule on the export side: an empty collection reports None.
        /// </summary>
        public virtual ExportImportCollections GetCollectionFlag()
        {
            if (Count <= 0)
                return ExportImportCollections.None;

            return D2HExporter.GetCollectionFlag(GetType());
        }

        #region Generic Methods

        /// <summary>
        /// Add goes through InsertItem, so the new row is placed in the table at the item's list
        /// index. Example: with 3 items, the item goes to index 3 and its row is inserted at row
        /// position 3.
        /// </summary>
        public virtual T AddNewItem()
        {
            T item = new T();
            item.DataRow = NewRow();

            Add(item);
            return item;
        }

        /// <summary>
        /// Replacing an item through the indexer is refused; the sort code reorders with
        /// base.SetItem instead.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The list position is also used as the row position in the table.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            AddToList(index, item);
            _dt.Rows.InsertAt(item.DataRow, index);
        }

        protected void AddToList(T item)
        {
            AddToList(Count, item);
        }

        protected bool RemoveFromList(T item)
        {
            int index = IndexOf(item);
            
            if (index == -1)
                return false;

            RemoveFromList(index);
            return true;
        }

        protected void AddToList(int index, T item)
        {
            base.InsertItem(index, item);

            // The collection, item and index go to Project.Rejecter; RemoveFromList makes the same
            // call for removals.
            if (_trackChanges)
                Project.Rejecter.Add(this, item, index);
        }

        protected T RemoveFromList(int index)
        {
            T item = base[index];
            base.RemoveItem(index);

            if (_trackChanges)
                Project.Rejecter.Add(this, item, index);

            return item;
        }

        protected override void ClearItems()
        {
            // Removes from the last index down, so the remaining indices stay valid, and each
            // removal goes through RemoveItem, which records it and deletes its row.
            for (int i = Count - 1; i >= 0; i--)
                RemoveItem(i);
        }

        protected override void RemoveItem(int index)
        {
            T item = RemoveFromList(index);
            // Unlike Fill's use of base.ClearItems, this path deletes the item's row.
            item.Delete();
        }

        protected virtual SmartDataRow NewRow()
        {
            // The row is only created here, not added to the table; InsertItem adds it once the
            // item is inserted.
            SmartDataRow row = (SmartDataRow)_dt.NewRow();

            // In a shared project each new row gets the next value from
            // Properties.IncrementTimestamp, unless a derived class turns TeamSupport off.
            if (TeamSupport && Project.IsShared)
                row["timestamp"] = Project.Properties.IncrementTimestamp();

            return row;
        }

        protected virtual bool TeamSupport
        {
            get { return true; }
        }

        public bool TrackChanges
        {
            get { return _trackChanges; }
            set { _trackChanges = value; }
        }

        void IRejectable.RejectDeleted(DataRowWrapper item, int index)
        {
            // Puts the item back at its old index with base.InsertItem, so the row is not inserted
            // into the table again and the Rejecter is not called.
            base.InsertItem(index, item as T);
        }

        void IRejectable.RejectAdded(DataRowWrapper item)
        {
            RemoveFromList(item as T);
        }

        #endregion

        #region Sorting Methods

        PropertyDescriptor _sortProperty;
        ListSortDirection _sortDirection;

        /// <summary>
        /// Compares two items by one property's value; if either value is null or not IComparable,
        /// it records the failure and calls them equal, and the sort result is then thrown away.
        /// </summary>
        class ItemComparer : IComparer<T>
        {
            bool _failed;
            PropertyDescriptor _prop;
            ListSortDirection _direction;

            public ItemComparer(PropertyDescriptor prop, ListSortDirection direction)
            {
                _prop = prop;
                _direction = direction;
            }
            
            public int Compare(T item1, T item2)
            {
                IComparable value1 = _prop.GetValue(item1) as IComparable;
                IComparable value2 = _prop.GetValue(item2) as IComparable;

                if ((value1 == null) || (value2 == null))
                {
                    _failed = true;
                    return 0;
                }

                int result = value1.CompareTo(value2);

                // Descending order negates the result; for example 2 against 5 gives a negative
                // value ascending and a positive one descending.
                return _direction == ListSortDirection.Descending ? -result : result;
            }

            public bool Failed
            {
                get { return _failed; }
            }
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // A Reset event is raised only when the sort succeeded; after a failed sort the list
            // order and sort state stay unchanged.
            if (this.SortCore(prop, direction))
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            if (this.IsSortedCore)
            {
                // Removing a sort brings back the order of the table's default view.
                SortCore(null, ListSortDirection.Ascending);
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        protected override bool IsSortedCore
        {
            get { return (_sortProperty != null); }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        /// <summary>
        /// Sorts a copy of the items and writes it back with base.SetItem while events are off; the
        /// caller raises the Reset. List.Sort is not stable, so items with equal values may change
        /// places.
        /// </summary>
        private bool SortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            if (prop != null)
            {
                List<T> list = new List<T>();

                foreach (T item in this.Items)
                    list.Add(item);

                ItemComparer comparer = new ItemComparer(prop, direction);
                list.Sort(comparer);

                // Returning before any write leaves the list and the stored sort property as they
                // were.
                if (comparer.Failed)
                    return false;

                RaiseListChangedEvents = false;

                for (int i = 0; i < list.Count; i++)
                    base.SetItem(i, list[i]);

                RaiseListChangedEvents = true;
            }
            else
            {
                RaiseListChangedEvents = false;

                // The items already in the list are put back in the order their rows hold in
                // DefaultView. Items whose rows are not in the view go last.
                Dictionary<DataRow, T> map = new Dictionary<DataRow, T>();

                foreach (T item in this.Items)
                    map[item.DataRow] = item;

                int j = 0;

                // Example: items [C, A, B] with view order A, B, C, D become [A, B, C]; D has no
                // item and is skipped.
                foreach (DataRowView rowView in _dt.DefaultView)
                {
                    T item;

                    if (map.TryGetValue(rowView.Row, out item))
                    {
                        base.SetItem(j++, item);
                        map.Remove(rowView.Row);
                    }
                }

                // Items whose rows are not in the view, such as rows the view filters out, follow
                // in the dictionary's enumeration order.
                foreach (T item in map.Values)
                    base.SetItem(j++, item);

                RaiseListChangedEvents = true;
            }

            // A null property marks the list as unsorted through IsSortedCore.
            _sortProperty = prop;
            _sortDirection = direction;

            return true;
        }
        #endregion
    }
}
