namespace C1.D2HML.Gui {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    /// <summary>
    /// Summary description for AboutDialog.
    /// </summary>
    internal class AboutDialog : System.Windows.Forms.Form {
        private System.Windows.Forms.PictureBox pictureBoxProduct;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelURL;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Label labelURL2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AboutDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            C1.Util.FormScaler.Scale(this);
            C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, this.components);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.pictureBoxProduct = new System.Windows.Forms.PictureBox();
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelURL = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonRun = new System.Windows.Forms.Button();
            this.labelURL2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxProduct
            // 
            this.pictureBoxProduct.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxProduct.Image")));
            this.pictureBoxProduct.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxProduct.Name = "pictureBoxProduct";
            this.pictureBoxProduct.Size = new System.Drawing.Size(504, 138);
            this.pictureBoxProduct.TabIndex = 0;
            this.pictureBoxProduct.TabStop = false;
            // 
            // labelProduct
            // 
            this.labelProduct.BackColor = System.Drawing.SystemColors.Control;
            this.labelProduct.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelProduct.Location = new System.Drawing.Point(15, 163);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(337, 16);
            this.labelProduct.TabIndex = 0;
            this.labelProduct.Text = "VelteNor Doc-To-Help 2008";
            this.labelProduct.UseMnemonic = false;
            // 
            // labelURL
            // 
            this.labelURL.BackColor = System.Drawing.SystemColors.Control;
            this.labelURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelURL.Location = new System.Drawing.Point(15, 202);
            this.labelURL.Name = "labelURL";
            this.labelURL.Size = new System.Drawing.Size(337, 16);
            this.labelURL.TabIndex = 2;
            this.labelURL.Text = "www.helpproduct.example";
            this.labelURL.UseMnemonic = false;
            // 
            // labelCopyright
            // 
            this.labelCopyright.BackColor = System.Drawing.SystemColors.Control;
            this.labelCopyright.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCopyright.Location = new System.Drawing.Point(15, 184);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(337, 16);
            this.labelCopyright.TabIndex = 1;
            this.labelCopyright.Text = "Copyright (c) 1998-2008 VelteNor LLC";
            this.labelCopyright.UseMnemonic = false;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(438, 208);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            // 
            // buttonRun
            // 
            this.buttonRun.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRun.Location = new System.Drawing.Point(368, 160);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(152, 23);
            this.buttonRun.TabIndex = 4;
            this.buttonRun.Text = "&Open Doc-To-Help";
            this.buttonRun.Click += new System.EventHandler(this.RunDocToHelp);
            // 
            // labelURL2
            // 
            this.labelURL2.BackColor = System.Drawing.SystemColors.Control;
            this.labelURL2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelURL2.Location = new System.Drawing.Point(16, 224);
            this.labelURL2.Name = "labelURL2";
            this.labelURL2.Size = new System.Drawing.Size(336, 16);
            this.labelURL2.TabIndex = 5;
            this.labelURL2.UseMnemonic = false;
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(536, 248);
            this.Controls.Add(this.labelURL2);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelURL);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.pictureBoxProduct);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About VelteNor Doc-To-Help";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public DialogResult ShowDialog(IWin32Window owner) {
            Localize();
            global::DocToHelp.DocToHelpInstance df = new global::DocToHelp.DocToHelpInstance();
            int res = df.LoadRunning(false);
            if (res == 0) {
                base.ShowDialog(owner);
            } else {
                try {
                    if (!df.AboutBox(owner)) {
                        base.ShowDialog(owner);
                    }
                } catch {
                    base.ShowDialog(owner);
                }
            }

            df.Dispose();
            return DialogResult.OK;
        }

        private void Localize() {
            var loc = C1.Util.Localization.C1Localizer.CurrentUICulture; //force initialization
            string uic = C1.Util.Localization.C1Localizer.CurrentUICulture.Name;
            if (uic.StartsWith("ja")) {
                labelProduct.Text = C1.Util.Localization.StringTables.JaAbout1;
                labelCopyright.Text = C1.Util.Localization.StringTables.JaAbout2;
                labelURL.Text = C1.Util.Localization.StringTables.JaAbout3;
                labelURL2.Text = C1.Util.Localization.StringTables.JaAbout4;
                pictureBoxProduct.Image = DialogStorage.GetImage(this,"aboutja.bmp");
            }
        }

        private void RunDocToHelp(object sender, System.EventArgs e) {
            try {
                System.Diagnostics.Process.Start(global::DocToHelp.DocToHelpInstance.GetInstallPath());
                Close();
            } catch {
                MessageBox.Show(this, C1.D2H.D2HConst.ErrorRunDocToHelp, UIConst.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }
    }
}
