/*
 * Gathers paragraph markup from an HTML element tree. RetrieveTextInner walks the tree depth-first
 * and emits each element that IsParagraph accepts as a span carrying its class and inline style.
 * GetExpandText wraps that walk and falls back to the element's raw inner HTML.
 * FindParentParagraph climbs from an element to its nearest ancestor that IsParagraph accepts.
 */
using System;
using static Native.Html.NativeMethods;

namespace C1.DocToHelp.CHMConverter
{
	#region class RHScript

	internal class RHScript
	{
		#region ** methods
		/// <summary>
		/// Any exception from the walk or the fallback yields an empty string, never null.
		/// </summary>
		internal static string GetExpandText(IHTMLElement elem)
		{

			string innerText;

			try
			{
				innerText = RHScript.RetrieveTextInner(elem);

				// maybe the paragraph is not <P>, so we should just return HTML of this element.
				if (innerText.Length == 0)
				{
					innerText = elem.GetInnerHTML();
				}

				return innerText;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The test starts at the parent, so elem itself is never returned. Each recursive call
		/// moves one level up, and the walk ends with null at BODY, at a missing parent, or on any
		/// exception.
		/// </summary>
		internal static IHTMLElement FindParentParagraph(IHTMLElement elem)
		{
			if (elem == null) return null;
			try
			{
				string parentTag = elem.GetTagName();
				if (string.Compare(parentTag, "BODY", true) == 0)
					return null;

				IHTMLElement parent = elem.GetParentElement();
				if (parent == null) return null;

				if (IsParagraph(parent))
				{
					return parent;
				}
				else return FindParentParagraph(parent);
			}
			catch
			{
				return null;
			}
		}

		internal static string RetrieveTextInner(IHTMLElement elem)
		{
			if (elem == null) return string.Empty;

			string tag = elem.GetTagName();

			// Elements with tag "!" and SCRIPT elements add nothing, and their children are not
			// visited.
			if ((tag == "!") || (string.Compare(tag, "SCRIPT", true) == 0))
			{
				return string.Empty;
			}

			string text = string.Empty;

			// A paragraph is emitted whole and its children are not searched further; e.g. <p
			// class=x>Hi</p> becomes <span class=x>Hi</span>.
			if (IsParagraph(elem))
			{
				text = "<span";

				string className = elem.GetClassName();
				if (className != null)
				{
					if (className.Length != 0)
					{
						text += " class=" + className;
					}
				}

				IHTMLStyle style = elem.GetStyle();
				if (style != null)
				{
					string styleText = style.GetCssText();
					if (styleText != null)
					{
						if (styleText.Length != 0)
						{
							text += " style='" + styleText + "'";
						}
					}
				}

				text += ">" + elem.GetInnerHTML() + "</span>";
			}
			else
			{
				IHTMLDOMNode rhNode = elem as IHTMLDOMNode;
				if ((rhNode != null) && (rhNode.HasChildNodes()))
				{
					// Other elements contribute only the joined results of their children. Child
					// nodes that are not elements cast to null, and RetrieveTextInner returns an
					// empty string for them.
					for (IHTMLDOMNode node = rhNode.GetFirstChild(); node != null; node = node.GetNextSibling())
					{
						IHTMLElement childElem = node as IHTMLElement;
						text += RetrieveTextInner(childElem);
					}
				}
			}

			return text;
		}

		internal static bool IsParagraph(IHTMLElement elem)
		{
			// elem must not be null; both callers check for null before calling.
			string tagName = elem.GetTagName();
			if (tagName == null) return false;
			if (tagName.Length == 0) return false;

			// The comparison ignores case: P, or any tag whose name begins with H, counts as a
			// paragraph.
			if ((string.Compare(tagName, "P", true) == 0) || (tagName.ToUpper().IndexOf("H") == 0))
			{
				return true;
			}
			return false;
		}


		#endregion ** methods
	}
	#endregion class RHScript

}
