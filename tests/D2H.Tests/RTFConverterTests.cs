using System;
using System.Collections;
using System.IO;
using C1.DocToHelp.RTFConverter;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The WinHelp project converter (008): a small project (.hpj with [FILES], [MAP] and [WINDOWS],
	/// one .rtf with three topics using #, $ and K footnotes and a jump link).
	/// </summary>
	public class RTFConverterTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "rtfconv_" + Guid.NewGuid().ToString("N"));

		public RTFConverterTests()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "src"));
			File.WriteAllText(Hpj, "[OPTIONS]\r\nTITLE=Sample Help\r\n\r\n[FILES]\r\ntopics.rtf\r\n\r\n[MAP]\r\nIDH_INTRO 10\r\nIDH_SETUP=0x14\r\n\r\n" +
				"[WINDOWS]\r\nmain=\"Sample Help\",(10,10,500,600),,,(255,255,255)\r\n");
			File.WriteAllText(Path.Combine(_dir, "src", "help.cnt"), ":Base help.hlp\r\n1 Getting started\r\n2 Introduction=IDH_INTRO\r\n2 Setup=IDH_SETUP\r\n");
			File.WriteAllText(Path.Combine(_dir, "src", "topics.rtf"),
				@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}" +
				Topic("IDH_INTRO", "Introduction", "start;overview", @"See \uldb Setup\ul0{\v IDH_SETUP}.") + @"\page " +
				Topic("IDH_SETUP", "Setup", "installing", "Run the installer.") + @"\page " +
				Topic("IDH_USAGE", "Usage", "starting", "Use it.") + "}");
		}

		private static string Topic(string id, string title, string keywords, string body)
		{
			return @"{\super #{\footnote # " + id + @"}}{\super ${\footnote $ " + title + @"}}{\super K{\footnote K " + keywords + @"}}" +
				@"{\b " + title + @"}\par " + body + @"\par ";
		}

		// The converter writes Windows paths; MONO_IOMAP maps them here.
		private static string Local(string path)
		{
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}

		private string Hpj
		{
			get { return Path.Combine(_dir, "src", "help.hpj"); }
		}

		public void Dispose()
		{
			try { Directory.Delete(_dir, true); } catch { }
		}

		private static WinHelpConverterData Data(string hpj, string d2h)
		{
			WinHelpConverterData data = new WinHelpConverterData();
			data.IsRoboHelp = false;
			data.HPJPath = hpj;
			data.D2HPath = d2h;
			return data;
		}

		[Fact]
		public void ConvertsProjectUpToTheBuildEngine()
		{
			string d2h = Path.Combine(_dir, "out", "Converted.d2h");

			// The project file is read; opening the new project needs the program's automation
			// server (DocToHelp.Application), which is not there yet.
			Exception e = Assert.Throws<Exception>(() => new WinHelpConverterStarter().Run(Data(Hpj, d2h)));
			Assert.Equal(C1.D2H.D2HConst.ErrorCannotStartD2H, e.Message);

			HPJProject project = new HPJProject(Hpj, d2h, false, delegate { });
			Assert.Empty(project.Warnings);
			Assert.Equal("Sample Help", project.Options["title"]);
			RTFFile file = null;
			foreach (RTFFile f in project.Files)
				file = f;
			Assert.Equal(1, project.Files.Count);
			Assert.Equal(Path.Combine(_dir, "src", "topics.rtf"), Local(file.Source));
			Assert.Equal(Path.Combine(_dir, "out", "Documents", "topics.doc"), Local(file.Destination));
			Hashtable map = new Hashtable();
			foreach (DictionaryEntry entry in project.Map)
				map[entry.Value] = entry.Key;
			Assert.Equal(10, map["IDH_INTRO"]);
			Assert.Equal(20, map["IDH_SETUP"]);
			TOCItem book = (TOCItem)Assert.Single(project.Contents.Items);
			Assert.True(book.IsBook);
			Assert.Equal("Getting started", book.Title);
			Assert.Equal(2, book.Children.Count);
			Assert.Equal("IDH_INTRO", ((TOCItem)book.Children[0]).Tag);
			Assert.Equal("IDH_SETUP", ((TOCItem)book.Children[1]).Tag);
		}

		[Fact]
		public void RefusesUnreadableProjectFile()
		{
			string hpj = Path.Combine(_dir, "src", "broken.hpj");
			Directory.CreateDirectory(hpj);
			Exception e = Assert.Throws<Exception>(() => new WinHelpConverterStarter().Run(Data(hpj, Path.Combine(_dir, "out", "x.d2h"))));
			Assert.StartsWith("Error reading project file " + hpj, e.Message);
			Assert.False(Directory.Exists(Path.Combine(_dir, "out")));
		}
	}
}
