/*
 * Tests NetHelp output in two ways. The first test builds a project with the main program's
 * classes, adds a context id row by SQL, runs the engine, and checks the frameset, contents,
 * index, keyword link, configuration and search files it writes. The second test calls
 * NetHelp.BuildSearchIndex directly, with RealProxy objects answering for the engine's Project and
 * HelpTarget from tables. Search reads a generated search index back into topic URLs, so both
 * tests can check which topics a word finds.
 */
extern alias main;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HKeyword = main::DocToHelpUI.D2HKeyword;
using D2HProject = main::DocToHelpUI.D2HProject;
using D2HTarget = main::DocToHelpUI.D2HTarget;
using D2HTocEntry = main::DocToHelpUI.D2HTocEntry;
using D2HTopic = main::DocToHelpUI.D2HTopic;
using TargetType = main::DocToHelpUI.TargetType;

namespace D2H.Tests
{
	/// <summary>
	/// A NetHelp target built by the engine through the program's NetHelp builder (006 C1.D2H.RunTime.NetHelp), on a
	/// project the main program's classes make: three XHTML topics, contents with a book, two index keywords and a
	/// keyword link.
	/// </summary>
	public class NetHelpTests : IDisposable
	{
		/// <summary>
		/// The class has no constructor, so each test creates the folder it needs, and Dispose
		/// deletes it.
		/// </summary>
		readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-nethelp-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			Directory.Delete(_dir, true);
		}

		/// <summary>
		/// The engine's objects as the search indexer sees them: properties and methods answered from a table.
		/// </summary>
		class HostObject : RealProxy
		{
			/// <summary>
			/// Keys are member names. A value that is a Func&lt;object[], object&gt; is called with
			/// the call's in-arguments; any other value is returned as it is; a missing key returns
			/// null.
			/// </summary>
			public readonly Dictionary<string, object> Members = new Dictionary<string, object>();

