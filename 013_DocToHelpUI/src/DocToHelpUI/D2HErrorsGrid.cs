/*
 * Shows a column header's UserData text as a tooltip while the mouse hovers a header whose caption
 * is empty, and puts the current column back to -1 after every row or column change.
 */
namespace DocToHelpUI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;


    using C1.Win.C1FlexGrid;



    [ToolboxItem(false)]
    internal class D2HErrorsGrid : D2HBaseGrid
    {
        private ToolTip _columnToolTip;

        public D2HErrorsGrid()
        {
            _columnToolTip = new ToolTip();
            // Tag holds the index of the column whose tooltip is showing, and -1 means none, so
            // hover events can tell whether the mouse has moved to another header.
            _columnToolTip.Tag = -1;
            _columnToolTip.AutoPopDelay = 5000;
            _columnToolTip.InitialDelay = 500;
            _columnToolTip.ReshowDelay = 500;
            _columnToolTip.ShowAlways = true;
        }

        [System.Obsolete]
        protected override void OnMouseHoverCell(EventArgs e)
        {
            HitTestInfo info = HitTest();
            if (info.Type == HitTestTypeEnum.ColumnHeader && string.IsNullOrEmpty(this.Cols[info.Column].Caption))
            {
                string msg = Cols[info.Column].UserData as string;
                int index = (int)_columnToolTip.Tag;
                // The tooltip is shown only when the column changes, so repeated hover events over
                // one header do not restart it.
                if (index != info.Column && !string.IsNullOrEmpty(msg))
                {
                    _columnToolTip.Tag = info.Column;
                    _columnToolTip.RemoveAll();
                    // The tooltip appears 4 pixels right of and 16 pixels below the hit point.
                    _columnToolTip.Show(msg, this, info.X + 4, info.Y + 16);
                }
            }
            else
            {
                if ((int)_columnToolTip.Tag != -1)
                {
                    _columnToolTip.Tag = -1;
                    _columnToolTip.RemoveAll();
                }
            }
            base.OnMouseHoverCell(e);
        }

        protected override void OnRowColChange(System.EventArgs e)
        {
            if (Col > -1)
            {
                // If this assignment raises the event again, Col is then -1, so this branch is
                // skipped and the call chain ends.
                Col = -1;
            }
            base.OnRowColChange(e);
        }
    }
}
