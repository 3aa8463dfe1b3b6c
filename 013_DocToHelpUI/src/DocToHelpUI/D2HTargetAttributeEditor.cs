namespace DocToHelpUI
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using C1.Util;
    /// <summary>
    /// WinForms editor for D2HTarget attribute.
    /// Verifies the specified target expression as the text changes.
    /// </summary>
    /// <seealso cref="D2HTarget">D2HTarget</seealso>
    [ToolboxItem(false)]
    public class D2HTargetAttributeEditor : DropDownEditor
    {
        private TargetAttributeEditor _editor;
        private ErrorProviderFixed _errProvider;

        public D2HTargetAttributeEditor()
        {
            // error provider for reporting invalid target expressions
            _errProvider = new C1.Util.ErrorProviderFixed();
            // ensure errprovider control padding within 19-pixel width drop-down
            _errProvider.SetIconPadding(this, 3);
            _errProvider.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);

            // The editor becomes the drop-down content; AutoSize lets it grow past MinWidth.
            this._editor = new DocToHelpUI.TargetAttributeEditor();
            this._editor.AutoSize = true;
            this.Control = this._editor;
        }

        /// <summary>
        /// Gets or sets the Office2007Renderer to be passed to the expression editor dialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Office2007Renderer ExpressionRenderer
        {
            get { return this._editor.ExpressionRenderer; }
            set { this._editor.ExpressionRenderer = value; }
        }

        /// <summary>
        /// Gets or sets the D2HTarget object that this editor should expose to the end user.
        /// </summary>
        [Browsable(false)]
        public D2HTarget Target
        {
            get { return this._editor.Target; }
            // Mirrors the editor's value into the box text, which also runs the expression check
            // in OnTextChanged.
            set { this._editor.Target = value; this.Text = this._editor.Value; }
        }

        /// <summary>
        /// Apply editor changes to the target.
        /// </summary>
        public void ApplyChangesToTarget()
        {
            _editor.ApplyChangesToTarget();
        }

        #region Overrides
        /// <summary>
        /// A quick way to verify the target expression
        /// without actually switching the target.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Clears any earlier error first, so a now-valid expression leaves no stale icon; an
            // empty message removes the icon.
            _errProvider.SetError(this, string.Empty);
            Exception ex;
            // Checks the expression without switching the target; on failure the out exception
            // carries the text shown beside the control.
            if (!_editor.IsValidTargetExpression(out ex))
            {
                _errProvider.SetError(this, ex.Message);
            }
            base.OnTextChanged(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            // Sizes the drop-down to the box width less two pixels before it opens.
            _editor.MinWidth = this.ClientSize.Width - 2;
            // Lets pending messages run before the drop-down opens.
            Application.DoEvents();
            base.OnDropDown(e);
            // refresh drop-down border
            _editor.Refresh();

        }

        protected override void Dispose(bool disposing)
        {
            // The editor is disposed here whether disposing is true or false.
            _editor.Dispose();
            base.Dispose(disposing);
            // Forces a full collection after every dispose of this control.
            GC.Collect();
        }
        #endregion
    }
}
