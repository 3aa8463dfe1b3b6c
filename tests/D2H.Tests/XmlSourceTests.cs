using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using C1.D2H.Scripts;
using C1.D2H.XmlSource;
using C1.D2H.XmlSource.Import.Xml;
using Mono.Data.Sqlite;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The XML source plug-in (007): a plug-in document compiled and imported into the project database, the import
	/// file's validation, and a script entry run on the active link, each as the host drives them.
	/// </summary>
	public class XmlSourceTests
	{
		/// <summary>
		/// A plug-in document whose compiled import document is its .xml file.
		/// </summary>
		public class TestDocument : PluggableDocument
		{
			protected override bool OnOpen() { return true; }
			protected override bool IsValid() { return true; }
			public override bool IsModifiedByTarget { get { return false; } }
			public override void Properties() { }
			public override void Generate() { }
			public override bool Build(bool rebuild, TopicModifyArg[] modifyArgs) { return true; }
			public override string[] GetStyleNames() { return new string[0]; }
			public override ScriptInfo[] GetScripts() { return new ScriptInfo[0]; }

			public override bool Compile(out XmlDocument importDoc, out HotspotInfo[] hotspots)
			{
				importDoc = new XmlDocument();
				importDoc.Load(XmlFilePath);
				hotspots = null;
				return true;
			}
		}

		/// <summary>
		/// A script that marks the active link with its own name.
		/// </summary>
		public class LinkScript : BaseScript
		{
			protected override void OnOpen() { }
			public override string[] GetStyleNames() { return new string[] { "ApiLink" }; }
			public override void Properties() { }

			public override void ProcessActiveLink()
			{
				DocToHelp.Link link = Project.ActiveLink;
				link.Text = "[" + Name + "] " + link.Text;
			}
		}

		/// <summary>
		/// The host's COM objects (the engine hands them in): properties and methods answered from a table.
		/// </summary>
		private class HostObject : RealProxy
		{
			public readonly Dictionary<string, object> Members = new Dictionary<string, object>();

			public HostObject(Type type) : base(type) { }

			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				object result = null;
				if (call.MethodName.StartsWith("set_"))
					Members[call.MethodName.Substring(4)] = call.InArgs[0];
				else
				{
					object value;
					Members.TryGetValue(call.MethodName.StartsWith("get_") ? call.MethodName.Substring(4) : call.MethodName, out value);
					Func<object[], object> method = value as Func<object[], object>;
					result = method != null ? method(call.InArgs) : value;
				}
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
		}

		private static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "d2h-xmlsource-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Writes a manifest.info of a plug-in or script type into the installation's folder for it.
		/// </summary>
		private static void WriteManifest(string folder, string root, string typeName)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "manifest.info"),
				"<" + root + "><description>Test</description><descriptor><assembly>" + typeof(XmlSourceTests).Assembly.Location +
				"</assembly><type>" + typeName + "</type></descriptor></" + root + ">");
		}

		private static void Execute(SqliteConnection connection, string sql)
		{
			using (SqliteCommand command = new SqliteCommand(sql, connection))
				command.ExecuteNonQuery();
		}

		internal static List<string> Query(SqliteConnection connection, string sql)
		{
			List<string> rows = new List<string>();
			using (SqliteCommand command = new SqliteCommand(sql, connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					string[] values = new string[reader.FieldCount];
					for (int i = 0; i < values.Length; i++)
						values[i] = Convert.ToString(reader.GetValue(i));
					rows.Add(string.Join("|", values));
				}
			}
			return rows;
		}

		/// <summary>
		/// A new project database, made by the schema script shipped with the program, holding one plug-in document
		/// and the two heading styles of a new project.
		/// </summary>
		private static string CreateProject(string dir, out int fileId)
		{
			string file = Path.Combine(dir, "Project.d2h");
			string schema = Path.Combine(Path.GetDirectoryName(typeof(XmlSourceTests).Assembly.Location), "Schema", "D2HProject.sql");
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				foreach (string statement in File.ReadAllText(schema).Split(';'))
				{
					string sql = string.Join("\n", Array.FindAll(statement.Split('\n'), l => !l.TrimStart().StartsWith("--")));
					if (sql.Trim().Length > 0)
						Execute(connection, sql);
				}
				Execute(connection, "INSERT INTO [styles] ([name], [level]) VALUES ('Heading 1', 1)");
				Execute(connection, "INSERT INTO [styles] ([name], [level]) VALUES ('Heading 2', 2)");
				Execute(connection, "INSERT INTO [files] ([name], [type], [plugin]) VALUES ('guide', 9, 'xmltest')");
				fileId = Convert.ToInt32(Query(connection, "SELECT [id] FROM [files]")[0]);
			}
			return file;
		}

		private static PluggableDocuments CreatePluggableDocuments()
		{
			C1.D2H.XmlSource.TrueHelpInterfaces interfaces = new C1.D2H.XmlSource.TrueHelpInterfaces();
			interfaces.AddScriptMethod = delegate { };
			interfaces.GetScriptsMethod = delegate { return new ScriptInfo[0]; };
			interfaces.CreateStylesMethod = delegate { };
			return new PluggableDocuments(interfaces);
		}

		[Fact]
		public void CompiledDocumentIsImportedIntoProjectDatabase()
		{
			string dir = NewFolder();
			int fileId;
			string project = CreateProject(dir, out fileId);
			File.WriteAllText(Path.Combine(dir, "guide.xmlprop"), "<properties/>");
			File.WriteAllText(Path.Combine(dir, "guide.xml"),
				"<doc><topics><topic xmlid='intro' title='Introduction'><topic xmlid='usage' title='Usage'/></topic></topics>" +
				"<keywords><keyword name='setup' assoc='usage'/></keywords></doc>");
			string pluginFolder = Path.Combine(C1.D2HGlobals.Installation.Path, "Plugins", "XmlTest");
			WriteManifest(pluginFolder, "plugin", typeof(TestDocument).FullName);

			PluggableDocuments documents = CreatePluggableDocuments();
			documents.LoadPlugins();
			Directory.Delete(pluginFolder, true);
			documents.OnProjectChanged(project, string.Empty, Path.Combine(dir, "Output"), Path.Combine(dir, "Temp"));
			documents.AddDocument("guide", fileId, "xmltest");
			Assert.True(documents.Compile(documents.GetDocumentById(fileId)));

			using (SqliteConnection connection = new SqliteConnection("Data Source=" + project))
			{
				connection.Open();
				Assert.Equal(new[] { "Introduction|intro|0|" + fileId + "|Heading 1", "Usage|usage|Introduction|" + fileId + "|Heading 2" },
					Query(connection, "SELECT t.[title], t.[xmlid], COALESCE(p.[title], t.[parent]), t.[file], s.[name] FROM [topics] t " +
						"LEFT JOIN [topics] p ON p.[id] = t.[parent] LEFT JOIN [styles] s ON s.[id] = t.[style] ORDER BY t.[order]"));
				Assert.Equal(new[] { "setup|Usage" }, Query(connection,
					"SELECT k.[name], t.[title] FROM [index] i JOIN [keywords] k ON k.[id] = i.[keyword] JOIN [topics] t ON t.[id] = i.[topic]"));
				// Link tags from the xmlid and, the heading styles being auto-link, from the title; names are unique
				// regardless of case.
				Assert.Equal(new[] { "Introduction|Introduction", "Usage0|Usage", "intro|Introduction", "usage|Usage" }, Query(connection,
					"SELECT j.[name], t.[title] FROM [jumps] j JOIN [topics] t ON t.[id] = j.[topic] ORDER BY j.[name]"));
			}

			// Compiling again updates the topics this document imported (found by xmlid) instead of adding them anew,
			// and drops the keyword its file no longer has.
			File.WriteAllText(Path.Combine(dir, "guide.xml"),
				"<doc><topics><topic xmlid='intro' title='Introduction'><topic xmlid='usage' title='Using it'/></topic></topics></doc>");
			Assert.True(documents.Compile(documents.GetDocumentById(fileId)));
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + project))
			{
				connection.Open();
				Assert.Equal(new[] { "Introduction|intro", "Using it|usage" },
					Query(connection, "SELECT [title], [xmlid] FROM [topics] ORDER BY [order]"));
				Assert.Empty(Query(connection, "SELECT [name] FROM [keywords]"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void MalformedImportDocumentIsRejected()
		{
			ImportFileValidator validator = new ImportFileValidator();
			List<string> errors = new List<string>();
			validator.ErrorFinded += delegate(object sender, EventArgs e) { errors.Add(((ValidationErrorArgs)e).Level + ": " + ((ValidationErrorArgs)e).Message); };
			XmlDocument doc = new XmlDocument();

			doc.LoadXml("<doc><topics><topic title='No id'/></topics></doc>");
			Assert.False(validator.Validate(doc));
			Assert.Single(errors);
			Assert.StartsWith("Error: ", errors[0]);
			Assert.Contains("xmlid", errors[0]);

			// Without repair a duplicate id stops the import; with it the second topic gets a new id.
			errors.Clear();
			doc.LoadXml("<doc><topics><topic xmlid='a' title='One'/><topic xmlid='a' title='Two'/></topics></doc>");
			Assert.False(validator.Validate(doc));
			Assert.Equal(new[] { "Error: Duplicate XmlID, assigned to more than one topic: 'a'" }, errors);
			validator.RepairIfErrors = true;
			Assert.True(validator.Validate(doc));
			Assert.NotEqual("a", ((XmlElement)doc.SelectNodes("//topic")[1]).GetAttribute("xmlid"));
		}

		[Fact]
		public void ScriptEntryRunsOnActiveLinkOfItsStyle()
		{
			string scriptFolder = Path.Combine(C1.D2HGlobals.Installation.Path, "Scripts", "TestLinks");
			WriteManifest(scriptFolder, "script", typeof(LinkScript).FullName);

			HostObject style = new HostObject(typeof(DocToHelp.Style));
			style.Members["ID"] = 7;
			style.Members["Name"] = "ApiLink";
			HostObject styles = new HostObject(typeof(DocToHelp.Styles));
			styles.Members["Item"] = (Func<object[], object>)(args => (string)args[0] == "ApiLink" ? style.GetTransparentProxy() : null);
			HostObject link = new HostObject(typeof(DocToHelp.Link));
			link.Members["Text"] = "String.Format";
			link.Members["Style"] = style.GetTransparentProxy();
			HostObject project = new HostObject(typeof(DocToHelp.Project));
			project.Members["Styles"] = (Func<object[], object>)(args => styles.GetTransparentProxy());
			project.Members["ActiveLink"] = (Func<object[], object>)(args => link.GetTransparentProxy());

			C1.D2H.Scripts.TrueHelpInterfaces interfaces = new C1.D2H.Scripts.TrueHelpInterfaces();
			interfaces.AddScriptMethod = delegate { return 5; };
			interfaces.CreateStylesMethod = delegate { };
			interfaces.GetStyleNamesMethod = delegate(IntPtr doc, int id) { return id == 5 ? new string[] { "ApiLink" } : null; };
			ScriptsManager manager = new ScriptsManager(interfaces);
			manager.LoadSriptTypes();
			Directory.Delete(scriptFolder, true);
			manager.SetProject(project.GetTransparentProxy());
			manager.AddScriptEntry(5, "Links", "testlinks");

			manager.ProcessActiveLink();
			Assert.Equal("[Links] String.Format", link.Members["Text"]);

			// A link of a style no script owns is left alone.
			style.Members["ID"] = 8;
			manager.ProcessActiveLink();
			Assert.Equal("[Links] String.Format", link.Members["Text"]);
		}
	}
}
