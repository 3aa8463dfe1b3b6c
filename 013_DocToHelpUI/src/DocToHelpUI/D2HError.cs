/*
 * Wraps rows of the project's "errors" table as error records tied to a build target, and groups
 * them per target. D2HErrorCollection loads the rows whose target column matches its target's ID
 * when it is constructed. Add creates a new row, fills type, code and message, then writes the
 * target, document and topic IDs before adding the record. The Document, Topic and Target getters
 * turn the stored IDs back into objects through the project's collections, with 0 standing for
 * none.
 */
using System;
using System.Data.SqlClient;

namespace DocToHelpUI
{
	public class D2HError : DataRowWrapper
	{
		public D2HError() : base()
		{
		}

		public D2HError(SmartDataRow dr) : base(dr)
		{
		}

		public string Message
		{
			get { return (string)GetValue("message"); }
			set { SetValue("message", value); }
		}

		public ErrorType Type
		{
			get { return (ErrorType)GetValue("type"); }
			set { SetValue("type", value); }
		}

		public int Code
		{
			get { return (int)GetValue("code", 0); }
			set { SetValue("code", value); }
		}

		public D2HDocument Document
		{
		    get
		    {
		    	// An ID below 1, including the 0 written for a null document, returns null without
		    	// a lookup.
		    	int id = (int)GetValue("file", 0);
		    	return id >= 1 ? ((D2HCollection<D2HDocument>)Project.Documents).Find(id) : null;
		    }
		}

		public D2HTopic Topic
		{
		    get
		    {
		    	int id = (int)GetValue("topic", 0);
		    	return id >= 1 ? Project.Topics.Find(id) : null;
		    }
		}

		public D2HTarget Target
		{
		    get
		    {
		    	int id = (int)GetValue("target", 0);
		    	return id >= 1 ? Project.Targets.Find(id) : null;
		    }
		}

		public override string ToString()
		{
			return Message;
		}

		internal void PopulateReadOnlyFields(D2HTarget target, D2HDocument document, D2HTopic topic)
		{
			// The target must be non-null here, while a null document or topic is stored as 0 so
			// its getter later returns null.
			SetValue("target", target.ID);
			SetValue("file", document == null ? 0 : document.ID);
			SetValue("topic", topic == null ? 0 : topic.ID);
		}
	}

	public class D2HErrorCollection : D2HCollection<D2HError>
	{
		private D2HTarget _target;

		public D2HErrorCollection(D2HTarget target) : base(null, null)
		{
			if (target == null)
				throw new ArgumentNullException("target");

			// The project is taken from the target so the table lookup and later finds go to the
			// target's own project.
			_target = target;
			_project = target.Project;

			// load
			_dt = (SmartDataTable)_project.Tables["errors"];
			// Only rows whose target column equals this target's ID are loaded.
			Fill("[target]={0}", new object[]{target.ID}, true);
		}

		public void Clear()
		{
			ClearItems();
		}

		public D2HError Add(ErrorType type, string message, D2HDocument document, D2HTopic topic, int code)
		{
			SmartDataRow dr = NewRow();
			D2HError err = new D2HError(dr);
			err.Type = type;
			err.Code = code;
			err.Message = message;
			// Runs after the editable fields so the row carries its owner IDs before it joins the
			// collection.
			err.PopulateReadOnlyFields(_target, document, topic);
			Add(err);

			return err;
		}

		protected override bool TeamSupport
		{
			get { return false; }
		}
	}
}
