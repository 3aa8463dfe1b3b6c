
/*
 * Wraps rows of the project's "linkrefs" table as typed objects with link, target and private
 * values, and loads those rows into a collection that reports no team support.
 */
namespace DocToHelpUI
{
	public class D2HLinkRefs : DataRowWrapper
	{
		public D2HLinkRefs()
		{
		}
	
		public D2HLinkRefs(SmartDataRow dr) : base(dr)
		{
		}

		public int Link
		{
			get
			{
				return (int)GetValue("link");
			}
			set
			{
				SetValue("link", value);
			}
		}

		public int Target
		{
			get
			{
				return (int)GetValue("target");
			}
			set
			{
				SetValue("target", value);
			}
		}

		public bool Private
		{
			get
			{
				return (bool)GetValue("private");
			}
			set
			{
				SetValue("private", value);
			}
		}

	}

	public class D2HLinkRefsCollection : D2HCollection<D2HLinkRefs>
	{
		public D2HLinkRefsCollection(D2HProject project) : base(project, null)
		{
			// The base constructor gets null, so the table is looked up by name here and assigned
			// before Fill runs.
			_dt = (SmartDataTable)project.Tables["linkrefs"];
			Fill(null, null, true);
		}

		protected override bool TeamSupport
		{
			get {return false;}
		}
	}
}
