namespace DocToHelpUI
{
    partial class TargetPropertiesJavaHelpStrings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblContents = new System.Windows.Forms.Label();
            this.tbContents = new System.Windows.Forms.TextBox();
            this.tbIndex = new System.Windows.Forms.TextBox();
            this.lblIndex = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbFavorites = new System.Windows.Forms.TextBox();
            this.lblFavorites = new System.Windows.Forms.Label();
            this.tbReturnToIndex = new System.Windows.Forms.TextBox();
            this.lblReturnToIndex = new System.Windows.Forms.Label();
            this.tbFoundZero = new System.Windows.Forms.TextBox();
            this.lblFoundZero = new System.Windows.Forms.Label();
            this.tbFoundOne = new System.Windows.Forms.TextBox();
            this.lblFoundOne = new System.Windows.Forms.Label();
            this.tbFoundMany = new System.Windows.Forms.TextBox();
            this.lblFoundMany = new System.Windows.Forms.Label();
            this.gbStrings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbStrings
            // 
            this.gbStrings.Controls.Add(this.tbReturnToIndex);
            this.gbStrings.Controls.Add(this.lblReturnToIndex);
            this.gbStrings.Controls.Add(this.tbFoundZero);
            this.gbStrings.Controls.Add(this.lblFoundZero);
            this.gbStrings.Controls.Add(this.tbFoundOne);
            this.gbStrings.Controls.Add(this.lblFoundOne);
            this.gbStrings.Controls.Add(this.tbFoundMany);
            this.gbStrings.Controls.Add(this.lblFoundMany);
            this.gbStrings.Controls.Add(this.tbFavorites);
            this.gbStrings.Controls.Add(this.lblFavorites);
            this.gbStrings.Controls.Add(this.tbSearch);
            this.gbStrings.Controls.Add(this.lblSearch);
            this.gbStrings.Controls.Add(this.tbIndex);
            this.gbStrings.Controls.Add(this.lblIndex);
            this.gbStrings.Controls.Add(this.tbContents);
            this.gbStrings.Controls.Add(this.lblContents);
            this.gbStrings.Size = new System.Drawing.Size(341, 308);
            this.gbStrings.Controls.SetChildIndex(this.lblContents, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbContents, 0);
            this.gbStrings.Controls.SetChildIndex(this.lblIndex, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbIndex, 0);
            this.gbStrings.Controls.SetChildIndex(this.lblSearch, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbSearch, 0);
            this.gbStrings.Controls.SetChildIndex(this.lblFavorites, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbFavorites, 0);
            this.gbStrings.Controls.SetChildIndex(this.lblFoundMany, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbFoundMany, 0);
            this.gbStrings.Controls.SetChildIndex(this.lblFoundOne, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbFoundOne, 0);
            this.gbStrings.Controls.SetChildIndex(this.lblFoundZero, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbFoundZero, 0);
            this.gbStrings.Controls.SetChildIndex(this.lblReturnToIndex, 0);
            this.gbStrings.Controls.SetChildIndex(this.tbReturnToIndex, 0);
            // 
            // lblContents
            // 
            this.lblContents.AutoSize = true;
            this.lblContents.Location = new System.Drawing.Point(17, 100);
            this.lblContents.Name = "lblContents";
            this.lblContents.Size = new System.Drawing.Size(52, 13);
            this.lblContents.TabIndex = 6;
            this.lblContents.Text = "Contents:";
            // 
            // tbContents
            // 
            this.tbContents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbContents.Location = new System.Drawing.Point(133, 97);
            this.tbContents.Name = "tbContents";
            this.tbContents.Size = new System.Drawing.Size(202, 20);
            this.tbContents.TabIndex = 7;
            // 
            // tbIndex
            // 
            this.tbIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIndex.Location = new System.Drawing.Point(133, 123);
            this.tbIndex.Name = "tbIndex";
            this.tbIndex.Size = new System.Drawing.Size(202, 20);
            this.tbIndex.TabIndex = 9;
            // 
            // lblIndex
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Location = new System.Drawing.Point(17, 126);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(36, 13);
            this.lblIndex.TabIndex = 8;
            this.lblIndex.Text = "Index:";
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.Location = new System.Drawing.Point(133, 149);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(202, 20);
            this.tbSearch.TabIndex = 11;
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(17, 152);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(44, 13);
            this.lblSearch.TabIndex = 10;
            this.lblSearch.Text = "Search:";
            // 
            // tbFavorites
            // 
            this.tbFavorites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFavorites.Location = new System.Drawing.Point(133, 175);
            this.tbFavorites.Name = "tbFavorites";
            this.tbFavorites.Size = new System.Drawing.Size(202, 20);
            this.tbFavorites.TabIndex = 13;
            // 
            // lblFavorites
            // 
            this.lblFavorites.AutoSize = true;
            this.lblFavorites.Location = new System.Drawing.Point(17, 178);
            this.lblFavorites.Name = "lblFavorites";
            this.lblFavorites.Size = new System.Drawing.Size(53, 13);
            this.lblFavorites.TabIndex = 12;
            this.lblFavorites.Text = "Favorites:";
            // 
            // tbReturnToIndex
            // 
            this.tbReturnToIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbReturnToIndex.Location = new System.Drawing.Point(133, 279);
            this.tbReturnToIndex.Name = "tbReturnToIndex";
            this.tbReturnToIndex.Size = new System.Drawing.Size(202, 20);
            this.tbReturnToIndex.TabIndex = 21;
            // 
            // lblReturnToIndex
            // 
            this.lblReturnToIndex.AutoSize = true;
            this.lblReturnToIndex.Location = new System.Drawing.Point(17, 282);
            this.lblReturnToIndex.Name = "lblReturnToIndex";
            this.lblReturnToIndex.Size = new System.Drawing.Size(83, 13);
            this.lblReturnToIndex.TabIndex = 20;
            this.lblReturnToIndex.Text = "Return to Index:";
            // 
            // tbFoundZero
            // 
            this.tbFoundZero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFoundZero.Location = new System.Drawing.Point(133, 253);
            this.tbFoundZero.Name = "tbFoundZero";
            this.tbFoundZero.Size = new System.Drawing.Size(202, 20);
            this.tbFoundZero.TabIndex = 19;
            // 
            // lblFoundZero
            // 
            this.lblFoundZero.AutoSize = true;
            this.lblFoundZero.Location = new System.Drawing.Point(17, 256);
            this.lblFoundZero.Name = "lblFoundZero";
            this.lblFoundZero.Size = new System.Drawing.Size(63, 13);
            this.lblFoundZero.TabIndex = 18;
            this.lblFoundZero.Text = "Found zero:";
            // 
            // tbFoundOne
            // 
            this.tbFoundOne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFoundOne.Location = new System.Drawing.Point(133, 227);
            this.tbFoundOne.Name = "tbFoundOne";
            this.tbFoundOne.Size = new System.Drawing.Size(202, 20);
            this.tbFoundOne.TabIndex = 17;
            // 
            // lblFoundOne
            // 
            this.lblFoundOne.AutoSize = true;
            this.lblFoundOne.Location = new System.Drawing.Point(17, 230);
            this.lblFoundOne.Name = "lblFoundOne";
            this.lblFoundOne.Size = new System.Drawing.Size(61, 13);
            this.lblFoundOne.TabIndex = 16;
            this.lblFoundOne.Text = "Found one:";
            // 
            // tbFoundMany
            // 
            this.tbFoundMany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFoundMany.Location = new System.Drawing.Point(133, 201);
            this.tbFoundMany.Name = "tbFoundMany";
            this.tbFoundMany.Size = new System.Drawing.Size(202, 20);
            this.tbFoundMany.TabIndex = 15;
            // 
            // lblFoundMany
            // 
            this.lblFoundMany.AutoSize = true;
            this.lblFoundMany.Location = new System.Drawing.Point(17, 204);
            this.lblFoundMany.Name = "lblFoundMany";
            this.lblFoundMany.Size = new System.Drawing.Size(68, 13);
            this.lblFoundMany.TabIndex = 14;
            this.lblFoundMany.Text = "Found many:";
            // 
            // TargetPropertiesJavaHelpStrings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TargetPropertiesJavaHelpStrings";
            this.Size = new System.Drawing.Size(341, 308);
            this.gbStrings.ResumeLayout(false);
            this.gbStrings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbFavorites;
        private System.Windows.Forms.Label lblFavorites;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox tbIndex;
        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.TextBox tbContents;
        private System.Windows.Forms.Label lblContents;
        private System.Windows.Forms.TextBox tbReturnToIndex;
        private System.Windows.Forms.Label lblReturnToIndex;
        private System.Windows.Forms.TextBox tbFoundZero;
        private System.Windows.Forms.Label lblFoundZero;
        private System.Windows.Forms.TextBox tbFoundOne;
        private System.Windows.Forms.Label lblFoundOne;
        private System.Windows.Forms.TextBox tbFoundMany;
        private System.Windows.Forms.Label lblFoundMany;
    }
}
