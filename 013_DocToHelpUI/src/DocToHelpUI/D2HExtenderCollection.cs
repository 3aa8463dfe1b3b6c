/*
 * Keeps extra named properties for records as rows keyed by table, name, id and target. The base
 * collection supplies Find, FindAll, NewRow and the _dt table. Readers look a row up without
 * creating it and fall back to the caller's default. Writers go through SetValueInternal, which
 * deletes the row when the value equals the default and otherwise creates or updates it. Overloads
 * without a target use target 0, and bools are stored as the ints -1 and 0.
 */
using System;
using System.Runtime;
using System.Drawing.Design;

namespace DocToHelpUI
{
  public class D2HExtenderCollection : D2HCollection<D2HExtender>
  {
    #region Constructor

    public D2HExtenderCollection(D2HProject project)
      : base(project, "extender", false)
    {
    }

    #endregion

    #region Functions

    /// <summary>
    /// Deletes every row for this table and id, whatever its name or target.
    /// </summary>
    public void RemoveValues(string table, int id)
    {
      foreach (D2HExtender item in GetItems(table, id))
        item.Delete();
    }

    public D2HExtender[] GetItems(string table, int id)
    {
      // Matches on id and table only, so it returns all names and targets of one record.
      return FindAll("[id]={0} and [table]='{1}'", id, table);
    }

    public D2HExtender[] GetItems(string table, string name, string value)
    {
      // Searches by stored value rather than id, giving the records whose named property holds
      // this string.
      return FindAll("[value]='{0}' and [name]='{1}' and [table]='{2}'", value, name, table);
    }

    public D2HExtender[] GetItems(string table, string name, int number)
    {
      return FindAll("[number]={0} and [name]='{1}' and [table]='{2}'", number, name,table);
    }

    public int GetValue(string table, string propertyName, int id, int defaultValue)
    {
      return GetValue(table, propertyName, id, 0, defaultValue);
    }

    /// <summary>
    /// The lookup passes create=false, so a read never adds a row; a missing row yields
    /// defaultValue.
    /// </summary>
    public int GetValue(string table, string propertyName, int id, int target, int defaultValue)
    {
      D2HExtender item = GetItem(table, propertyName, id, target, false);
      if (item != null)
      {
        return item.ValueInt;
      }
      else
      {
        return defaultValue;
      }
    }

    public string GetValue(string table, string propertyName, int id, string defaultValue)
    {
      return GetValue(table, propertyName, id, 0, defaultValue);

    }

    /// <summary>
    /// Same lookup as the int overload, but reads ValueString.
    /// </summary>
    public string GetValue(string table, string propertyName, int id, int target, string defaultValue)
    {
      D2HExtender item=GetItem(table, propertyName, id, target, false);
      if (item != null)
      {
        return item.ValueString;
      }
      else
      {
        return defaultValue;
      }
    }

    public bool SetValue(string table, string propertyName, int id, int value, object defaultValue)
    {
      return SetValue(table, propertyName, id, 0, value, defaultValue);
    }

    public bool SetValue(string table, string propertyName, int id, int target, int value, object defaultValue)
    {
      return SetValue(table, propertyName, id, target, value, defaultValue, false);
    }
    /// <summary>
    /// force=true stores the value even when it equals defaultValue, so the row is kept rather than
    /// deleted.
    /// </summary>
    public bool SetValue(string table, string propertyName, int id, int target, int value, object defaultValue, bool force)
    {
      return SetValueInternal(table, propertyName, id, target, value, defaultValue, force);
    }
    public bool SetValue(string table, string propertyName, int id, bool value, object defaultValue)
    {
      return SetValue(table, propertyName, id,0, value, defaultValue);
    }
    public bool SetValue(string table, string propertyName, int id, int target, bool value, object defaultValue)
    {
      return SetValueInternal(table, propertyName, id, target, value, defaultValue, false);
    }

    public bool SetValue(string table, string propertyName, int id, string value, object defaultValue)
    {
      return SetValue(table, propertyName, id, 0, value, defaultValue);
    }

    public bool SetValue(string table, string propertyName, int id, int target, string value, object defaultValue)
    {
      return SetValueInternal(table, propertyName, id, target, value, defaultValue, false);
    }

    public bool SetValueInternal(string table, string propertyName, int id, object value, object defaultValue)
    {
      return SetValueInternal(table, propertyName, id, 0, value, defaultValue, false);
    }

    /// <summary>
    /// Returns true if a row was deleted or a stored value changed.
    /// </summary>
    public bool SetValueInternal(string table, string propertyName, int id, int target, object value, object defaultValue, bool force)
    {
      // object.Equals compares boxed values, so int 0 matches a default of 0 but not the string
      // "0". If both value and default are null, this branch runs and deletes any existing row.
      if (!force && object.Equals(value, defaultValue))
      {
        D2HExtender extender = GetItem(table, propertyName, id, target, false);
        if (extender != null)
        {
          extender.Delete();
          return true;
        }
        return false;
      }

      bool changed = false;
      // Past the default check, the row is fetched or created with its key columns filled in.
      D2HExtender ext = GetItem(table, propertyName, id, target, true);
      // A bool is converted before the int test, so true is stored as -1 in ValueInt.
      if (value is bool)
        value = (bool)value ? -1 : 0;
      if (value is int)
      {
        changed = ext.ValueInt != (int)value;
        ext.ValueInt = (int)value;
      }
      else if (value is string)
      {
        changed = ext.ValueString != (string)value;
        ext.ValueString = (string)value;
        }
      else
        throw new ArgumentException("Extender value should be int, bool, or string.");

      return changed;
    }

    // returns false if there is existing data that should be preserved
    public bool IsAuthorItem(string table, string name, int id, int target)
    {
      D2HExtender extender = GetItem(table, name, id, target, false);
      // A missing row counts as an author item as well.
      return extender == null || extender.IsAuthorItem;
    }

    #endregion

    #region Private Helpers

    private D2HExtender GetItem(string table, string name, int id, bool create)
    {
      // Shorthand for target 0.
      return GetItem(table, name, id, 0, create);
    }

    private D2HExtender GetItem(string table, string name, int id, int target, bool create)
    {
      // All four key columns must match, so each target keeps its own row for the same id and
      // name.
      D2HExtender ext = Find("[id]={0} and [name]='{1}' and [table]='{2}' and [target]={3}", id, name, table, target);
      if (ext != null)
        return ext;

      if (create)
      {
        // The new row gets only its key columns; the caller assigns the value through the wrapper.
        SmartDataRow row = NewRow();
        row["table"] = table;
        row["name"] = name;
        row["id"] = id;
        row["target"] = target;
        // The row is added at once, so a later Find for the same keys returns it.
        _dt.Rows.Add(row);

        ext = new D2HExtender(row);
        return ext;
      }
      return null;
    }

    #endregion
  }
}
