/*
 * Edits the help-window strings of a target as a form page that extends the HTML Help strings page
 * with sixteen more label and text box pairs. LoadTargetData runs the base load, then copies each
 * Target string into its text box. SaveTargetData writes the boxes back to Target only after the
 * base save returns true. InitializeComponent places every pair inside the inherited gbStrings
 * group box, so the controls exist before any load or save.
 */
namespace DocToHelpUI {
	public class TargetPropertiesNetHelpStrings : TargetPropertiesHtmlHelpStrings {
		/// <summary>
		/// Disposed in Dispose(bool) only when disposing is true and it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each text box holds one Target string; its label sits to its left at x=17, the box at
		/// x=133, and rows step down by 26 pixels.
		/// </summary>
		private System.Windows.Forms.TextBox tbFavorites;
		private System.Windows.Forms.Label lblFavorites;
		private System.Windows.Forms.TextBox tbSearch;
		private System.Windows.Forms.Label lblSearch;
		private System.Windows.Forms.TextBox tbIndex;
		private System.Windows.Forms.Label lblIndex;
		private System.Windows.Forms.TextBox tbContents;
		private System.Windows.Forms.Label lblContents;
		private System.Windows.Forms.TextBox tbIndexCaption;
		private System.Windows.Forms.Label lblIndexCaption;
		private System.Windows.Forms.TextBox tbSearchCaption;
		private System.Windows.Forms.Label lblSearchCaption;
		private System.Windows.Forms.TextBox tbSyncToc;
		private System.Windows.Forms.Label lblSyncToc;
		private System.Windows.Forms.TextBox tbFavoritesDelete;
		private System.Windows.Forms.Label lblFavoritesDelete;
		private System.Windows.Forms.TextBox tbFavoritesAdd;
		private System.Windows.Forms.Label lblFavoritesAdd;
		private System.Windows.Forms.TextBox tbFavoritesCaption;
		private System.Windows.Forms.Label lblFavoritesCaption;
		private System.Windows.Forms.TextBox tbSearchGo;
		private System.Windows.Forms.Label lblSearchGo;
		private System.Windows.Forms.TextBox tbSearchHighlight;
		private System.Windows.Forms.Label lblSearchHighlight;
		private System.Windows.Forms.TextBox tbFoundZero;
		private System.Windows.Forms.Label lblFoundZero;
		private System.Windows.Forms.TextBox tbHideNavigationPane;
		private System.Windows.Forms.Label lblHideNavigationPane;
		private System.Windows.Forms.TextBox tbEmail;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox tbPrint;
		private System.Windows.Forms.Label lblPrint;

		/// <summary>
		/// The text boxes must exist before LoadTargetData or SaveTargetData reads them, or those
		/// calls would hit null fields.
		/// </summary>
		public TargetPropertiesNetHelpStrings() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public override void LoadTargetData() {
			// The base page loads first, so its inherited strings are filled in before this page's
			// strings.
			base.LoadTargetData();
			// common strings
			tbContents.Text = Target.StringContents;
			// The mapping is one to one, in alphabetical order of the text boxes; the spelling
			// differs only for tbEmail and StringEMail.
			tbEmail.Text = Target.StringEMail;
			tbFavorites.Text = Target.StringFavorites;
			tbFavoritesAdd.Text = Target.StringFavoritesAdd;
			tbFavoritesCaption.Text = Target.StringFavoritesCaption;
			tbFavoritesDelete.Text = Target.StringFavoritesDelete;
			tbFoundZero.Text = Target.StringFoundZero;
			tbHideNavigationPane.Text = Target.StringHideNavigationPane;
			tbIndex.Text = Target.StringIndex;
			tbIndexCaption.Text = Target.StringIndexCaption;
			tbPrint.Text = Target.StringPrint;
			tbSearch.Text = Target.StringSearch;
			tbSearchCaption.Text = Target.StringSearchCaption;
			tbSearchGo.Text = Target.StringSearchGo;
			tbSearchHighlight.Text = Target.StringSearchHighlight;
			tbSyncToc.Text = Target.StringSyncToc;
		}

