using System;
using System.Collections;
using System.Xml.Serialization;
namespace C1.D2H.XmlSource.Import.DOM
{
    /// <summary>
    /// Collection for D2HObject
    /// </summary>
    public class D2HObjectCollection : ICollection
    {
        private ArrayList _innerList;
        /// <summary>
        /// Internal construcor
        /// </summary>
        /// <param name="innerList">innerlist</param>
        internal D2HObjectCollection(ArrayList innerList)
        {
            _innerList = innerList;
        }


        /// <summary>
        /// Indexer
        /// </summary>
        public D2HObject this[int index]
        {
            get
            {
                return _innerList[index] as D2HObject;
            }
        }

        /// <summary>
        /// Last element in collection, null if empty
        /// </summary>
        public D2HObject Last
        {
            get
            {
                // An empty collection returns null instead of throwing.
                if (_innerList.Count <= 0)
                    return null;
                return _innerList[_innerList.Count - 1] as D2HObject;
            }
        }
        /// <summary>
        /// Index of D2HObject, -1 if not
        /// </summary>
        public int IndexOf(D2HObject d2hObject)
        {
            return _innerList.IndexOf(d2hObject);
        }
        /// <summary>
        /// ICollection impl
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            _innerList.CopyTo(array, index);
        }
        /// <summary>
        /// ICollection impl
        /// </summary>
        public int Count
        {
            get
            {
                return _innerList.Count;
            }
        }
        /// <summary>
        /// ICollection impl
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return _innerList.IsSynchronized;
            }
        }
        /// <summary>
        /// ICollection impl
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return _innerList.SyncRoot;
            }
        }
        /// <summary>
        /// IEnumerable impl
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }
    }
}
