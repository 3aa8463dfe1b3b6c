/*
 * Keeps the scroll properties of DragTabPage working as in the base class while hiding them from
 * editor member lists, and adjusts the ribbon when a page is reparented. Placing a page directly
 * on a C1Ribbon inside a D2HMainForm removes that form's ProjectRibbonTab from the ribbon's tabs
 * before base handling runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1Ribbon;

namespace DocToHelpUI
{
    public partial class DragTabPage
    {
        /// <summary>
        /// Each accessor only forwards to base, so behaviour is unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                base.AutoScroll = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Size AutoScrollMargin
        {
            get
            {
                return base.AutoScrollMargin;
            }
            set
            {
                base.AutoScrollMargin = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Size AutoScrollMinSize
        {
            get
            {
                return base.AutoScrollMinSize;
            }
            set
            {
                base.AutoScrollMinSize = value;
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            if (this.Parent is C1Ribbon)
            {
                D2HMainForm mf = this.Parent.Parent as D2HMainForm;

                // Any other ribbon owner leaves the tabs as they are.
                if (mf != null)
                    ((C1Ribbon)Parent).Tabs.Remove(mf.ProjectRibbonTab);
            }

            base.OnParentChanged(e);
        }
    }
}
