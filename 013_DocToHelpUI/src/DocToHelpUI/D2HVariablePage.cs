/*
 * Builds a tab page whose whole client area is one D2HVariableView for the given project, labelled
 * and given an icon from resources and tagged with Key. It takes the main form's visual style, and
 * its font when a main form is found. XHTML-support and toolbar refreshes pass straight through to
 * the view.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class D2HVariablePage : DragTabPage
    {
        public const string Key = "_d2h_variables_page";

        private D2HVariableView _d2hVariableView;

        public D2HVariablePage(D2HProject project)
        {
            Text = Properties.Resources.sVariables;
            Image = Properties.Resources.variable_16x16;
            Margin = new Padding(0, 0, 0, 0);
            Padding = new Padding(0, 0, 0, 0);
            // Tag holds the Key constant, which gives the page an identifier that does not depend
            // on its localized Text.
            Tag = Key;
            Name = "D2HVariablePage";
            _d2hVariableView = new D2HVariableView(project);
            _d2hVariableView.Dock = DockStyle.Fill;
            Controls.Add(_d2hVariableView);

            D2HMainForm.SetVisualStyle(this);
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null)
            {
                Font = mainForm.Font;
            }
            // This runs last, so the view's XHTML state is set only after the page is fully built
            // and styled.
            UpdateXHTMLSupport();
        }

        public D2HVariableView D2hVariableView { get { return _d2hVariableView; } }

        public void UpdateXHTMLSupport()
        {
            _d2hVariableView.UpdateXHTMLSupport();
        }

        public void UpdateToolbarState()
        {
            _d2hVariableView.UpdateToolbarState();
        }
    }
}
