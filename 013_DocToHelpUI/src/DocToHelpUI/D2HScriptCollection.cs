/*
 * Holds the project's scripts, whose names must be non-empty after trimming and unique. It also
 * decides whether the collection takes part in export, based on whether it has any public script.
 */
using System;
using System.Collections;

namespace DocToHelpUI
{
	[D2HExportClass("scripts", CollectionFlag = ExportImportCollections.Scripts)]
	public class D2HScriptCollection: D2HCollection<D2HScript>
	{
		public D2HScriptCollection(D2HProject project)
			: base(project, "scripts")
		{}

		public D2HScript Add(string scriptName)
		{
			// Null, blank and duplicate names throw ArgumentException, and the duplicate check
			// runs on the trimmed name.
			if (scriptName == null) throw new ArgumentException(Properties.Resources.sInvalidScriptName);

			scriptName = scriptName.Trim();
			if (scriptName == string.Empty)
				throw new ArgumentException(Properties.Resources.sInvalidScriptName);
			if (Contains(scriptName))
				throw new ArgumentException(string.Format(Properties.Resources.sScriptMustBeUnique, scriptName));

			SmartDataRow dr = NewRow();
			dr["name"] = scriptName;
			dr["private"] = false; // just to fill an empty field

			D2HScript script = new D2HScript(dr);
			// New scripts start with empty code, as VB, not private, and with SuppressDefault off.
			script.Code = string.Empty;
			script.SuppressDefault = false;
			script.Type = ScriptType.VB;
			Add(script);

			return script;
		}

		public bool Contains(string scriptName)
		{
			return (FindByName(scriptName) != null);
		}

		public override D2HScript FindByName(string scriptName)
		{
			// The name is not trimmed here; null is searched as an empty name, and single quotes
			// are doubled for the filter.
			return Find("[name]='{0}'", (scriptName ?? string.Empty).Replace("'", "''"));
		}

		public IEnumerable GetPublic()
		{
			foreach (D2HScript script in this)
			{
				if (!script.Private)
					yield return script;
			}
		}

		public override ExportImportCollections GetCollectionFlag()
		{
			// The loop only tests whether at least one public script exists.
			foreach (D2HScript script in GetPublic())
			{
				// as soon as a public script is found, process the entire collection (private scripts will be exported too!)
				return D2HExporter.GetCollectionFlag(this.GetType());
			}

			return ExportImportCollections.None;
		}
	}
}
