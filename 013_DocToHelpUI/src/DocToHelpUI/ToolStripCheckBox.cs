/*
 * Hosts a WinForms CheckBox in a ToolStrip, with a transparent background and centered alignment.
 * When the checkbox is placed on a strip, it subscribes to that strip renderer's RenderItemText
 * event. On the first text render it copies the font and text color onto the checkbox, then
 * unsubscribes, so the checkbox picks up the strip's text styling once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public ToolStripCheckBox()
            : base(new CheckBox())
        {
            CheckBox.BackColor = Color.Transparent;
            ControlAlign = ContentAlignment.MiddleCenter;
        }

        public CheckBox CheckBox
        {
            get { return Control as CheckBox; }
        }

        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            if (newParent != null && newParent.Renderer != null) {
                newParent.Renderer.RenderItemText += new ToolStripItemTextRenderEventHandler(Renderer_RenderItemText);
            }

            base.OnParentChanged(oldParent, newParent);
        }

        private void Renderer_RenderItemText(object sender, ToolStripItemTextRenderEventArgs e) {
            CheckBox.Font = e.TextFont;
            CheckBox.ForeColor = e.TextColor;

            e.ToolStrip.Renderer.RenderItemText -= Renderer_RenderItemText;
        }
    }
}