		public override bool SaveTargetData() {
			// If the base save fails, none of this page's sixteen values are written to Target.
			if (!base.SaveTargetData()) {
				return false;
			}
			// common strings          
			Target.StringContents = tbContents.Text;
			Target.StringEMail = tbEmail.Text;
			Target.StringFavorites = tbFavorites.Text;
			Target.StringFavoritesAdd = tbFavoritesAdd.Text;
			Target.StringFavoritesCaption = tbFavoritesCaption.Text;
			Target.StringFavoritesDelete = tbFavoritesDelete.Text;
			Target.StringFoundZero = tbFoundZero.Text;
			Target.StringHideNavigationPane = tbHideNavigationPane.Text;
			Target.StringIndex = tbIndex.Text;
			Target.StringIndexCaption = tbIndexCaption.Text;
			Target.StringPrint = tbPrint.Text;
			Target.StringSearch = tbSearch.Text;
			Target.StringSearchCaption = tbSearchCaption.Text;
			Target.StringSearchGo = tbSearchGo.Text;
			Target.StringSearchHighlight = tbSearchHighlight.Text;
			Target.StringSyncToc = tbSyncToc.Text;
			// No validation happens on this page, so an empty box is saved as an empty string and
			// still returns true.
			return true;
		}

		//***************************************************************************
		// IDisposable
		//***************************************************************************

