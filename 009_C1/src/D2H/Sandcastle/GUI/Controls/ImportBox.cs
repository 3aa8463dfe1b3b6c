/*
 * A panel with a label, a Browse button and a separator line for picking a Documenter for .NET
 * project file. Browse opens a file dialog and stores the chosen file in DocumenterProjectPath. It
 * then asks whether to overwrite the document's properties and raises ImportClick only if the user
 * answers Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;


namespace C1.D2H.Sandcastle.GUI.Controls
{
    public class ImportBox : UserControl
    {
        #region Fields

        private IContainer components = null;
        private Label label5;
        private Button bttnImport;
        private Label label3;

        private string _documenterProjectPath = null;

        #endregion

        #region Events

        public event EventHandler ImportClick;

        #endregion

        #region Properties

        /// <summary>
        /// Either set by the caller or filled by the dialog; a non-empty value decides the dialog's
        /// starting folder.
        /// </summary>
        public string DocumenterProjectPath
        {
            get { return _documenterProjectPath; }
            set { _documenterProjectPath = value; }
        }

        #endregion

        #region Ctors

        public ImportBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label5 = new Label();
            this.bttnImport = new Button();
            this.label3 = new Label();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 15);
            this.label5.Name = "label5";
            this.label5.Size = new Size(207, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Import from a Documenter for .NET project";
            this.label5.TextAlign = ContentAlignment.BottomLeft;
            // 
            // bttnImport
            // 
            this.bttnImport.Location = new Point(230, 12);
            this.bttnImport.Name = "bttnImport";
            this.bttnImport.Size = new Size(76, 23);
            this.bttnImport.TabIndex = 1;
            this.bttnImport.Text = "&Browse...";
            this.bttnImport.Click += new EventHandler(this.OnImportBrowse_Click);
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label3.BorderStyle = BorderStyle.Fixed3D;
            this.label3.Location = new Point(3, 45);
            this.label3.Name = "label3";
            this.label3.Size = new Size(439, 2);
            this.label3.TabIndex = 3;
            // 
            // ImportBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.bttnImport);
            this.Name = "ImportBox";
            this.Size = new Size(445, 252);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private methods

        private void OnImportBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // A null or empty path is passed through as is, so the dialog opens in its default
            // folder; otherwise it opens in the folder holding that file.
            openFileDialog.InitialDirectory = string.IsNullOrEmpty(_documenterProjectPath)
                                                ? _documenterProjectPath
                                                : Path.GetDirectoryName(_documenterProjectPath);

            openFileDialog.Filter =
                "Documenter for .NET Files (*.d2hdotnet)|*.d2hdotnet|All Files (*.*)|*.*";

            DialogResult dialogResult = openFileDialog.ShowDialog(this);

            if (dialogResult == DialogResult.OK)
            {
                // The path is stored before the question is asked, so it stays changed even when
                // the user answers No.
                _documenterProjectPath = openFileDialog.FileName;
                if (GuiManager.MessageBox("All properties specified for this document will be overwritten " +
                                          "with imported values. Do you want to proceed?",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question) == DialogResult.Yes && ImportClick != null)
                {
                    // The event arguments are null, so handlers read the chosen file from
                    // DocumenterProjectPath.
                    ImportClick(this, null);
                }
            }

            openFileDialog.Dispose();
        }
        #endregion
    }
}
