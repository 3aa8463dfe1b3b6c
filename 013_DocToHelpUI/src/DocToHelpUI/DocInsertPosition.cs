using C1.Win.C1DynamicHelp;

namespace DocToHelpUI
{
	/// <summary>
	/// Represents new document node insert position using D2HDocumentView.
	/// </summary>
	public class DocInsertPosition : InsertPosition
	{
		#region Public methods
		/// <summary>
		/// Creates DocInsertPosition instance.
		/// </summary>
		/// <param name="view">Associated tree view</param>
		public DocInsertPosition(System.Windows.Forms.TreeView view) : base(view)
		{
		}
	
		/// <summary>
		/// Creates DocInsertPosition instance.
		/// </summary>
		/// <param name="view">Associated tree view</param>
		/// <param name="level">Level</param>
		/// <param name="nodes">Parent nodes collection</param>
		/// <param name="index">Position</param>
		public DocInsertPosition(System.Windows.Forms.TreeView view, int level, System.Windows.Forms.TreeNodeCollection nodes, int index) : base(view, level, nodes, index)
		{
		}
		#endregion

		#region Public updae
		/// <summary>
		/// Updates parent nodes collection according current level.
		/// </summary>
		/// <param name="level">Current level</param>
		/// <param name="project">D2H project</param>
		public void Update(int level, D2HProject project)
		{
			Update(level);

            // When inserting at the end of the root, the new node goes before a trailing glossary
            // document, so the glossary stays last.
            if (project != null && _index > 0 && _nodes == _view.Nodes && _index == _nodes.Count)
            {
                D2HDocument glossary = project.Properties.Glossary;
                D2HDocument lastDoc = _nodes[_index - 1].Tag as D2HDocument;
                if (glossary != null && lastDoc != null && lastDoc == glossary)
                {
                    _index--;
                }
            }
		}
		#endregion
	}
}
