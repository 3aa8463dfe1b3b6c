// Stand-in for the build engine's automation server DocToHelp.Application (coclass ApplicationClass, whose object
// model 015_DocToHelp declares) and, with Program.cs, for the engine executable C1D2HE.exe. The engine is a help
// compiler that no part holds; this stand-in works on the project database it is given and computes all it reports.
//
// Object model (namespace DocToHelp.Engine; every class is partial, split by area, so that members can be added in
// files of their own):
//   Application (Application.cs)      Open, Close, Quit, ActiveProject, Styles, Documents, Version, VerifyLicense,
//                                     GetBuiltInHeadingStyle
//   Project     (Project.cs)          one open project database: FileName, Path, Name, Target (the target being built),
//                                     Targets, Documents, Topics, Styles, Properties, RebuildTOCNoException; the SQL
//                                     helpers Query/Scalar/Execute (parameters as "?")
//   HelpTarget, HelpTargets (Target.cs)  a row of [targets]: Name, Platform, OutputDir, BaseName, FileName, Dirty,
//                                     Properties (extender values)
//   Documents, Document, Topics, Topic (Topics.cs)  rows of [files] and [topics]
//   Styles, Style (Styles.cs)         rows of [styles]
//   Build (Build.cs)                  what C1D2HE.exe -build/-make does for one target, and the project's log
//                                     (LogMessage, LogError, LogProgress: D2H: lines on stdout, rows of [errors])
//   D2HConverter (Converter.cs)       ProgID DocToHelp.D2HConverter
//
// Each object is a MarshalByRefObject holding only the members its callers call. Callers reach them as through
// IDispatch: late-bound callers by InvokeMember (C1.Util.ComActivation hands out a Type that calls by name on
// whichever engine object it is given), typed callers through C1.Util.Dispatch.Wrap / Dispatch.As<T>, which makes an
// engine object appear as the 015 interface asked for (DocToHelp.Project, Topic ...) and forwards calls by name
// (get_X/set_X to a property X, a method X for a parameterized property); results are wrapped in turn.
using System;
using System.Runtime.InteropServices;

namespace DocToHelp.Engine
{
	[ComVisible(true)]
	[ProgId("DocToHelp.Application")]
	[Guid("9BE29AC0-ACEB-4744-8E22-81B35C3884C8")]
	public partial class Application : MarshalByRefObject
	{
		Project _project;

		/// <summary>
		/// The open project (null when none is open).
		/// </summary>
		public Project ActiveProject
		{
			get { return _project; }
		}

		public void Open(string fileName)
		{
			Close();
			_project = new Project(this, fileName);
		}

		public void Close()
		{
			if (_project != null)
				_project.Close();
			_project = null;
		}

		public void Quit()
		{
			Close();
		}

		/// <summary>
		/// The styles of the open project.
		/// </summary>
		public Styles Styles
		{
			get { return Active.Styles; }
		}

		public Documents Documents
		{
			get { return Active.Documents; }
		}

		/// <summary>
		/// The engine's build number (the revision of its version), which projects shared by a team record.
		/// </summary>
		public int Version
		{
			get { return typeof(Application).Assembly.GetName().Version.Revision; }
		}

		/// <summary>
		/// The engine's licence check: no licence is installed here, so it always answers false.
		/// </summary>
		public bool VerifyLicense(int component, bool showMessage)
		{
			return false;
		}

		/// <summary>
		/// The name of a built-in heading style by the word processor's id (-2 is Heading 1 ... -10 Heading 9).
		/// </summary>
		public string GetBuiltInHeadingStyle(int id)
		{
			return id <= -2 && id >= -10 ? "Heading " + (-1 - id) : string.Empty;
		}

		Project Active
		{
			get
			{
				if (_project == null)
					throw new InvalidOperationException("No project is open.");
				return _project;
			}
		}
	}
}
