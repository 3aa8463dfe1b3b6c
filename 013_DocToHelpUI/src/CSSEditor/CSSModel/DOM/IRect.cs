/*
 * A CSS rectangle as four primitive values: top, right, bottom, left.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface IRect
	{
		ICssPrimitiveValue Top
		{
			get;
		}

		ICssPrimitiveValue Right
		{
			get;
		}

		ICssPrimitiveValue Bottom
		{
			get;
		}

		ICssPrimitiveValue Left
		{
			get;
		}
	}
}
