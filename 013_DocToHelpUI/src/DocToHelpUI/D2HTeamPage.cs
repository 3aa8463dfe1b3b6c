/*
 * Hosts a D2HTeamPanel as a borderless tab page that fills its area, and keeps the panel's
 * CanRefresh flag equal to whether this page is the selected tab. The link is made when the page
 * is placed in a DragTabControl: the page then follows that control's SelectedTabChanged event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class D2HTeamPage: DragTabPage
    {
        D2HTeamPanel _panel;
        public D2HTeamPage() : base()
        {
            this.Text = Resources.sTeam;
            this.Image = Resources.team_16x16;

            this.Margin = new Padding(0, 0, 0, 0);
            this.Padding = new Padding(0, 0, 0, 0);

            this.Name = "D2HTeamPage";

            C1.Util.Logger.WriteLog("Create D2HTeamPanel");
            _panel = new D2HTeamPanel();
            _panel.Dock = DockStyle.Fill;
            this.Controls.Add(_panel);

            D2HMainForm.SetVisualStyle(this);


        }

        public D2HTeamPanel Panel
        {
            get
            {
                return _panel;
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            DragTabControl dtabControl = this.Parent as DragTabControl;

            if (dtabControl != null)
            {
                // Only selection changes update CanRefresh, so until the first change the panel
                // keeps its own initial value.
                dtabControl.SelectedTabChanged += new EventHandler(parent_SelectedTabChanged);
            }

            base.OnParentChanged(e);
        }

        void parent_SelectedTabChanged(object sender, EventArgs e)
        {
            _panel.CanRefresh = this.IsSelected;
        }
    }
}
