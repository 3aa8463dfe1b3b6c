/*
 * Kind of wrapper around a style property value: none or Url.
 */
namespace CSSEditor.CSSModel
{
	public enum StylePropertyWrapperType
	{ 
		None,
		Url
	};
}
