/*
 * Orders XmlNode objects by their InnerText using culture-sensitive String.Compare. Both arguments
 * must be XmlNode, or the cast throws.
 */
using System;
using System.Collections;
using System.Xml;

namespace C1.D2H.RunTime
{
	public class XmlNodeTextComparer : IComparer
	{
		public XmlNodeTextComparer()
		{
		}

		#region Implementation of IComparer
		public int Compare(object x, object y)
		{
			return String.Compare(((XmlNode)x).InnerText, ((XmlNode)y).InnerText);
		}
		#endregion
    }
}
