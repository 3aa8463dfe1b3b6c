/*
 * Exposes each row of the project's "links" table as a D2HLink with typed properties, and loads
 * those rows into D2HLinkCollection, either all of them or only those with one status. Related
 * document, topic, style and window are stored as integer IDs and looked up in the project's
 * collections on each read, with IDs below 1 giving null. AddBrokenLink builds a new row, sets its
 * status, text and references, then adds it to the collection.
 */
namespace DocToHelpUI
{
	public class D2HLink : DataRowWrapper
	{
		//========================================================
		// Constructors
		public D2HLink()
		{
		}

		public D2HLink(SmartDataRow dr) : base(dr)
		{
		}

		//========================================================
		// Column accessors
		public string Text
		{
			get 
			{
				return (string) GetValue("text");
			}
			set
			{
				SetValue("text", value);
			}
		}

		public int GoTo
		{
			get
			{
				return (int) GetValue("goto");
			}
			set
			{
				SetValue("goto", value);
			}
		}

		public short Status
		{
			get
			{
				return (short) GetValue("status");
			}
			set
			{
				SetValue("status", value);
			}
		}

		public string Autolink
		{
			get
			{
				return (string) GetValue("autolink");
			}
			set
			{
				SetValue("autolink", value);
			}
		}

		public string Tag
		{
			get
			{
				return (string) GetValue("tag");
			}
			set
			{
				SetValue("tag", value);
			}
		}

		public string OriginalTag
		{
			get
			{
				return (string) GetValue("originaltag");
			}
			set
			{
				SetValue("originaltag", value);
			}
		}

		public int Misc
		{
			get
			{
				return (int) GetValue("misc");
			}
			set
			{
				SetValue("misc", value);
			}
		}

		public string Anchor
		{
			get
			{
				return (string) GetValue("anchor");
			}
			set
			{
				SetValue("anchor", value);
			}
		}

		public bool ByXmlId
		{
			get 
			{
				return (bool) GetValue("byxmlid");
			}
			set
			{
				SetValue("byxmlid", value);
			}
		}

		public D2HDocument Document
		{
			get
			{
				int id = (int) GetValue("document");
				// A stored ID of 0 or less means no related object, so null is returned without a
				// lookup; PopulateReadOnlyFields writes 0 when given null.
				if (id >= 1)
					return ((D2HCollection<D2HDocument>) Project.Documents).Find(id);
				else
					return null;
			}
		}

		public D2HTopic Topic
		{
			get
			{
				int id = (int) GetValue("topic");
				if (id >= 1)
					return (D2HTopic) Project.Topics.Find(id);
				else
					return null;
			}
		}

		public D2HStyle Style
		{
			get
			{
				int id = (int) GetValue("style");
				if (id >= 1)
					return ((D2HCollection<D2HStyle>) Project.Styles).Find(id);
				else
					return null;
			}
		}

		public D2HWindow Window
		{
			get
			{
				int id = (int) GetValue("window");
				if (id >= 1)
					return (D2HWindow) Project.Windows.Find(id);
				else
					return null;
			}
		}

		//========================================================
		// Function Miscellaneous
		public override string ToString()
		{
			return this.Text;
		}

		//========================================================
		// Internal Functions
		internal void PopulateReadOnlyFields(D2HDocument document, D2HTopic topic, D2HStyle style, D2HWindow window)
		{
			// Each reference is written as the object's ID, or 0 for null, which the Document,
			// Topic, Style and Window getters read back as null. Those properties have no setters,
			// so this method is the only shown way to change these columns.
			SetValue("document", document != null ? document.ID : 0);
			SetValue("topic", topic != null ? topic.ID : 0);
			SetValue("style", style != null ? style.ID : 0);
			SetValue("window", window != null ? window.ID : 0);
		}
	}


	public class D2HLinkCollection : D2HCollection<D2HLink>
	{
		//========================================================
		// Constructors
		public D2HLinkCollection(D2HProject project) : base(project, null)
		{
			// The base constructor is given null, so _dt is assigned here from the project's
			// "links" table before Fill is called.
			_dt = (SmartDataTable) project.Tables["links"];
			Fill(null, null, true);
		}

		public D2HLinkCollection(D2HProject project, short status) : base(project, null)
		{
			_dt = (SmartDataTable) project.Tables["links"];
			// Only rows whose [status] column equals the given value are loaded, with the value
			// passed as argument {0} rather than built into the filter text.
			Fill("[status]={0}", new object[] {status}, true);
		}

		//========================================================
		// Functions
		public D2HLink AddBrokenLink(string text, D2HDocument document, D2HTopic topic, D2HStyle style)
		{
			// The new link gets Status 0 and no window, since null is passed for it.
			SmartDataRow dr = NewRow();
			D2HLink link = new D2HLink(dr);
			link.Status = 0;
			link.Text = text;
			link.PopulateReadOnlyFields(document, topic, style, null);
			this.Add(link);
			return link;
		}

		//========================================================
		// Overrides
		protected override bool TeamSupport
		{
			// This collection reports no team support to its base class.
			get { return false; }
		}
	}
}
