/*
 * Tests the CSS model against real files written to a temporary folder that belongs to one test
 * class instance. Each test writes sheets, loads them through StyleSheetManager, and checks the
 * rules and property values it gets back. StyleSheetManager holds its loaded sheets in static
 * state. The constructor and Dispose clear that state, and the tests clear it again before
 * re-reading a file, so that sheets from one test or step can't answer the next Load.
 */
extern alias main;

using System;
using System.IO;
using main::CSSEditor.CSSModel;
using Xunit;

namespace D2H.Tests
{
	// The CSS editor's job as the main program runs it: StyleSheetManager loads a sheet (through
	// CssStyleFactory and the HTML document object), a rule's property is changed, the sheet is saved
	// and read again; CssStyleFactory.MergeBaseStyleSheets flattens a sheet and its base.
	public class CssEditorTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for every test, so each test gets its own folder, named from
		/// a fresh GUID.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h_css_" + Guid.NewGuid().ToString("N"));

		public CssEditorTests()
		{
			Directory.CreateDirectory(_dir);
			StyleSheetManager.ClearStyleSheets();
		}

		public void Dispose()
		{
			StyleSheetManager.ClearStyleSheets();
			// The recursive delete also removes files the code under test wrote, such as
			// merged.css.
			Directory.Delete(_dir, true);
		}

		private string Write(string name, string css)
		{
			string path = Path.Combine(_dir, name);
			File.WriteAllText(path, css);
			return path;
		}

		[Fact]
		public void ChangedPropertyIsSavedAndReadBack()
		{
			string file = Write("topic.css",
				"/* three rules */\r\nh1 { color: navy; }\r\np { margin: 4pt 8pt; }\r\n.note { font-weight: bold; }\r\n");

			StyleSheet sheet = StyleSheetManager.Load(file);
			Assert.Equal(3, sheet.CssRules.Count);
			StyleRule p = (StyleRule)sheet.GetStyleRule("p");
			// The margin shorthand "4pt 8pt" sets top and bottom to 4pt and right and left to 8pt,
			// so the expanded longhand properties are read here.
			Assert.Equal("8pt", p.GetPropertyValue("margin-left"));
			Assert.Equal("4pt", p.GetPropertyValue("margin-bottom"));

			p.Style.SetProperty("color", "blue", null);
			StyleSheetManager.Save(sheet);
			Assert.Contains("color: blue", File.ReadAllText(file));

			// Without clearing, the next Load could return the sheet already held in memory
			// instead of parsing the saved file.
			StyleSheetManager.ClearStyleSheets();
			StyleSheet reread = StyleSheetManager.Load(file);
			Assert.Equal(3, reread.CssRules.Count);
			StyleRule p2 = (StyleRule)reread.GetStyleRule("p");
			Assert.Equal("blue", p2.GetPropertyValue("color"));
			Assert.Equal("8pt", p2.GetPropertyValue("margin-right"));
			Assert.Equal("bold", ((StyleRule)reread.GetStyleRule(".note")).GetPropertyValue("font-weight"));
		}

		[Fact]
		public void BaseSheetIsMergedIntoDerivedOne()
		{
			Write("base.css", "p { color: red; font-size: 10pt; }\r\n.base-only { color: green; }\r\n");
			string derived = Write("derived.css", "@import url(\"base.css\");\r\np { color: blue; }\r\n");
			string merged = Path.Combine(_dir, "merged.css");

			// The derived sheet's p rule keeps color blue over the base's red, takes font-size
			// 10pt from the base, and the base-only rule is copied in.
			StyleSheet master = CssStyleFactory.MergeBaseStyleSheets(derived, merged, null);

			Assert.Null(master.ParentStyleSheet);
			StyleRule p = (StyleRule)master.GetStyleRule("p");
			Assert.Equal("blue", p.Style.GetPropertyValue("color"));
			Assert.Equal("10pt", p.Style.GetPropertyValue("font-size"));
			Assert.NotNull(master.GetStyleRule(".base-only"));

			StyleSheetManager.ClearStyleSheets();
			StyleSheet reread = StyleSheetManager.Load(merged);
			// The written merged file no longer imports base.css, yet it still holds the base's
			// properties.
			Assert.Null(reread.ParentStyleSheet);
			Assert.Equal("10pt", ((StyleRule)reread.GetStyleRule("p")).Style.GetPropertyValue("font-size"));
			Assert.Equal("green", ((StyleRule)reread.GetStyleRule(".base-only")).Style.GetPropertyValue("color"));
		}

		[Fact]
		public void SheetImportingItselfFailsToLoad()
		{
			string file = Write("loop.css", "@import url(\"loop.css\");\r\np { color: red; }\r\n");

			// Load reports the self-import as an ApplicationException that wraps an
			// InheritanceLoopException.
			ApplicationException e = Assert.Throws<ApplicationException>(() => StyleSheetManager.Load(file));
			Assert.IsType<InheritanceLoopException>(e.InnerException);
		}
	}
}
