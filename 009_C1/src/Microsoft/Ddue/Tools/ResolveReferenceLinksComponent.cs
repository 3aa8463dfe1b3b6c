/*
 * Exposes ResolveReferenceLinksComponent2 under this name with no added members; the constructor
 * passes assembler and configuration unchanged to the base.
 */
using Microsoft.Ddue.Tools;
using System.Xml.XPath;

namespace Microsoft.Ddue.Tools
{
	public class ResolveReferenceLinksComponent : ResolveReferenceLinksComponent2
	{
		//=========================================================================
		// construction

		public ResolveReferenceLinksComponent(BuildAssembler assembler, XPathNavigator configuration) : base(assembler, configuration)
		{
		}
	}
}
