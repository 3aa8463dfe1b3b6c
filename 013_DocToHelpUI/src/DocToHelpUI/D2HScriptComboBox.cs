/*
 * A drop-down for choosing one of the project's non-private scripts. Its first entry opens the
 * script editor and its second means none. Picking the first entry restores the previous selection
 * and opens the editor as a modal dialog; closing the editor with OK rebuilds the list and selects
 * the editor's choice. SelectedIndexChanged reaches listeners only when the index actually changes
 * to a different entry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class D2HScriptComboBox : ComboBox
    {
        /// <summary>
        /// The last index reported to listeners; it is used to undo a pick of the editor entry and
        /// to suppress repeated change events.
        /// </summary>
        private int _selectedIndex;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public D2HScriptComboBox()
        {
            FormattingEnabled = true;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Gets a selected script.
        /// </summary>
        public D2HScript SelectedScript
        {
            get
            {
                return SelectedItem as D2HScript;
            }
        }

        public void Initialize(D2HScript selectedScript)
        {
            Items.Clear();
            // Index 0 is the edit command and index 1 means none; OnSelectedIndexChanged relies on
            // these positions.
            Items.Add(Properties.Resources.sEditScripts);
            Items.Add(Properties.Resources.sNone);
            // Outside a D2HBaseForm no project is found, so only the two fixed entries are listed.
            D2HProject project = this.GetProject();
            if (project != null)
            {
                foreach (D2HScript script in project.Scripts.GetSortedItems())
                {
                    if (!script.Private)
                    {
                        Items.Add(script);
                    }
                }
            }
            if ((selectedScript != null) && Items.Contains(selectedScript))
            {
                SelectedItem = selectedScript;
            }
            else
            {
                // Falls back to none when the script is null, private or not in the project.
                SelectedItem = Items[1];
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndex == 0)
            {
                // Edit scripts
                SelectedIndex = _selectedIndex;
                // Processes pending messages so the restored selection takes effect before the
                // modal dialog opens.
                Application.DoEvents();
                EditScripts();
            }
            else if (SelectedIndex != _selectedIndex)
            {
                _selectedIndex = SelectedIndex;
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F2 without modifiers opens the editor, and the key still goes on to the base
            // handler.
            if (e.Modifiers == 0)
            {
                if (e.KeyCode == Keys.F2)
                {
                    EditScripts();
                }
            }
            base.OnKeyDown(e);
        }

        private void D2HScriptsForm_Load(object sender, EventArgs e)
        {
            D2HScriptsForm form = (D2HScriptsForm)sender;
            // Preselects the control's current script in the editor as it loads.
            form.SelectedScript = this.SelectedScript;
        }

        private D2HProject GetProject()
        {
            D2HBaseForm form = base.FindForm() as D2HBaseForm;
            if (form == null)
            {
                return null;
            }
            return form.Project;
        }

        private void EditScripts()
        {
            using (D2HScriptsForm form = new D2HScriptsForm())
            {
                D2HBaseForm bForm = base.FindForm() as D2HBaseForm;
                if (bForm != null)
                {
                    // The dialog is owned by the main form when this control sits on a
                    // D2HBaseForm.
                    form.Owner = bForm.MainForm;
                }
                form.UseEmptyScript = true;
                form.Load += new EventHandler(this.D2HScriptsForm_Load);
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Rebuilds the items so the list matches the scripts after editing, then
                    // selects the editor's choice.
                    this.Initialize(form.SelectedScript);
                }
            }
        }
    }
}