			public HostObject(Type type) : base(type) { }

			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				object value;
				// Property getters arrive as "get_" plus the name and are stripped, so
				// get_CodePage looks up "CodePage" and returns 65001.
				Members.TryGetValue(call.MethodName.StartsWith("get_") ? call.MethodName.Substring(4) : call.MethodName, out value);
				Func<object[], object> method = value as Func<object[], object>;
				// The reply carries only a return value, with no out arguments and no exception.
				return new ReturnMessage(method != null ? method(call.InArgs) : value, null, 0, call.LogicalCallContext, call);
			}
		}

		D2HTopic AddTopic(D2HProject project, string name, string title, string body)
		{
			string file = Path.Combine(_dir, "Documents", name + ".xml");
			File.WriteAllText(file, "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>" + title + "</title></head><body>" + body + "</body></html>");
			// The document's topic is returned, so its URL and ID can be read later.
			return project.Documents.Add(file, true, 1, title, null).Topic;
		}

		// word -> the urls of the topics the search index gives for it
		static string[] Search(string index, string word)
		{
			// The first regex takes the g_sTopics array and keeps the first string of each inner
			// entry, so an entry's position is its topic number. For a word entry such as
			// "gadget":[[0,3],[2,1]], the first number of each pair picks urls[0] and urls[2]. A
			// missing word gives an empty array, and the result is sorted so that its order
			// doesn't matter.
			string[] urls = Regex.Matches(Regex.Match(index, @"g_sTopics = \[(.*)\];").Groups[1].Value, "\\[\"([^\"]*)\",").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
			Match found = Regex.Match(index, "\"" + word + "\":\\[(.*?)\\]\\]");
			return !found.Success ? new string[0] : Regex.Matches(found.Groups[1].Value, @"\[?(\d+),\d+").Cast<Match>().Select(m => urls[int.Parse(m.Groups[1].Value)]).OrderBy(u => u).ToArray();
		}

		[Fact]
		public void BuildWritesContentsIndexKeywordLinksAndSearchIndex()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "Documents"));
			string fileName = Path.Combine(_dir, "Guide.d2h");
			D2HProject project = new D2HProject();
			Assert.Equal(1, project.CreateProjectDatabase(fileName, CSSType.Max));
			project.Open(fileName);
			D2HTopic start = AddTopic(project, "start", "Getting Started",
				"<p>Welcome to the widget guide.</p><p><span class=\"C1HKeywordLink\" d2hml=\"keyword=Widgets\">Related topics</span></p>");
			D2HTopic install = AddTopic(project, "install", "Installing Widgets", "<p>Install the widget and the gadget.</p>");
			D2HTopic configure = AddTopic(project, "configure", "Configuring Gadgets", "<p>Configure the gadget settings.</p>");
			D2HTocEntry book = project.Toc.Add(start), first = project.Toc.Add(install), last = project.Toc.Add(configure);
			project.Properties.SetCustomToc(null, true);
			D2HKeyword widgets = project.Keywords.Add("Widgets"), gadgets = project.Keywords.Add("Gadgets");
			D2HTarget target = project.Targets.FindTargetByType(TargetType.NetHelp);
			target.BaseName = "Guide";
			string name = target.Name, output = target.FileName;
			// The project is saved once before the book, parent, order and index links are set,
			// and again afterwards.
			project.SaveChanges(false);
			book.IsBook = true;
			first.Parent = last.Parent = book;
			last.Previous = first;
			widgets.Index.Add(install);
			widgets.Index.Add(start);
			gadgets.Index.Add(configure);
			project.SaveChanges(false);
			// The URLs and the ID are read while the project is still open.
			string startUrl = start.Url, installUrl = install.Url, configureUrl = configure.Url;
			int configureId = configure.ID;
			project.Close();
			project.Dispose();
			// a context id (the main program's save gives [map] rows numbers of their own)
			using (Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + fileName))
			{
				connection.Open();
				// Context value 101 is mapped to the configure topic and is checked later in
				// _contextIds.js.
				Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("INSERT INTO [map] ([value], [topic]) VALUES (101, @topic)", connection);
				command.Parameters.AddWithValue("@topic", configureId);
				command.ExecuteNonQuery();
			}

			int exitCode;
			string log = EngineTests.RunEngine(out exitCode, "-build", fileName, name, "-p");
			// On a failed build, the engine's log becomes the assertion message.
			Assert.True(exitCode == 0, log);
			string folder = Path.GetDirectoryName(output);
			Assert.Contains("<frame name=\"Navigator\" src=\"Guide-toc.htm\">", File.ReadAllText(output));

			// contents: the book opens the first topic and holds the other two, in order
			string toc = File.ReadAllText(Path.Combine(folder, "Guide-toc.htm"));
			// The pattern requires both child topics, in order, inside the book's toc-book div,
			// after the book's own link.
			Assert.Matches("Getting Started</a><div class=\"toc-book\">.*Installing Widgets</a>.*Configuring Gadgets</a></div></div>", toc);

			// index: a keyword of one topic links to it, one of two opens the menu of both
			string index = File.ReadAllText(Path.Combine(folder, "Guide-indexlist.htm"));
			Assert.Contains("href=\"" + configureUrl + "\" target=\"Document\"", index);
			// Widgets has two topics, so its index entry loads a menu from AKLinks/TX__n.js;
			// Gadgets has only one, which is why it links straight to its page above.
			Match menu = Regex.Match(index, "d2hLoadMenuItems\\(\"(TX__\\d+)\", \"AKLinks/TX__\\d+.js\"\\)");
			Assert.True(menu.Success, index);
			string items = File.ReadAllText(Path.Combine(folder, "AKLinks", menu.Groups[1].Value + ".js"));
			Assert.Contains("[\"" + startUrl + "\", \"Document\", \"Getting Started\"]", items);
			Assert.Contains("[\"" + installUrl + "\", \"Document\", \"Installing Widgets\"]", items);

			// the keyword link in the first topic opens the menu of the keyword's topics
			Match link = Regex.Match(File.ReadAllText(Path.Combine(folder, startUrl)), "d2hLoadMenuItems\\(\"(TL_\\d+)\"");
			Assert.True(link.Success);
			// The link script's file name is built from the TL_ id found in the topic page, and
			// the whole file must equal this one call listing both Widgets topics.
			Assert.Equal("d2hStoreMenuItems(\"TL_" + link.Groups[1].Value.Substring(3) + "\", [[\"" + startUrl + "\", \"Document\", \"Getting Started\"],[\"" +
				installUrl + "\", \"Document\", \"Installing Widgets\"]]);", File.ReadAllText(Path.Combine(folder, "AKLinks", link.Groups[1].Value + ".js")));

			Assert.Contains("stopwords=", File.ReadAllText(Path.Combine(folder, "search.cnfg")));
			Assert.Contains("_d2hMainWindow = \"Document\"", File.ReadAllText(Path.Combine(folder, "windows.js")));
			string contextIds = File.ReadAllText(Path.Combine(folder, "_contextIds.js"));
			Assert.Contains("_d2hMainPage = \"default.htm\"", contextIds);
			Assert.Contains("_d2hContextIds[101] = \"" + configureUrl + "\";", contextIds);

			// search: a word in exactly the topics that hold it, no stop word
			string search = File.ReadAllText(Path.Combine(folder, "Guide-search.js"));
			// "gadget" is in the install and configure bodies, and "widget" is in the start and
			// install bodies.
			Assert.Equal(new[] { configureUrl, installUrl }.OrderBy(u => u), Search(search, "gadget"));
			Assert.Equal(new[] { installUrl, startUrl }.OrderBy(u => u), Search(search, "widget"));
			// "the" is in every topic's text, yet it has no entry in the index.
			Assert.Empty(Search(search, "the"));
		}

		[Fact]
		public void SearchIndexSkipsMissingTopicWithWarning()
		{
			Directory.CreateDirectory(_dir);
			File.WriteAllText(Path.Combine(_dir, "a.htm"), "<html><head><title>Alpha</title></head><body><p>Gadget text.</p></body></html>");
			// a title with quotes stays one string of the topics array
			File.WriteAllText(Path.Combine(_dir, "b.htm"), "<html><head><title>Say \"Hi\"</title></head><body><p>Other text.</p></body></html>");
			// The list names three topics, and the first one has no file.
			File.WriteAllText(Path.Combine(_dir, "search.cnfg"), "topic=missing.htm\r\ntopic=a.htm\r\ntopic=b.htm\r\n");
			List<object[]> logged = new List<object[]>();
			HostObject target = new HostObject(typeof(DocToHelp.HelpTarget));
			// Properties is answered as a method that returns a short 0; CodePage 65001 is UTF-8.
			target.Members["Properties"] = (Func<object[], object>)(args => (short)0);
			target.Members["CodePage"] = 65001;
			HostObject project = new HostObject(typeof(DocToHelp.Project));
			// The project proxy hands out the target's proxy as its Target property, and LogError
			// records each call's arguments.
			project.Members["Target"] = target.GetTransparentProxy();
			project.Members["LogError"] = (Func<object[], object>)(args => { logged.Add(args); return null; });
			C1.D2H.RunTime.NetHelp netHelp = new C1.D2H.RunTime.NetHelp();
			netHelp.Init(project.GetTransparentProxy());

			// The build still reports success even though one listed topic is missing.
			Assert.True(netHelp.BuildSearchIndex("search.cnfg", "index.js", _dir));
			Assert.Equal(new[] { "a.htm" }, Search(File.ReadAllText(Path.Combine(_dir, "index.js")), "gadget"));
			// The quotes in b's title are escaped inside its JavaScript string, and b's entry
			// closes the topics array.
			Assert.Contains(",[\"b.htm\",\"Say \\\"Hi\\\"\"]];", File.ReadAllText(Path.Combine(_dir, "index.js")));
			object[] warning = Assert.Single(logged);
			Assert.Contains("missing.htm", (string)warning[0]);
			// The one logged call names the missing file in its first argument and passes the
			// warning type as its second.
			Assert.Equal(DocToHelp.ErrorTypeConstants.errTypeWarning, warning[1]);
		}
	}
}
