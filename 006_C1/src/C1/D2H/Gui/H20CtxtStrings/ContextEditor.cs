using System;
using System.Windows.Forms;
using C1.Util;
using DocToHelp;

namespace C1.D2H.Gui.H20CtxtStrings
{
	/// <summary>
	/// Help2 context editor.
	/// </summary>

	public class ContextEditor
	{
		bool m_fullView;

		bool m_cancelled;

		// Constructor

		/// <summary>
		/// Default class constructor, creates editor title window, but not shows it.
		/// </summary>
		public ContextEditor()
		{
		}

		/// <summary>
		/// Function for retrieving FullView flag state. 
		/// </summary>
		public bool fullView()
		{
			return m_fullView;
		}
		
		/// <summary>
		/// Function for retrieving canceled flag. 
		/// </summary>
		public bool cancelled()
		{
			return m_cancelled;
		}
        
		/// <summary>
		/// Show editor window.
		/// </summary>
		/// <param name="project">
		/// Active project object.
		/// </param>
		/// <param name="ownerHandle">
		/// Window handle of caller window.
		/// </param>
		/// <param name="topic">
		/// Selected topic.
		/// </param>
		/// <param name="context">
		/// Start context string.
		/// </param>
		public string Show(object project, IntPtr ownerHandle, int topic, string context)
		{
			// Reset first, so a failing dialog does not report the previous call's state.
			m_fullView = false;
			contextEditorForm ceForm = new contextEditorForm(topic);
			//Set project reference
			Project prj = (Project)project;
			ceForm.setProject(prj);
			ceForm.startEditing(context, new Utils.parentWindow(ownerHandle));
			// Full view is reported only when the dialog asked for it and the project has
			// siblings.
			m_fullView = (ceForm.wasFullView() == true) && (prj.GetSiblings("") != "");
			m_cancelled = (ceForm.wasCancelled() == true);

			// Returns the edited context string. Check cancelled() to know whether to apply it.
			return ceForm.getContextResult();
		}
	}
}
