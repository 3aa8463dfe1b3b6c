/*
 * Two small collection helpers: one copies the nodes matched by an XPath query into a generic
 * list, and the other is a string list whose Contains overload matches case-insensitively under
 * the invariant culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace C1.Util.Collections
{
	internal class ListWorks
	{
    #region NodeList
    internal static List<XmlNode> SelectNodes(XmlNode node, string xpath)
    {
      // Passes no namespace manager, so an XPath that uses prefixes throws XPathException.
      return SelectNodes(node, xpath, null);
    }

    internal static List<XmlNode> SelectNodes(XmlNode node, string xpath, XmlNamespaceManager ns)
    {
      List<XmlNode> list = new List<XmlNode>();

      XmlNodeList nodes = node.SelectNodes(xpath, ns);
      // The list keeps the nodes in the order the query returns them.
      IEnumerator nodesIter = nodes.GetEnumerator();
      while (nodesIter.MoveNext())
      {
        XmlNode sampleNode = (XmlNode)nodesIter.Current;
        list.Add(sampleNode);
      }

      return list;
    }
    #endregion
	}




  internal class StringList : List<string>
  {
    System.StringComparer _comparer = StringComparer.InvariantCultureIgnoreCase;

    public bool Contains(string item, bool ignoreCase)
    {
      // A null item matches only a null entry, never an empty string.
      if (item == null)
      {
        for (int j = 0; j < this.Count; j++)
        {
          if (this[j] == null)
          {
            return true;
          }
        }
        return false;
      }
      for (int i = 0; i < this.Count; i++)
      {
        // Compares through _comparer, so "ABC" matches "abc".
        if (_comparer.Equals(this[i], item))
        {
          return true;
        }
      }
      return false;
    }
  }
}
