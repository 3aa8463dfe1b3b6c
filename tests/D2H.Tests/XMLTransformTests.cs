/*
 * Tests the collapsible-section transform by wrapping a body fragment in a minimal XHTML page,
 * running the transform with empty parameters and checking the sections, toggle images and script
 * it adds.
 */
using System.Xml;
using C1.D2H.XMLTransform;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The collapsible-section transform (011) as the topic preview runs it.
	/// </summary>
	public class XMLTransformTests
	{
		private const string Xhtml = "http://www.w3.org/1999/xhtml";

		/// <summary>
		/// The page is in the XHTML namespace, and changed carries Execute's return value.
		/// </summary>
		private static XmlDocument Transform(string body, out bool changed)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<html xmlns='" + Xhtml + "'><head><title>t</title></head><body>" + body + "</body></html>");
			XmlDocument config = new XmlDocument();
			config.LoadXml("<transform><params/></transform>");
			CollapsibleSectionTransform cst = new CollapsibleSectionTransform(false);
			cst.ReadParams(config.SelectSingleNode("//transform/params"));
			changed = cst.Execute(doc);
			return doc;
		}

		[Fact]
		public void BuildsCollapsibleSections()
		{
			bool changed;
			XmlDocument doc = Transform(
				"<p class='C1SectionExpanded'>First</p><p>one</p><p class='C1SectionEnd'>end</p><p>after</p>" +
				"<p class='C1SectionCollapsed'>Second</p><p>two</p>", out changed);
			// The elements are in the XHTML namespace, so XPath needs a bound prefix to match
			// them.
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("x", Xhtml);

			Assert.True(changed);
			XmlNodeList sections = doc.SelectNodes("//x:div[@class='d2ht_section']", ns);
			Assert.Equal(2, sections.Count);
			// A section holds the paragraphs after its heading, up to and including the end
			// marker's text.
			Assert.Equal("oneend", sections[0].InnerText);
			Assert.Equal("two", sections[1].InnerText);
			// the paragraph after the end marker stays outside the first section
			Assert.NotNull(doc.SelectSingleNode("//x:body/x:p[.='after']", ns));
			XmlNodeList toggles = doc.SelectNodes("//x:img[@class='d2ht_toggle']", ns);
			Assert.Equal("e", toggles[0].Attributes["d2ht_state"].Value);
			Assert.Equal("c", toggles[1].Attributes["d2ht_state"].Value);
			Assert.NotNull(doc.SelectSingleNode("//x:img[@id='d2ht_toggleAllImage']", ns));
			Assert.NotNull(doc.SelectSingleNode("//x:head/x:script", ns));
		}

		[Fact]
		public void LeavesTopicWithoutSectionsUnchanged()
		{
			bool changed;
			// A heading of only whitespace starts no section, so nothing changes and no script is
			// added.
			XmlDocument doc = Transform("<p class='C1SectionExpanded'>  </p><p>text</p>", out changed);
			Assert.False(changed);
			Assert.Null(doc.SelectSingleNode("//*[local-name()='script']"));
		}
	}
}
