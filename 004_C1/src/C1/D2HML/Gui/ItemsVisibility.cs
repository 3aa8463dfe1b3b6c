/*
 * Holds visibility flags for a set of items and turns them into a compact string. ItemsVisibility
 * wraps an ID2HMLDataCollection whose Data entries pair an item value with a visible flag. It adds
 * an apply-to-template flag, and AsString walks the collection to encode both. Its DisplayPrompt
 * flag is backed by a per-user registry value that is read lazily and written through on every
 * set. D2HMLDataCollection is an ArrayList-backed list that can be enumerated only through the
 * non-generic IEnumerable interface.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace C1.D2HML.Gui
{
	[ComVisible(false)]
	public class ItemsVisibility : IItemsVisbility
	{
		/// <summary>
		/// Visible starts false, and DisplayPrompt is left to be read from the registry on its
		/// first get.
		/// </summary>
		public ItemsVisibility(ID2HMLDataCollection items, bool applyToTemplate)
		{
			_items = items;
			_applyToTemplate = applyToTemplate;
			_visible = false;
			_displayPrompt = true;
			_displayPromptInitialized = false;
		}

		public ID2HMLDataCollection Items
		{
			get { return _items; }
			set { _items = value; }
		}

		public bool ApplyToTemplate
		{
			get { return _applyToTemplate; }
			set { _applyToTemplate = value; }
		}

		public bool DisplayPrompt
		{
			get 
			{
				// Until a valid value has been read or set, every get retries the registry. A
				// missing key, a non-integer value or any exception leaves the flag uninitialized,
				// and the result is true.
				if (! _displayPromptInitialized)
				{
                    try
                    {
                        RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Dialogs");
                        if (key != null)
                        {
                            object o = key.GetValue("InvisibleHotspotPrompt");
                            if (o is System.Int32)
                            {
                                // The value is stored as an integer: -1 means true and any other
                                // integer means false, which matches what the setter writes.
                                _displayPrompt = ((int)o == -1);
                                _displayPromptInitialized = true;
                            }
                        }
                    }
                    catch
                    { }
                    if (! _displayPromptInitialized)
					{
						_displayPrompt = true;
					}
				}
				return _displayPrompt; 
			}
			set
			{
				RegistryKey key = null;
				try
				{
					key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Dialogs");
				}
				catch
				{}
				if (key != null)
				{
					// Writes -1 for true and 0 for false. The in-memory value below is updated
					// even when the key could not be opened or created.
					key.SetValue("InvisibleHotspotPrompt", -(value ? 1 : 0));
				}
				_displayPrompt = value;
				_displayPromptInitialized = true;
			}
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public string AsString()
		{
			string result = "";
			foreach (ID2HMLData item in _items)
			{
				// Each item adds "itemValue:visibleFlag;" and the string ends with "~applyFlag".
				// For example, items 3 (visible) and 5 (hidden) with ApplyToTemplate true give
				// "3:1;5:0;~1", and an empty collection gives just "~0" or "~1".
				result += String.Format("{0}:{1};", (int)item.Item, (item.Visible ? 1 : 0));
			}
            result += String.Format("~{0}", ApplyToTemplate ? 1 : 0);
			return result;
		}

		private ID2HMLDataCollection	_items;
		private bool				_applyToTemplate;
		private bool				_displayPrompt;
		private bool				_displayPromptInitialized;
		private bool				_visible;
	}

	[ComVisible(false)]
	public class Data : ID2HMLData
	{
		public Data()
		{}

		public D2HMLItem Item
		{
			get { return _item; }
			set { _item = value; }
		}

		public string Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		private D2HMLItem	_item;
		private string		_tag;
		private bool		_visible;
	}

	[ComVisible(false)]
	public class D2HMLDataCollection : ID2HMLDataCollection, System.Collections.IEnumerable
	{
		public void Add(Data data)
		{
			_list.Add(data);
		}

		public int Count
		{
			get { return _list.Count; }
		}

		/// <summary>
		/// Casts the stored entry back to Data. An index outside 0..Count-1 throws from the
		/// ArrayList.
		/// </summary>
		public Data Item(int index)
		{
			return (Data)_list[index];
		}

		#region IEnumerable Members

		/// <summary>
		/// This is an explicit implementation, so foreach works on the collection but GetEnumerator
		/// cannot be called directly on the class type.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		#endregion

		private ArrayList _list = new ArrayList();
	}

}
