using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1Ribbon;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class DragTabPage : UserControl
    {
        public DragTabPage() : base() 
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        /// <summary>
        /// Only valid when the parent is a TabControl; otherwise the cast yields null and this
        /// getter throws.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return (Parent as TabControl).SelectedTab == this;
            }
        }

        /// <summary>
        /// Hidden from IntelliSense but still overridable, so the caption can be set in code and
        /// read by the hosting tab control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// The AutoScroll members only pass through to the base, hiding them from IntelliSense
        /// without changing behavior.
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

        private Image m_image;
        [DefaultValue(null)]
        public Image Image
        {
            get { return m_image; }
            set 
            {
                // Assigning the same image again does nothing, so no window nudge happens.
                if (m_image != value)
                {
                    m_image = value;
                    
                    Form parentForm = this.ParentForm;
                    // The nudge is skipped while the form is absent, disposed or has no handle,
                    // since moving it then would fail or have no effect.
                    if ((parentForm != null) && !parentForm.IsDisposed && parentForm.IsHandleCreated)
                    {
                        // Moves the form one pixel right to force a relayout and repaint so the
                        // new tab icon is drawn; each change leaves the form one pixel further
                        // right.
                        parentForm.SetDesktopLocation( parentForm.Left + 1, parentForm.Top );
                    }
                }                
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // When the page is placed directly in a C1Ribbon whose parent is the main form, the
            // project ribbon tab is taken out of that ribbon.
            if (this.Parent is C1Ribbon)
            {
                D2HMainForm mf = this.Parent.Parent as D2HMainForm;

                if (mf != null)
                    ((C1Ribbon)Parent).Tabs.Remove(mf.ProjectRibbonTab);
            }

            base.OnParentChanged(e);
        }
    }
}
