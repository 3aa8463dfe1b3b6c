using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// A page of target properties (one per kind of target) and each group of properties on it
	/// (basic, localization, appearance, strings...), which are pages themselves. The targets
	/// dialog gives the page the tree node of the target (SelectedNode, its Tag the target), which
	/// loads the page; each page hands the node on to its groups and saves them itself.
	/// </summary>
	public class TargetPropertiesBase : UserControl
	{
		private TreeNode _selectedNode;

		public TargetPropertiesBase()
		{
			AutoScroll = true;
		}

		#region properties

		/// <summary>
		/// The tree node of the target shown; setting it loads the target's data.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNode SelectedNode
		{
			get { return _selectedNode; }
			set
			{
				_selectedNode = value;
				LoadTargetData();
			}
		}

		[Browsable(false)]
		public D2HTarget Target
		{
			get { return _selectedNode == null ? null : _selectedNode.Tag as D2HTarget; }
		}

		[Browsable(false)]
		public D2HProject Project
		{
			get { return Target == null ? null : Target.Project; }
		}

		/// <summary>
		/// The default values of the target settings the page edits.
		/// </summary>
		[Browsable(false)]
		protected TargetDefaultValues DefaultValues
		{
			get { return new TargetDefaultValues(); }
		}

		[Browsable(false)]
		public D2HMainForm MainForm
		{
			get { return D2HMainForm.FindMainForm(); }
		}

		#endregion

		/// <summary>
		/// True when no other target of the project has the name (in any case).
		/// </summary>
		protected bool IsNameUnique(string name)
		{
			D2HTarget other = Project == null ? null : Project.Targets.FindByName(name);
			return other == null || other == Target;
		}

		#region groups

		/// <summary>
		/// The groups of properties on this page (at any depth of its controls).
		/// </summary>
		public TargetPropertiesBase[] GetPropertiesGroups()
		{
			List<TargetPropertiesBase> groups = new List<TargetPropertiesBase>();
			AddGroups(Controls, groups);
			return groups.ToArray();
		}

		private static void AddGroups(Control.ControlCollection controls, List<TargetPropertiesBase> groups)
		{
			foreach (Control control in controls)
			{
				if (control is TargetPropertiesBase)
					groups.Add((TargetPropertiesBase)control);
				else
					AddGroups(control.Controls, groups);
			}
		}

		/// <summary>
		/// Fills the controls from the target.
		/// </summary>
		public virtual void LoadTargetData()
		{
		}

		/// <summary>
		/// Takes the controls' values into the target; false (a value refused) keeps the target
		/// shown.
		/// </summary>
		public virtual bool SaveTargetData()
		{
			return true;
		}

		#endregion

		#region collapsed groups (kept in the settings of the dialog)

		public virtual bool BasicGroupCollapsed { get { return false; } set { } }
		public virtual bool LocalizationGroupCollapsed { get { return false; } set { } }
		public virtual bool AdvancedGroupCollapsed { get { return false; } set { } }
		public virtual bool AppearanceGroupCollapsed { get { return false; } set { } }
		public virtual bool RelatedLinksGroupCollapsed { get { return false; } set { } }
		public virtual bool StringsGroupCollapsed { get { return false; } set { } }
		public virtual bool NaturalSearchGroupCollapsed { get { return false; } set { } }
		public virtual bool BuildGroupCollapsed { get { return false; } set { } }
		public virtual bool GeneralGroupCollapsed { get { return false; } set { } }
		public virtual bool NotificationGroupCollapsed { get { return false; } set { } }
		public virtual bool TocParentGroupCollapsed { get { return false; } set { } }

		#endregion
	}

	/// <summary>
	/// The defaults a target property page resets its settings to.
	/// </summary>
	public class TargetDefaultValues
	{
		/// <summary>The background color of the help pages (an OLE color).</summary>
		public int BackgroundColor
		{
			get { return DocToHelpUI.DefaultValues.BackgroundColor; }
		}
	}
}
