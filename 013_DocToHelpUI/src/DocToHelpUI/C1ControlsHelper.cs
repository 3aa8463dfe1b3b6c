using System;
using C1.Win.C1Ribbon;
using C1.Win.C1DynamicHelp;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace DocToHelpUI
{
	/// <summary>
	/// Used to resolve C1Controls used in DocToHelp
	/// </summary>
	static internal class C1ControlsHelper
	{
		/// <summary>
		/// Resolves UIElementInfo for control
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		internal static UIElementInfo ResolveControl(object control)
		{
			// Tries the ribbon first, then the flex grid. The first non-null result wins.
			UIElementInfo info = C1RibbonHelper.ResolveControl(control);
			if (info == null)
				info = C1FlexGridHelper.ResolveControl(control);
			return info;
		}
		/// <summary>
		/// Returns item index for the specified control.
		/// </summary>
		internal static int IndexOf(UIElementInfo control)
		{
			int res = C1RibbonHelper.IndexOf(control);
			// Any negative result from both helpers is reported as -1.
			if (res < 0)
				res = DragTabControlHelper.IndexOf(control);
			if (res < 0)
				return -1;
			return res;
		}
		/// <summary>
		/// Returns subcontrol parent control with specified name.
		/// </summary>
		internal static object FindControl(object parent, string name)
		{
			// Tries the ribbon, then the tab control, then the grid, and returns null if none of
			// them finds the control.
			object res = C1RibbonHelper.FindControl(parent, name);
			if (res == null)
				res = DragTabControlHelper.FindControl(parent, name);
			if (res == null)
				res = C1FlexGridHelper.FindControl(parent, name);
			return res;
		}
		/// <summary>
		/// Returns child control of control <paramref name="parent"/> for specified point.
		/// </summary>
		internal static object GetChildAtPoint(object parent, Point pt)
		{
			// Same lookup order as FindControl. Returns null if no helper finds a child at the
			// point.
			object res = C1RibbonHelper.GetChildAtPoint(parent, pt);
			if (res == null)
				res = DragTabControlHelper.GetChildAtPoint(parent, pt);
			if (res == null)
				res = C1FlexGridHelper.GetChildAtPoint(parent, pt);
			return res;
		}
	}
}
