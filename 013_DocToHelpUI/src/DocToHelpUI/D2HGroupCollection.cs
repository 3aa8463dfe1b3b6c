/*
 * Keeps the project's groups by trimmed name, so adding a name that already exists returns that
 * group instead of creating a second one.
 */
using System;

namespace DocToHelpUI
{
	[D2HExportClass("groups", CollectionFlag = ExportImportCollections.Groups)]
	public class D2HGroupCollection: D2HCollection<D2HGroup>
	{
		public D2HGroupCollection(D2HProject project)
			: base(project, "groups")
		{}

		public D2HGroup Add(string groupName)
		{
			// Defaults to no style, no script and auto set to true.
			return Add(groupName, null, null, true);
		}

		public D2HGroup Add(string groupName, D2HStyle style, D2HScript script, bool auto)
		{
			groupName = groupName.Trim();

			// An existing match is returned as it is, and its style, script and auto flag stay
			// unchanged.
			D2HGroup group = Find(groupName);
			if (group == null)
			{
				SmartDataRow dr = NewRow();
				dr["name"] = groupName;
				dr["script"] = script == null ? 0 : script.ID; 
				group = new D2HGroup(dr);
				group.Style = style;
				group.Auto = auto;

				Add(group);
			}
			return group;
		}

		public bool Contains(string groupName)
		{
			return (Find(groupName) != null);
		}

		public D2HGroup Find(string groupName)
		{
			// Single quotes are doubled for the filter expression, so it's becomes [name]='it''s'.
			return Find("[name]='{0}'", groupName.Trim().Replace("'", "''"));
		}

		public override D2HGroup FindByName(string groupName)
		{
			return Find(groupName);
		}

		public D2HGroup[] FindImported(D2HDocument document)
		{
			return FindAll("[imported]={0}", document.ID);
		}

		public string MakeUniqueName()
		{
			string strName = DocToHelpUI.Properties.Resources.sNewGroup;
			int i = 0;
			string s = strName;
			
			// If the base name and the name with suffix 1 are both taken, the loop stops at suffix
			// 2.
			while (Find(s) != null)
			{
				s = string.Format("{0} {1}", strName, ++i);
			}
			return s;
		}

	}
}