		protected override void Dispose(bool disposing) {
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if (disposing && components != null) {
				components.Dispose();
			}
			// The base call always runs, so the inherited controls are released as well.
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			tbFavorites = new System.Windows.Forms.TextBox();
			lblFavorites = new System.Windows.Forms.Label();
			tbSearch = new System.Windows.Forms.TextBox();
			lblSearch = new System.Windows.Forms.Label();
			tbIndex = new System.Windows.Forms.TextBox();
			lblIndex = new System.Windows.Forms.Label();
			tbContents = new System.Windows.Forms.TextBox();
			lblContents = new System.Windows.Forms.Label();
			tbIndexCaption = new System.Windows.Forms.TextBox();
			lblIndexCaption = new System.Windows.Forms.Label();
			tbSearchCaption = new System.Windows.Forms.TextBox();
			lblSearchCaption = new System.Windows.Forms.Label();
			tbFavoritesCaption = new System.Windows.Forms.TextBox();
			lblFavoritesCaption = new System.Windows.Forms.Label();
			tbFavoritesAdd = new System.Windows.Forms.TextBox();
			lblFavoritesAdd = new System.Windows.Forms.Label();
			tbFavoritesDelete = new System.Windows.Forms.TextBox();
			lblFavoritesDelete = new System.Windows.Forms.Label();
			tbSyncToc = new System.Windows.Forms.TextBox();
			lblSyncToc = new System.Windows.Forms.Label();
			tbSearchGo = new System.Windows.Forms.TextBox();
			lblSearchGo = new System.Windows.Forms.Label();
			tbSearchHighlight = new System.Windows.Forms.TextBox();
			lblSearchHighlight = new System.Windows.Forms.Label();
			tbFoundZero = new System.Windows.Forms.TextBox();
			lblFoundZero = new System.Windows.Forms.Label();
			tbHideNavigationPane = new System.Windows.Forms.TextBox();
			lblHideNavigationPane = new System.Windows.Forms.Label();
			tbEmail = new System.Windows.Forms.TextBox();
			lblEmail = new System.Windows.Forms.Label();
			tbPrint = new System.Windows.Forms.TextBox();
			lblPrint = new System.Windows.Forms.Label();
			this.gbStrings.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbStrings
			// 
			this.gbStrings.Controls.Add(this.tbFoundZero);
			this.gbStrings.Controls.Add(this.lblFoundZero);
			this.gbStrings.Controls.Add(this.tbHideNavigationPane);
			this.gbStrings.Controls.Add(this.lblHideNavigationPane);
			this.gbStrings.Controls.Add(this.tbEmail);
			this.gbStrings.Controls.Add(this.lblEmail);
			this.gbStrings.Controls.Add(this.tbPrint);
			this.gbStrings.Controls.Add(this.lblPrint);
			this.gbStrings.Controls.Add(this.tbSearchHighlight);
			this.gbStrings.Controls.Add(this.lblSearchHighlight);
			this.gbStrings.Controls.Add(this.tbSearchGo);
			this.gbStrings.Controls.Add(this.lblSearchGo);
			this.gbStrings.Controls.Add(this.tbSyncToc);
			this.gbStrings.Controls.Add(this.lblSyncToc);
			this.gbStrings.Controls.Add(this.tbFavoritesDelete);
			this.gbStrings.Controls.Add(this.lblFavoritesDelete);
			this.gbStrings.Controls.Add(this.tbFavoritesAdd);
			this.gbStrings.Controls.Add(this.lblFavoritesAdd);
			this.gbStrings.Controls.Add(this.tbFavoritesCaption);
			this.gbStrings.Controls.Add(this.lblFavoritesCaption);
			this.gbStrings.Controls.Add(this.tbSearchCaption);
			this.gbStrings.Controls.Add(this.lblSearchCaption);
			this.gbStrings.Controls.Add(this.tbIndexCaption);
			this.gbStrings.Controls.Add(this.lblIndexCaption);
			this.gbStrings.Controls.Add(this.tbFavorites);
			this.gbStrings.Controls.Add(this.lblFavorites);
			this.gbStrings.Controls.Add(this.tbSearch);
			this.gbStrings.Controls.Add(this.lblSearch);
			this.gbStrings.Controls.Add(this.tbIndex);
			this.gbStrings.Controls.Add(this.lblIndex);
			this.gbStrings.Controls.Add(this.tbContents);
			this.gbStrings.Controls.Add(this.lblContents);
			this.gbStrings.Size = new System.Drawing.Size(341, 517);
			this.gbStrings.Controls.SetChildIndex(this.lblContents, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbContents, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblIndex, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbIndex, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblSearch, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbSearch, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblFavorites, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbFavorites, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblIndexCaption, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbIndexCaption, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblSearchCaption, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbSearchCaption, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblFavoritesCaption, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbFavoritesCaption, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblFavoritesAdd, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbFavoritesAdd, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblFavoritesDelete, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbFavoritesDelete, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblSyncToc, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbSyncToc, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblSearchGo, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbSearchGo, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblSearchHighlight, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbSearchHighlight, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblPrint, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbPrint, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblEmail, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbEmail, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblHideNavigationPane, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbHideNavigationPane, 0);
			this.gbStrings.Controls.SetChildIndex(this.lblFoundZero, 0);
			this.gbStrings.Controls.SetChildIndex(this.tbFoundZero, 0);
			// 
			// tbFavorites
			// 
			this.tbFavorites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbFavorites.Location = new System.Drawing.Point(133, 280);
			this.tbFavorites.Name = "tbFavorites";
			this.tbFavorites.Size = new System.Drawing.Size(202, 20);
			this.tbFavorites.TabIndex = 21;
			// 
			// lblFavorites
			// 
			this.lblFavorites.AutoSize = true;
			this.lblFavorites.Location = new System.Drawing.Point(17, 283);
			this.lblFavorites.Name = "lblFavorites";
			this.lblFavorites.Size = new System.Drawing.Size(53, 13);
			this.lblFavorites.TabIndex = 20;
			this.lblFavorites.Text = "Favorites:";
			// 
			// tbSearch
			// 
			this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSearch.Location = new System.Drawing.Point(133, 176);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(202, 20);
			this.tbSearch.TabIndex = 13;
			// 
			// lblSearch
			// 
			this.lblSearch.AutoSize = true;
			this.lblSearch.Location = new System.Drawing.Point(17, 179);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(44, 13);
			this.lblSearch.TabIndex = 12;
			this.lblSearch.Text = "Search:";
			// 
			// tbIndex
			// 
			this.tbIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbIndex.Location = new System.Drawing.Point(133, 124);
			this.tbIndex.Name = "tbIndex";
			this.tbIndex.Size = new System.Drawing.Size(202, 20);
			this.tbIndex.TabIndex = 9;
			// 
			// lblIndex
			// 
			this.lblIndex.AutoSize = true;
			this.lblIndex.Location = new System.Drawing.Point(17, 127);
			this.lblIndex.Name = "lblIndex";
			this.lblIndex.Size = new System.Drawing.Size(36, 13);
			this.lblIndex.TabIndex = 8;
			this.lblIndex.Text = "Index:";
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
			// lblContents
			// 
			this.lblContents.AutoSize = true;
			this.lblContents.Location = new System.Drawing.Point(17, 100);
			this.lblContents.Name = "lblContents";
			this.lblContents.Size = new System.Drawing.Size(52, 13);
			this.lblContents.TabIndex = 6;
			this.lblContents.Text = "Contents:";
			// 
			// tbIndexCaption
			// 
			this.tbIndexCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbIndexCaption.Location = new System.Drawing.Point(133, 150);
			this.tbIndexCaption.Name = "tbIndexCaption";
			this.tbIndexCaption.Size = new System.Drawing.Size(202, 20);
			this.tbIndexCaption.TabIndex = 11;
			// 
			// lblIndexCaption
			// 
			this.lblIndexCaption.AutoSize = true;
			this.lblIndexCaption.Location = new System.Drawing.Point(17, 153);
			this.lblIndexCaption.Name = "lblIndexCaption";
			this.lblIndexCaption.Size = new System.Drawing.Size(74, 13);
			this.lblIndexCaption.TabIndex = 10;
			this.lblIndexCaption.Text = "Index caption:";
			// 
			// tbSearchCaption
			// 
			this.tbSearchCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSearchCaption.Location = new System.Drawing.Point(133, 202);
			this.tbSearchCaption.Name = "tbSearchCaption";
			this.tbSearchCaption.Size = new System.Drawing.Size(202, 20);
			this.tbSearchCaption.TabIndex = 15;
			// 
			// lblSearchCaption
			// 
			this.lblSearchCaption.AutoSize = true;
			this.lblSearchCaption.Location = new System.Drawing.Point(17, 205);
			this.lblSearchCaption.Name = "lblSearchCaption";
			this.lblSearchCaption.Size = new System.Drawing.Size(82, 13);
			this.lblSearchCaption.TabIndex = 14;
			this.lblSearchCaption.Text = "Search caption:";
			// 
			// tbFavoritesCaption
			// 
			this.tbFavoritesCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbFavoritesCaption.Location = new System.Drawing.Point(133, 306);
			this.tbFavoritesCaption.Name = "tbFavoritesCaption";
			this.tbFavoritesCaption.Size = new System.Drawing.Size(202, 20);
			this.tbFavoritesCaption.TabIndex = 23;
			// 
			// lblFavoritesCaption
			// 
			this.lblFavoritesCaption.AutoSize = true;
			this.lblFavoritesCaption.Location = new System.Drawing.Point(17, 309);
			this.lblFavoritesCaption.Name = "lblFavoritesCaption";
			this.lblFavoritesCaption.Size = new System.Drawing.Size(91, 13);
			this.lblFavoritesCaption.TabIndex = 22;
			this.lblFavoritesCaption.Text = "Favorites caption:";
			// 
			// tbFavoritesAdd
			// 
			this.tbFavoritesAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbFavoritesAdd.Location = new System.Drawing.Point(133, 332);
			this.tbFavoritesAdd.Name = "tbFavoritesAdd";
			this.tbFavoritesAdd.Size = new System.Drawing.Size(202, 20);
			this.tbFavoritesAdd.TabIndex = 25;
			// 
			// lblFavoritesAdd
			// 
			this.lblFavoritesAdd.AutoSize = true;
			this.lblFavoritesAdd.Location = new System.Drawing.Point(17, 335);
			this.lblFavoritesAdd.Name = "lblFavoritesAdd";
			this.lblFavoritesAdd.Size = new System.Drawing.Size(75, 13);
			this.lblFavoritesAdd.TabIndex = 24;
			this.lblFavoritesAdd.Text = "Favorites Add:";
			// 
			// tbFavoritesDelete
			// 
			this.tbFavoritesDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbFavoritesDelete.Location = new System.Drawing.Point(133, 358);
			this.tbFavoritesDelete.Name = "tbFavoritesDelete";
			this.tbFavoritesDelete.Size = new System.Drawing.Size(202, 20);
			this.tbFavoritesDelete.TabIndex = 27;
			// 
			// lblFavoritesDelete
			// 
			this.lblFavoritesDelete.AutoSize = true;
			this.lblFavoritesDelete.Location = new System.Drawing.Point(17, 361);
			this.lblFavoritesDelete.Name = "lblFavoritesDelete";
			this.lblFavoritesDelete.Size = new System.Drawing.Size(87, 13);
			this.lblFavoritesDelete.TabIndex = 26;
			this.lblFavoritesDelete.Text = "Favorites Delete:";
			// 
			// tbSyncToc
			// 
			this.tbSyncToc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSyncToc.Location = new System.Drawing.Point(133, 384);
			this.tbSyncToc.Name = "tbSyncToc";
			this.tbSyncToc.Size = new System.Drawing.Size(202, 20);
			this.tbSyncToc.TabIndex = 29;
			// 
			// lblSyncToc
			// 
			this.lblSyncToc.AutoSize = true;
			this.lblSyncToc.Location = new System.Drawing.Point(17, 387);
			this.lblSyncToc.Name = "lblSyncToc";
			this.lblSyncToc.Size = new System.Drawing.Size(93, 13);
			this.lblSyncToc.TabIndex = 28;
			this.lblSyncToc.Text = "Synchronize TOC:";
			// 
			// tbSearchGo
			// 
			this.tbSearchGo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSearchGo.Location = new System.Drawing.Point(133, 228);
			this.tbSearchGo.Name = "tbSearchGo";
			this.tbSearchGo.Size = new System.Drawing.Size(202, 20);
			this.tbSearchGo.TabIndex = 17;
			// 
			// lblSearchGo
			// 
			this.lblSearchGo.AutoSize = true;
			this.lblSearchGo.Location = new System.Drawing.Point(17, 231);
			this.lblSearchGo.Name = "lblSearchGo";
			this.lblSearchGo.Size = new System.Drawing.Size(61, 13);
			this.lblSearchGo.TabIndex = 16;
			this.lblSearchGo.Text = "Search Go:";
			// 
			// tbSearchHighlight
			// 
			this.tbSearchHighlight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSearchHighlight.Location = new System.Drawing.Point(133, 254);
			this.tbSearchHighlight.Name = "tbSearchHighlight";
			this.tbSearchHighlight.Size = new System.Drawing.Size(202, 20);
			this.tbSearchHighlight.TabIndex = 19;
			// 
			// lblSearchHighlight
			// 
			this.lblSearchHighlight.AutoSize = true;
			this.lblSearchHighlight.Location = new System.Drawing.Point(17, 257);
			this.lblSearchHighlight.Name = "lblSearchHighlight";
			this.lblSearchHighlight.Size = new System.Drawing.Size(86, 13);
			this.lblSearchHighlight.TabIndex = 18;
			this.lblSearchHighlight.Text = "Search highlight:";
			// 
			// tbFoundZero
			// 
			this.tbFoundZero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbFoundZero.Location = new System.Drawing.Point(133, 488);
			this.tbFoundZero.Name = "tbFoundZero";
			this.tbFoundZero.Size = new System.Drawing.Size(202, 20);
			this.tbFoundZero.TabIndex = 37;
			// 
			// lblFoundZero
			// 
			this.lblFoundZero.AutoSize = true;
			this.lblFoundZero.Location = new System.Drawing.Point(17, 491);
			this.lblFoundZero.Name = "lblFoundZero";
			this.lblFoundZero.Size = new System.Drawing.Size(63, 13);
			this.lblFoundZero.TabIndex = 36;
			this.lblFoundZero.Text = "Found zero:";
			// 
			// tbHideNavigationPane
			// 
			this.tbHideNavigationPane.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbHideNavigationPane.Location = new System.Drawing.Point(133, 462);
			this.tbHideNavigationPane.Name = "tbHideNavigationPane";
			this.tbHideNavigationPane.Size = new System.Drawing.Size(202, 20);
			this.tbHideNavigationPane.TabIndex = 35;
			// 
			// lblHideNavigationPane
			// 
			this.lblHideNavigationPane.AutoSize = true;
			this.lblHideNavigationPane.Location = new System.Drawing.Point(17, 465);
			this.lblHideNavigationPane.Name = "lblHideNavigationPane";
			this.lblHideNavigationPane.Size = new System.Drawing.Size(111, 13);
			this.lblHideNavigationPane.TabIndex = 34;
			this.lblHideNavigationPane.Text = "Hide navigation pane:";
			// 
			// tbEmail
			// 
			this.tbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbEmail.Location = new System.Drawing.Point(133, 436);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.Size = new System.Drawing.Size(202, 20);
			this.tbEmail.TabIndex = 33;
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(17, 439);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(35, 13);
			this.lblEmail.TabIndex = 32;
			this.lblEmail.Text = "Email:";
			// 
			// tbPrint
			// 
			this.tbPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbPrint.Location = new System.Drawing.Point(133, 410);
			this.tbPrint.Name = "tbPrint";
			this.tbPrint.Size = new System.Drawing.Size(202, 20);
			this.tbPrint.TabIndex = 31;
			// 
			// lblPrint
			// 
			this.lblPrint.AutoSize = true;
			this.lblPrint.Location = new System.Drawing.Point(17, 413);
			this.lblPrint.Name = "lblPrint";
			this.lblPrint.Size = new System.Drawing.Size(31, 13);
			this.lblPrint.TabIndex = 30;
			this.lblPrint.Text = "Print:";
			// 
			// TargetPropertiesNetHelpStrings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.Name = "TargetPropertiesNetHelpStrings";
			this.Size = new System.Drawing.Size(341, 517);
			this.gbStrings.ResumeLayout(false);
			this.gbStrings.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
