/*
 * Keeps Word style descriptors, each with an id, a name and a type, in a collection keyed by name
 * without regard to case. Lookups, Contains checks and Add therefore treat "Heading 1" and
 * "heading 1" as the same style. Enumerating the collection yields the D2HStyle values in
 * hashtable order, not insertion order.
 */
using System;
using System.Collections;
using System.Collections.Specialized;


namespace C1.DocToHelp.RTFConverter
{
    internal class D2HStyles : IEnumerable
    {
        private Hashtable _styles;

        internal D2HStyles()
        {
            _styles = CollectionsUtil.CreateCaseInsensitiveHashtable();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _styles.Values.GetEnumerator();
        }

        /// <summary>
        /// Returns null when no style has that name, because the hashtable yields null for a
        /// missing key.
        /// </summary>
        internal D2HStyle this[string name]
        {
            get { return (D2HStyle)_styles[name]; }
        }

        internal bool Contains(D2HStyle style)
        {
            return this.Contains(style.Name);
        }

        internal bool Contains(string name)
        {
            return _styles.Contains(name);
        }

        internal void Add(D2HStyle style)
        {
            // Throws if a style with the same name is already present, compared without regard to
            // case; callers can check Contains first.
            _styles.Add(style.Name, style);
        }
    }

    internal class D2HStyle
    {
        private int _id = 0;
        private int _type;
        private string _name;

        internal D2HStyle(string name, int type)
        {
            Initialize(name, type, 0);
        }

        internal D2HStyle(string name, int type, int id)
        {
            Initialize(name, type, id);
        }

        /// <summary>
        /// Reads a row laid out as id, name, type: values {3, "Normal", 1} gives Id 3, Name
        /// "Normal" and Type 1.
        /// </summary>
        internal D2HStyle(object[] values)
        {
            Initialize(Convert.ToString(values[1]), Convert.ToInt32(values[2]), Convert.ToInt32(values[0]));
        }

        private void Initialize(string name, int type, int id)
        {
            _id = id;
            _name = name;
            _type = type;
        }

        internal string Name
        {
            get { return _name; }
        }

        internal int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        internal int Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
