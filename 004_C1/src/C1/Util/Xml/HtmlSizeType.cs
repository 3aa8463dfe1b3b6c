/*
 * Tells whether an HTML size counts pixels or percent.
 */
namespace C1.Util.Xml {
	internal enum HtmlSizeType : int {
		Pixel,
		Percent
	}
}
