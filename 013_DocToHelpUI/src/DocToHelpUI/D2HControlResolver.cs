/*
 * Extends the dynamic help resolver to handle ribbon items, groups and tabs, flex grid columns and
 * DragTabPage pages. ActivateUIElement hooks events on the owning ribbon, grid or tab control.
 * Those handlers report each element through HandleUIElementEvent as activated, or as deactivated
 * on mouse leave, dropdown close or cell leave. Lookups by name, by point and for element info try
 * C1ControlsHelper first and fall back to the base resolver when it returns null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using C1.Win.C1DynamicHelp;
using C1.Win.C1FlexGrid;
using C1.Win.C1Ribbon;

namespace DocToHelpUI
{
	internal class D2HControlResolver : UIElementResolver
	{
		/// <summary>
		/// Subscriptions go on the container, so each call adds another handler to the same ribbon,
		/// grid or tab control. Other element kinds, and a column or page without the expected
		/// parent, go to the base class.
		/// </summary>
		protected override bool ActivateUIElement(object UIElement)
		{
			bool b = false;

			if (UIElement is RibbonItem)
			{
				RibbonItem item = (RibbonItem)UIElement;
				item.Ribbon.RibbonEvent += new RibbonEventHandler(rib_RibbonEvent);
				b = true;
			}
			else if (UIElement is RibbonGroup)
			{
				RibbonGroup item = (RibbonGroup)UIElement;
				item.Ribbon.RibbonEvent += new RibbonEventHandler(rib_RibbonEvent);
				b = true;
			}
			else if (UIElement is RibbonTab)
			{
				RibbonTab item = (RibbonTab)UIElement;
				item.Ribbon.RibbonEvent += new RibbonEventHandler(rib_RibbonEvent);
				b = true;
			}
			else if (UIElement is Column)
			{
				// The grid is taken as the parent of the control that C1FlexGridHelper resolves
				// for the column.
				Control c = (Control)C1FlexGridHelper.ResolveControl(UIElement).Parent;
				if (c is C1FlexGrid)
				{
					C1FlexGrid flex = (C1FlexGrid)c;
					flex.EnterCell += new EventHandler(flexGrid_EnterCell);
					flex.LeaveCell += new EventHandler(flexGrid_LeaveCell);
					b = true;
				}
			}
			else if (UIElement is DragTabPage)
			{
				DragTabPage tabPage = (DragTabPage)UIElement;
				if (tabPage.Parent is DragTabControl)
				{
					DragTabControl tabs = (DragTabControl)tabPage.Parent;
					tabs.SelectedTabChanged += new EventHandler(tabs_SelectedTabChanged);
					b = true;
				}
			}

			if (b)
				return true;

			return base.ActivateUIElement(UIElement);
		}

		protected override object FindUIElement(object parent, string name)
		{
			object child = C1ControlsHelper.FindControl(parent, name);
			if (child != null)
				return child;

			return base.FindUIElement(parent, name);
		}

		protected override object GetUIElementAtPoint(object parent, Point pt)
		{
			object child = C1ControlsHelper.GetChildAtPoint(parent, pt);
			if (child != null)
				return child;

			return base.GetUIElementAtPoint(parent, pt);
		}

		protected override UIElementInfo GetUIElementInfo(object UIElement)
		{
			UIElementInfo elmInfo = C1ControlsHelper.ResolveControl(UIElement);
			
			if (elmInfo != null)
				return elmInfo;

			return base.GetUIElementInfo(UIElement);
		}

		private void tabs_SelectedTabChanged(object sender, EventArgs e)
		{
			DragTabControl tabs = (DragTabControl)sender;
			if (tabs.SelectedTab != null)
				HandleUIElementEvent(tabs.SelectedTab);
			
		}

		private void flexGrid_EnterCell(object sender, EventArgs e)
		{
			C1FlexGrid flex = (C1FlexGrid)sender;
			// Col is -1 when no column is current; the upper bound keeps the index inside Cols.
			if (flex.Col < flex.Cols.Count && flex.Col != -1)
				HandleUIElementEvent(flex.Cols[flex.Col]);
		}
		private void flexGrid_LeaveCell(object sender, EventArgs e)
		{
			C1FlexGrid flex = (C1FlexGrid)sender;
			if (flex.Col < flex.Cols.Count && flex.Col != -1)
				HandleUIElementEvent(flex.Cols[flex.Col], UIElementEvents.Deactivated);
		}

		private void rib_RibbonEvent(object sender, RibbonEventArgs e)
		{
			// Other ribbon event types are ignored.
			switch (e.EventType)
			{
				case RibbonEventType.MouseLeave:
					HandleUIElementEvent(e.Item, UIElementEvents.Deactivated);
					break;

				case RibbonEventType.MouseEnter:
					HandleUIElementEvent(e.Item);
					break;

				case RibbonEventType.DropDownClosed:
					HandleUIElementEvent(e.Item, UIElementEvents.Deactivated);
					break;

				case RibbonEventType.DropDownOpened:
					HandleUIElementEvent(e.Item);
					break;
			}
		}
	}
}
