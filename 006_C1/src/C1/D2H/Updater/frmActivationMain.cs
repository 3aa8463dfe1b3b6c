/*
 * Runs a wizard dialog that activates the product license, either online through the
 * TrueHelpContext callbacks or by checking a code the user types after a phone, web site or email
 * exchange. Each wizard page is a tab of tabControl, and _currTabIndex says which one is showing.
 * InitTab fills the current page's controls, then UpdateControls works out where Back and Next
 * lead and whether Next activates or closes. btnNext_Click carries out that choice, maps an online
 * result through AnalyzeErrorCode to a page or a message, and sets ReturnCode. OnLoad and the
 * Closed handler share a registry value that remembers whether the trial option was last chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using C1.D2H.TrueHelp;

namespace C1.D2H.Updater
{
	/// <summary>
	/// Summary for frmActivationMain
	/// </summary>
	[ComVisible(false)]
	public class frmActivationMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The tab pages, in the order InitializeComponent adds them, give the page indices used as
		/// _currTabIndex: 0 Welcome, 1 ProductKey, 2 NoConnection, 3 ByPhone, 4 AlreadyActivated, 5
		/// ByWebSite, 6 ByEmail.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage Welcome;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabPage NoConnection;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TabPage ProductKey;
		private System.Windows.Forms.TabPage ByPhone;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TabPage AlreadyActivated;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button buttonBuyOnline;
		private System.Windows.Forms.RadioButton radioTry;
		private System.Windows.Forms.RadioButton radioActivate;
		private System.Windows.Forms.RadioButton radioActivateByPhone;
		private System.Windows.Forms.RadioButton radioTry1;
		private System.Windows.Forms.RadioButton radioActivateDifferent;
		private System.Windows.Forms.RadioButton radioTry2;
		private System.Windows.Forms.TextBox textBoxActivationCode;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox textBoxAuthNumber;
		private System.Windows.Forms.TextBox textBoxProductKey1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox textBoxPK4;
		private System.Windows.Forms.TextBox textBoxPK3;
		private System.Windows.Forms.TextBox textBoxPK2;
		private System.Windows.Forms.TextBox textBoxPK1;
		private System.Windows.Forms.TextBox textBoxPK5;
		private System.Windows.Forms.Label labelTrialText;
		private System.Windows.Forms.Label labelLogo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Button buttonBuyOnline2;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button buttonBuyOnline1;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button buttonActivateOnline;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.LinkLabel linkLabelActivationHelp;
		private System.Windows.Forms.Label labelProductKey;
		private System.Windows.Forms.Label labelProductKeyEnterprise;
		private System.Windows.Forms.Label labelActivate;
		private System.Windows.Forms.Label labelWelcome;
		private System.Windows.Forms.Label labelProductKey1;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.Label labelBottom;
		private System.Windows.Forms.Label labelRight;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Panel panel5;
		/// <summary>
		/// Only textBoxPK is visible and read by GetProductKey; the five split key boxes are
		/// created hidden.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxPK;
		private System.Windows.Forms.Label labelTrial1;
		private System.Windows.Forms.Label labelTrial2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel linkLabelToByEmail;
		private System.Windows.Forms.LinkLabel linkLabelToByPhone;
		private System.Windows.Forms.LinkLabel linkLabelToByWebSite;
		private System.Windows.Forms.TabPage ByWebSite;
		private System.Windows.Forms.TabPage ByEmail;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox textBoxAuthNumberWebSite;
		private System.Windows.Forms.TextBox textBoxProductKeyWebSite;
		private System.Windows.Forms.TextBox textBoxActivationCodeWebSite;
		private System.Windows.Forms.TextBox textBoxAuthNumberEmail;
		private System.Windows.Forms.TextBox textBoxActivationCodeEmail;
		private System.Windows.Forms.TextBox textBoxProductKeyEmail;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxAuthNumberEmailOriginal;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		TrueHelpContext _d2h; // callbacks to call d2h
		/// <summary>
		/// Trimmed text of textBoxPK, refreshed on every edit; used for activation and copied into
		/// the read-only key boxes on pages 3, 5 and 6.
		/// </summary>
		private string _productKey = string.Empty;
		/// <summary>
		/// A negative value means no trial days remain, which makes OnLoad disable every trial
		/// option.
		/// </summary>
		private int _daysRemaining = -1;
		/// <summary>
		/// Raw value from GetSampleTemplateStringMethod, without the dashes shown on screen; sent
		/// when checking a phone or web site code.
		/// </summary>
		private string _authenticationNumber = string.Empty;
		/// <summary>
		/// Number typed on the email page with dashes removed; sent instead of
		/// _authenticationNumber when checking an email reply.
		/// </summary>
		private string _authenticationNumberOriginal = string.Empty;
		private string _activationCode = string.Empty;
		/// <summary>
		/// 1 after a successful activation, -1 after a serial reuse result, otherwise 0.
		/// </summary>
		private int _retCode;
		/// <summary>
		/// A value of -1 in _nextTabIndex or _prevTabIndex disables Next or Back.
		/// </summary>
		private int _nextTabIndex = -1, _prevTabIndex = -1, _currTabIndex;
		/// <summary>
		/// Set by UpdateControls to tell btnNext_Click what Next does: activate (by a local code
		/// check when _nextByPhone, with the typed number when _nextByEmail) or close the wizard.
		/// </summary>
		private bool _nextActivate, _nextByPhone, _nextByEmail, _nextCancel;
		/// <summary>
		/// Blocks re-entry into InitTab and makes UpdateControls ignore the change events that
		/// InitTab itself raises while setting controls.
		/// </summary>
		private bool _internalChange;
		private bool _upgradeToEnterprise;
		/// <summary>
		/// True while the trial option is chosen; saved to the registry on close and read back on
		/// load.
		/// </summary>
		private bool _lastTry;
		/// <summary>
		/// Set only on page 0 with activation chosen, so Next checks registry access before leaving
		/// the welcome page.
		/// </summary>
		private bool _checkForAdminRights;

/// <summary>
/// Leaves _d2h null and the trial count at -1, so every trial option is disabled; InitTab and
/// btnNext_Click check the null before calling it.
/// </summary>
public frmActivationMain()
{
	InitializeComponent();
}

/// <summary>
/// With upgradeToEnterprise the wizard starts on the key page, Back from it is disabled, and no
/// edition confirmation is asked before online activation.
/// </summary>
public frmActivationMain(TrueHelpContext d2h, string productKey, int daysRemaining, bool upgradeToEnterprise)
{
	_d2h = d2h;
	_productKey = productKey;
	_daysRemaining = daysRemaining;
	_upgradeToEnterprise = upgradeToEnterprise;
	InitializeComponent();
}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)	
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivationMain));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.Welcome = new System.Windows.Forms.TabPage();
			this.panel5 = new System.Windows.Forms.Panel();
			this.labelWelcome = new System.Windows.Forms.Label();
			this.buttonBuyOnline = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.labelTrialText = new System.Windows.Forms.Label();
			this.labelActivate = new System.Windows.Forms.Label();
			this.radioTry = new System.Windows.Forms.RadioButton();
			this.radioActivate = new System.Windows.Forms.RadioButton();
			this.ProductKey = new System.Windows.Forms.TabPage();
			this.linkLabelToByWebSite = new System.Windows.Forms.LinkLabel();
			this.linkLabelToByPhone = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPK = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonBuyOnline1 = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.textBoxPK5 = new System.Windows.Forms.TextBox();
			this.textBoxPK4 = new System.Windows.Forms.TextBox();
			this.textBoxPK3 = new System.Windows.Forms.TextBox();
			this.textBoxPK2 = new System.Windows.Forms.TextBox();
			this.textBoxPK1 = new System.Windows.Forms.TextBox();
			this.linkLabelToByEmail = new System.Windows.Forms.LinkLabel();
			this.labelProductKey1 = new System.Windows.Forms.Label();
			this.labelProductKey = new System.Windows.Forms.Label();
			this.labelProductKeyEnterprise = new System.Windows.Forms.Label();
			this.NoConnection = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.labelTrial1 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.radioTry1 = new System.Windows.Forms.RadioButton();
			this.radioActivateByPhone = new System.Windows.Forms.RadioButton();
			this.ByPhone = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.buttonActivateOnline = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxAuthNumber = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.textBoxActivationCode = new System.Windows.Forms.TextBox();
			this.textBoxProductKey1 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.AlreadyActivated = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label31 = new System.Windows.Forms.Label();
			this.buttonBuyOnline2 = new System.Windows.Forms.Button();
			this.label32 = new System.Windows.Forms.Label();
			this.labelTrial2 = new System.Windows.Forms.Label();
			this.radioTry2 = new System.Windows.Forms.RadioButton();
			this.label27 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.radioActivateDifferent = new System.Windows.Forms.RadioButton();
			this.label26 = new System.Windows.Forms.Label();
			this.ByWebSite = new System.Windows.Forms.TabPage();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxAuthNumberWebSite = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxActivationCodeWebSite = new System.Windows.Forms.TextBox();
			this.textBoxProductKeyWebSite = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.ByEmail = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxAuthNumberEmailOriginal = new System.Windows.Forms.TextBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.label49 = new System.Windows.Forms.Label();
			this.textBoxAuthNumberEmail = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.textBoxActivationCodeEmail = new System.Windows.Forms.TextBox();
			this.textBoxProductKeyEmail = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.labelBottom = new System.Windows.Forms.Label();
			this.linkLabelActivationHelp = new System.Windows.Forms.LinkLabel();
			this.labelLogo = new System.Windows.Forms.Label();
			this.labelTop = new System.Windows.Forms.Label();
			this.labelRight = new System.Windows.Forms.Label();
			this.labelLeft = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.Welcome.SuspendLayout();
			this.panel5.SuspendLayout();
			this.ProductKey.SuspendLayout();
			this.panel2.SuspendLayout();
			this.NoConnection.SuspendLayout();
			this.panel3.SuspendLayout();
			this.ByPhone.SuspendLayout();
			this.panel4.SuspendLayout();
			this.AlreadyActivated.SuspendLayout();
			this.panel1.SuspendLayout();
			this.ByWebSite.SuspendLayout();
			this.panel6.SuspendLayout();
			this.ByEmail.SuspendLayout();
			this.panel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl.Controls.Add(this.Welcome);
			this.tabControl.Controls.Add(this.ProductKey);
			this.tabControl.Controls.Add(this.NoConnection);
			this.tabControl.Controls.Add(this.ByPhone);
			this.tabControl.Controls.Add(this.AlreadyActivated);
			this.tabControl.Controls.Add(this.ByWebSite);
			this.tabControl.Controls.Add(this.ByEmail);
			this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(552, 392);
			this.tabControl.TabIndex = 4;
			this.tabControl.TabStop = false;
			this.tabControl.Click += new System.EventHandler(this.buttonActivateOnline_Click);
			// 
			// Welcome
			// 
			this.Welcome.Controls.Add(this.panel5);
			this.Welcome.Controls.Add(this.label7);
			this.Welcome.Controls.Add(this.labelTrialText);
			this.Welcome.Controls.Add(this.labelActivate);
			this.Welcome.Controls.Add(this.radioTry);
			this.Welcome.Controls.Add(this.radioActivate);
			this.Welcome.Location = new System.Drawing.Point(4, 25);
			this.Welcome.Name = "Welcome";
			this.Welcome.Size = new System.Drawing.Size(544, 363);
			this.Welcome.TabIndex = 0;
			this.Welcome.Text = "Welcome";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.Controls.Add(this.labelWelcome);
			this.panel5.Controls.Add(this.buttonBuyOnline);
			this.panel5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panel5.Location = new System.Drawing.Point(2, 80);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(118, 304);
			this.panel5.TabIndex = 44;
			// 
			// labelWelcome
			// 
			this.labelWelcome.BackColor = System.Drawing.Color.White;
			this.labelWelcome.Location = new System.Drawing.Point(3, 0);
			this.labelWelcome.Name = "labelWelcome";
			this.labelWelcome.Size = new System.Drawing.Size(111, 256);
			this.labelWelcome.TabIndex = 15;
			this.labelWelcome.Text = resources.GetString("labelWelcome.Text");
			// 
			// buttonBuyOnline
			// 
			this.buttonBuyOnline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBuyOnline.Location = new System.Drawing.Point(24, 264);
			this.buttonBuyOnline.Name = "buttonBuyOnline";
			this.buttonBuyOnline.Size = new System.Drawing.Size(75, 23);
			this.buttonBuyOnline.TabIndex = 2;
			this.buttonBuyOnline.Text = "Buy Online";
			this.buttonBuyOnline.Click += new System.EventHandler(this.buttonBuyOnline_Click);
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label7.Location = new System.Drawing.Point(192, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(280, 32);
			this.label7.TabIndex = 22;
			this.label7.Text = "Welcome to Doc-To-Help";
			// 
			// labelTrialText
			// 
			this.labelTrialText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTrialText.Location = new System.Drawing.Point(184, 192);
			this.labelTrialText.Name = "labelTrialText";
			this.labelTrialText.Size = new System.Drawing.Size(296, 64);
			this.labelTrialText.TabIndex = 21;
			this.labelTrialText.Text = "When your 30-day trial expires, you will need to activate a Doc-To-Help license " +
				"to continue using it.";
			// 
			// labelActivate
			// 
			this.labelActivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelActivate.Location = new System.Drawing.Point(184, 104);
			this.labelActivate.Name = "labelActivate";
			this.labelActivate.Size = new System.Drawing.Size(296, 48);
			this.labelActivate.TabIndex = 18;
			this.labelActivate.Text = "Activation requires a Serial Number. If you do not have a Serial Number, you ca" +
				"n continue with a trial or purchase one by pressing the button below.";
			// 
			// radioTry
			// 
			this.radioTry.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioTry.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioTry.Location = new System.Drawing.Point(144, 160);
			this.radioTry.Name = "radioTry";
			this.radioTry.Size = new System.Drawing.Size(384, 24);
			this.radioTry.TabIndex = 3;
			this.radioTry.CheckedChanged += new System.EventHandler(this.radioActivate_CheckedChanged);
			// 
			// radioActivate
			// 
			this.radioActivate.Checked = true;
			this.radioActivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioActivate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioActivate.Location = new System.Drawing.Point(144, 72);
			this.radioActivate.Name = "radioActivate";
			this.radioActivate.Size = new System.Drawing.Size(296, 24);
			this.radioActivate.TabIndex = 1;
			this.radioActivate.TabStop = true;
			this.radioActivate.Text = "Enter your serial number";
			this.radioActivate.CheckedChanged += new System.EventHandler(this.radioActivate_CheckedChanged);
			// 
			// ProductKey
			// 
			this.ProductKey.Controls.Add(this.linkLabelToByWebSite);
			this.ProductKey.Controls.Add(this.linkLabelToByPhone);
			this.ProductKey.Controls.Add(this.label1);
			this.ProductKey.Controls.Add(this.textBoxPK);
			this.ProductKey.Controls.Add(this.panel2);
			this.ProductKey.Controls.Add(this.label37);
			this.ProductKey.Controls.Add(this.label36);
			this.ProductKey.Controls.Add(this.label33);
			this.ProductKey.Controls.Add(this.label28);
			this.ProductKey.Controls.Add(this.textBoxPK5);
			this.ProductKey.Controls.Add(this.textBoxPK4);
			this.ProductKey.Controls.Add(this.textBoxPK3);
			this.ProductKey.Controls.Add(this.textBoxPK2);
			this.ProductKey.Controls.Add(this.textBoxPK1);
			this.ProductKey.Controls.Add(this.linkLabelToByEmail);
			this.ProductKey.Controls.Add(this.labelProductKey1);
			this.ProductKey.Controls.Add(this.labelProductKey);
			this.ProductKey.Controls.Add(this.labelProductKeyEnterprise);
			this.ProductKey.Location = new System.Drawing.Point(4, 25);
			this.ProductKey.Name = "ProductKey";
			this.ProductKey.Size = new System.Drawing.Size(544, 363);
			this.ProductKey.TabIndex = 2;
			this.ProductKey.Text = "ProductKey";
			// 
			// linkLabelToByWebSite
			// 
			this.linkLabelToByWebSite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabelToByWebSite.Location = new System.Drawing.Point(200, 296);
			this.linkLabelToByWebSite.Name = "linkLabelToByWebSite";
			this.linkLabelToByWebSite.Size = new System.Drawing.Size(96, 24);
			this.linkLabelToByWebSite.TabIndex = 48;
			this.linkLabelToByWebSite.TabStop = true;
			this.linkLabelToByWebSite.Text = "on the web site";
			this.linkLabelToByWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelToByPhone_LinkClicked);
			// 
			// linkLabelToByPhone
			// 
			this.linkLabelToByPhone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabelToByPhone.Location = new System.Drawing.Point(376, 296);
			this.linkLabelToByPhone.Name = "linkLabelToByPhone";
			this.linkLabelToByPhone.Size = new System.Drawing.Size(88, 24);
			this.linkLabelToByPhone.TabIndex = 47;
			this.linkLabelToByPhone.TabStop = true;
			this.linkLabelToByPhone.Text = "over the phone";
			this.linkLabelToByPhone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelToByPhone_LinkClicked);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(200, 272);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 24);
			this.label1.TabIndex = 46;
			this.label1.Text = "Or you can activate manually:";
			// 
			// textBoxPK
			// 
			this.textBoxPK.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxPK.Location = new System.Drawing.Point(200, 96);
			this.textBoxPK.Name = "textBoxPK";
			this.textBoxPK.Size = new System.Drawing.Size(255, 21);
			this.textBoxPK.TabIndex = 45;
			this.textBoxPK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPK_KeyPress);
			this.textBoxPK.TextChanged += new System.EventHandler(this.textBoxProductKey_TextChanged);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.buttonBuyOnline1);
			this.panel2.Controls.Add(this.label15);
			this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panel2.Location = new System.Drawing.Point(2, 80);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(118, 304);
			this.panel2.TabIndex = 43;
			// 
			// buttonBuyOnline1
			// 
			this.buttonBuyOnline1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBuyOnline1.Location = new System.Drawing.Point(24, 240);
			this.buttonBuyOnline1.Name = "buttonBuyOnline1";
			this.buttonBuyOnline1.Size = new System.Drawing.Size(75, 23);
			this.buttonBuyOnline1.TabIndex = 34;
			this.buttonBuyOnline1.Text = "Buy Online";
			this.buttonBuyOnline1.Click += new System.EventHandler(this.buttonBuyOnline_Click);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(3, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(111, 232);
			this.label15.TabIndex = 35;
			this.label15.Text = resources.GetString("label15.Text");
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(368, 99);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(11, 13);
			this.label37.TabIndex = 42;
			this.label37.Text = "-";
			this.label37.Visible = false;
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(336, 99);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(11, 13);
			this.label36.TabIndex = 41;
			this.label36.Text = "-";
			this.label36.Visible = false;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(284, 99);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(11, 13);
			this.label33.TabIndex = 40;
			this.label33.Text = "-";
			this.label33.Visible = false;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(249, 99);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(11, 13);
			this.label28.TabIndex = 39;
			this.label28.Text = "-";
			this.label28.Visible = false;
			// 
			// textBoxPK5
			// 
			this.textBoxPK5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxPK5.Location = new System.Drawing.Point(376, 96);
			this.textBoxPK5.MaxLength = 7;
			this.textBoxPK5.Name = "textBoxPK5";
			this.textBoxPK5.Size = new System.Drawing.Size(78, 21);
			this.textBoxPK5.TabIndex = 5;
			this.textBoxPK5.Visible = false;
			this.textBoxPK5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxProductKeyLast_KeyPress);
			this.textBoxPK5.TextChanged += new System.EventHandler(this.textBoxProductKey_TextChanged);
			// 
			// textBoxPK4
			// 
			this.textBoxPK4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxPK4.Location = new System.Drawing.Point(344, 96);
			this.textBoxPK4.MaxLength = 2;
			this.textBoxPK4.Name = "textBoxPK4";
			this.textBoxPK4.Size = new System.Drawing.Size(24, 21);
			this.textBoxPK4.TabIndex = 4;
			this.textBoxPK4.Visible = false;
			this.textBoxPK4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxProductKey_KeyPress);
			this.textBoxPK4.TextChanged += new System.EventHandler(this.textBoxProductKey_TextChanged);
			// 
			// textBoxPK3
			// 
			this.textBoxPK3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxPK3.Location = new System.Drawing.Point(292, 96);
			this.textBoxPK3.MaxLength = 6;
			this.textBoxPK3.Name = "textBoxPK3";
			this.textBoxPK3.Size = new System.Drawing.Size(44, 21);
			this.textBoxPK3.TabIndex = 3;
			this.textBoxPK3.Visible = false;
			this.textBoxPK3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxProductKey_KeyPress);
			this.textBoxPK3.TextChanged += new System.EventHandler(this.textBoxProductKey_TextChanged);
			// 
			// textBoxPK2
			// 
			this.textBoxPK2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxPK2.Location = new System.Drawing.Point(257, 96);
			this.textBoxPK2.MaxLength = 2;
			this.textBoxPK2.Name = "textBoxPK2";
			this.textBoxPK2.Size = new System.Drawing.Size(27, 21);
			this.textBoxPK2.TabIndex = 2;
			this.textBoxPK2.Visible = false;
			this.textBoxPK2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxProductKey_KeyPress);
			this.textBoxPK2.TextChanged += new System.EventHandler(this.textBoxProductKey_TextChanged);
			// 
			// textBoxPK1
			// 
			this.textBoxPK1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxPK1.Location = new System.Drawing.Point(200, 96);
			this.textBoxPK1.MaxLength = 7;
			this.textBoxPK1.Name = "textBoxPK1";
			this.textBoxPK1.Size = new System.Drawing.Size(49, 21);
			this.textBoxPK1.TabIndex = 1;
			this.textBoxPK1.Visible = false;
			this.textBoxPK1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxProductKey_KeyPress);
			this.textBoxPK1.Validated += new System.EventHandler(this.textBoxPK1_Validated);
			this.textBoxPK1.TextChanged += new System.EventHandler(this.textBoxProductKey_TextChanged);
			// 
			// linkLabelToByEmail
			// 
			this.linkLabelToByEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabelToByEmail.Location = new System.Drawing.Point(310, 296);
			this.linkLabelToByEmail.Name = "linkLabelToByEmail";
			this.linkLabelToByEmail.Size = new System.Drawing.Size(56, 24);
			this.linkLabelToByEmail.TabIndex = 7;
			this.linkLabelToByEmail.TabStop = true;
			this.linkLabelToByEmail.Text = "by email";
			this.linkLabelToByEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelToByPhone_LinkClicked);
			// 
			// labelProductKey1
			// 
			this.labelProductKey1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelProductKey1.Location = new System.Drawing.Point(200, 136);
			this.labelProductKey1.Name = "labelProductKey1";
			this.labelProductKey1.Size = new System.Drawing.Size(264, 128);
			this.labelProductKey1.TabIndex = 31;
			this.labelProductKey1.Text = resources.GetString("labelProductKey1.Text");
			// 
			// labelProductKey
			// 
			this.labelProductKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelProductKey.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelProductKey.Location = new System.Drawing.Point(192, 16);
			this.labelProductKey.Name = "labelProductKey";
			this.labelProductKey.Size = new System.Drawing.Size(336, 32);
			this.labelProductKey.TabIndex = 29;
			this.labelProductKey.Text = "Enter Your Serial Number";
			// 
			// labelProductKeyEnterprise
			// 
			this.labelProductKeyEnterprise.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelProductKeyEnterprise.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelProductKeyEnterprise.Location = new System.Drawing.Point(144, 16);
			this.labelProductKeyEnterprise.Name = "labelProductKeyEnterprise";
			this.labelProductKeyEnterprise.Size = new System.Drawing.Size(360, 59);
			this.labelProductKeyEnterprise.TabIndex = 44;
			this.labelProductKeyEnterprise.Text = "Enter Your Doc-To-Help Enterprise Serial Number";
			this.labelProductKeyEnterprise.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// NoConnection
			// 
			this.NoConnection.Controls.Add(this.panel3);
			this.NoConnection.Controls.Add(this.label12);
			this.NoConnection.Controls.Add(this.label8);
			this.NoConnection.Controls.Add(this.labelTrial1);
			this.NoConnection.Controls.Add(this.label10);
			this.NoConnection.Controls.Add(this.radioTry1);
			this.NoConnection.Controls.Add(this.radioActivateByPhone);
			this.NoConnection.Location = new System.Drawing.Point(4, 25);
			this.NoConnection.Name = "NoConnection";
			this.NoConnection.Size = new System.Drawing.Size(544, 363);
			this.NoConnection.TabIndex = 1;
			this.NoConnection.Text = "NoConnection";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Controls.Add(this.label11);
			this.panel3.Location = new System.Drawing.Point(2, 80);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(118, 304);
			this.panel3.TabIndex = 30;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(3, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(112, 96);
			this.label11.TabIndex = 23;
			this.label11.Text = "If you wish to try online activation again, press the Back button and re-try onli" +
				"ne activation.";
			// 
			// label12
			// 
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label12.Location = new System.Drawing.Point(172, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(320, 32);
			this.label12.TabIndex = 29;
			this.label12.Text = "The Doc-To-Help Product Activation Wizard did not detect an Internet connection.";
			// 
			// label8
			// 
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label8.Location = new System.Drawing.Point(168, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(336, 32);
			this.label8.TabIndex = 28;
			this.label8.Text = "No Internet Connection Detected";
			// 
			// labelTrial1
			// 
			this.labelTrial1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTrial1.Location = new System.Drawing.Point(212, 248);
			this.labelTrial1.Name = "labelTrial1";
			this.labelTrial1.Size = new System.Drawing.Size(296, 40);
			this.labelTrial1.TabIndex = 27;
			this.labelTrial1.Text = "You will be able to use Doc-To-Help on a trial basis for 30 days.";
			// 
			// label10
			// 
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(212, 152);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(296, 32);
			this.label10.TabIndex = 26;
			this.label10.Text = "You will be given steps to complete the process by telephone.";
			// 
			// radioTry1
			// 
			this.radioTry1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioTry1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioTry1.Location = new System.Drawing.Point(172, 208);
			this.radioTry1.Name = "radioTry1";
			this.radioTry1.Size = new System.Drawing.Size(256, 24);
			this.radioTry1.TabIndex = 2;
			this.radioTry1.Text = "Activate later";
			this.radioTry1.CheckedChanged += new System.EventHandler(this.radioActivateByPhone_CheckedChanged);
			// 
			// radioActivateByPhone
			// 
			this.radioActivateByPhone.Checked = true;
			this.radioActivateByPhone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioActivateByPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioActivateByPhone.Location = new System.Drawing.Point(172, 120);
			this.radioActivateByPhone.Name = "radioActivateByPhone";
			this.radioActivateByPhone.Size = new System.Drawing.Size(296, 24);
			this.radioActivateByPhone.TabIndex = 1;
			this.radioActivateByPhone.TabStop = true;
			this.radioActivateByPhone.Text = "Activate over the phone";
			this.radioActivateByPhone.CheckedChanged += new System.EventHandler(this.radioActivateByPhone_CheckedChanged);
			// 
			// ByPhone
			// 
			this.ByPhone.Controls.Add(this.panel4);
			this.ByPhone.Controls.Add(this.textBoxAuthNumber);
			this.ByPhone.Controls.Add(this.label35);
			this.ByPhone.Controls.Add(this.textBoxActivationCode);
			this.ByPhone.Controls.Add(this.textBoxProductKey1);
			this.ByPhone.Controls.Add(this.label24);
			this.ByPhone.Controls.Add(this.label25);
			this.ByPhone.Controls.Add(this.label22);
			this.ByPhone.Controls.Add(this.label23);
			this.ByPhone.Controls.Add(this.label21);
			this.ByPhone.Controls.Add(this.label20);
			this.ByPhone.Controls.Add(this.label19);
			this.ByPhone.Controls.Add(this.label18);
			this.ByPhone.Location = new System.Drawing.Point(4, 25);
			this.ByPhone.Name = "ByPhone";
			this.ByPhone.Size = new System.Drawing.Size(544, 363);
			this.ByPhone.TabIndex = 3;
			this.ByPhone.Text = "ByPhone";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.label17);
			this.panel4.Controls.Add(this.buttonActivateOnline);
			this.panel4.Controls.Add(this.label16);
			this.panel4.Location = new System.Drawing.Point(2, 80);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(118, 304);
			this.panel4.TabIndex = 48;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(3, 88);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(112, 152);
			this.label17.TabIndex = 40;
			this.label17.Text = "If the current time is not during the regular hours, and you still wish to activ" +
				"ate via phone, cancel this process and continue with a trial until you can call" +
				" Customer Service during regular hours.";
			// 
			// buttonActivateOnline
			// 
			this.buttonActivateOnline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonActivateOnline.Location = new System.Drawing.Point(8, 48);
			this.buttonActivateOnline.Name = "buttonActivateOnline";
			this.buttonActivateOnline.Size = new System.Drawing.Size(96, 23);
			this.buttonActivateOnline.TabIndex = 38;
			this.buttonActivateOnline.Text = "Activate Online";
			this.buttonActivateOnline.Click += new System.EventHandler(this.buttonActivateOnline_Click);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(3, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(112, 48);
			this.label16.TabIndex = 39;
			this.label16.Text = "If you wish to activate online, press the button below.";
			// 
			// textBoxAuthNumber
			// 
			this.textBoxAuthNumber.Location = new System.Drawing.Point(192, 248);
			this.textBoxAuthNumber.Name = "textBoxAuthNumber";
			this.textBoxAuthNumber.ReadOnly = true;
			this.textBoxAuthNumber.Size = new System.Drawing.Size(304, 21);
			this.textBoxAuthNumber.TabIndex = 46;
			this.textBoxAuthNumber.TabStop = false;
			this.textBoxAuthNumber.TextChanged += new System.EventHandler(this.textBoxAuthNumber_TextChanged);
			// 
			// label35
			// 
			this.label35.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label35.Location = new System.Drawing.Point(192, 216);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(304, 32);
			this.label35.TabIndex = 47;
			this.label35.Text = "Read the following Authentication Number to the Customer Service representative:";
			// 
			// textBoxActivationCode
			// 
			this.textBoxActivationCode.Location = new System.Drawing.Point(192, 304);
			this.textBoxActivationCode.Name = "textBoxActivationCode";
			this.textBoxActivationCode.Size = new System.Drawing.Size(304, 21);
			this.textBoxActivationCode.TabIndex = 1;
			this.textBoxActivationCode.Text = "Activation Code";
			this.textBoxActivationCode.TextChanged += new System.EventHandler(this.textBoxActivationCode_TextChanged);
			// 
			// textBoxProductKey1
			// 
			this.textBoxProductKey1.Location = new System.Drawing.Point(192, 192);
			this.textBoxProductKey1.Name = "textBoxProductKey1";
			this.textBoxProductKey1.ReadOnly = true;
			this.textBoxProductKey1.Size = new System.Drawing.Size(304, 21);
			this.textBoxProductKey1.TabIndex = 2;
			this.textBoxProductKey1.TabStop = false;
			this.textBoxProductKey1.TextChanged += new System.EventHandler(this.textBoxAuthNumber_TextChanged);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(176, 280);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(16, 16);
			this.label24.TabIndex = 45;
			this.label24.Text = "3.";
			// 
			// label25
			// 
			this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label25.Location = new System.Drawing.Point(192, 280);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(304, 16);
			this.label25.TabIndex = 44;
			this.label25.Text = "Enter the Activation Code the representative gives you:";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(176, 160);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(16, 16);
			this.label22.TabIndex = 43;
			this.label22.Text = "2.";
			// 
			// label23
			// 
			this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label23.Location = new System.Drawing.Point(192, 160);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(304, 32);
			this.label23.TabIndex = 42;
			this.label23.Text = "Read the following Serial Number to the Customer Service representative:";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(176, 108);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(16, 16);
			this.label21.TabIndex = 41;
			this.label21.Text = "1.";
			// 
			// label20
			// 
			this.label20.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label20.Location = new System.Drawing.Point(192, 108);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(304, 44);
			this.label20.TabIndex = 40;
			this.label20.Text = "Call Customer Service at 800.555.0100 (U.S and Canada) or 412.555.0199 (Internati" +
				"onal) 9:00 a.m. to 5:00 p.m. EST Monday through Friday.";
			// 
			// label19
			// 
			this.label19.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label19.Location = new System.Drawing.Point(172, 56);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(320, 48);
			this.label19.TabIndex = 39;
			this.label19.Text = "Either you chose to activate by phone or an Internet connection was not detected" +
				". Follow the steps below to activate by phone.";
			// 
			// label18
			// 
			this.label18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label18.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label18.Location = new System.Drawing.Point(200, 16);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(280, 32);
			this.label18.TabIndex = 38;
			this.label18.Text = "Activate By Phone";
			// 
			// AlreadyActivated
			// 
			this.AlreadyActivated.Controls.Add(this.panel1);
			this.AlreadyActivated.Controls.Add(this.labelTrial2);
			this.AlreadyActivated.Controls.Add(this.radioTry2);
			this.AlreadyActivated.Controls.Add(this.label27);
			this.AlreadyActivated.Controls.Add(this.label29);
			this.AlreadyActivated.Controls.Add(this.radioActivateDifferent);
			this.AlreadyActivated.Controls.Add(this.label26);
			this.AlreadyActivated.Location = new System.Drawing.Point(4, 25);
			this.AlreadyActivated.Name = "AlreadyActivated";
			this.AlreadyActivated.Size = new System.Drawing.Size(544, 363);
			this.AlreadyActivated.TabIndex = 4;
			this.AlreadyActivated.Text = "AlreadyActivated";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.label31);
			this.panel1.Controls.Add(this.buttonBuyOnline2);
			this.panel1.Controls.Add(this.label32);
			this.panel1.Location = new System.Drawing.Point(2, 80);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(118, 304);
			this.panel1.TabIndex = 41;
			// 
			// label31
			// 
			this.label31.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label31.Location = new System.Drawing.Point(4, 200);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(100, 72);
			this.label31.TabIndex = 43;
			this.label31.Text = "You can also purchase over the phone by calling 800.555.0100.";
			// 
			// buttonBuyOnline2
			// 
			this.buttonBuyOnline2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBuyOnline2.Location = new System.Drawing.Point(20, 160);
			this.buttonBuyOnline2.Name = "buttonBuyOnline2";
			this.buttonBuyOnline2.Size = new System.Drawing.Size(75, 23);
			this.buttonBuyOnline2.TabIndex = 41;
			this.buttonBuyOnline2.Text = "Buy Online";
			this.buttonBuyOnline2.Click += new System.EventHandler(this.buttonBuyOnline_Click);
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(3, 0);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(110, 144);
			this.label32.TabIndex = 42;
			this.label32.Text = "Doc-To-Help allows you three activations per Serial Number. You are getting this" +
				" message because you have reached your limit. If you need to purchase another" +
				" license, press the button below.";
			// 
			// labelTrial2
			// 
			this.labelTrial2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTrial2.Location = new System.Drawing.Point(208, 248);
			this.labelTrial2.Name = "labelTrial2";
			this.labelTrial2.Size = new System.Drawing.Size(296, 32);
			this.labelTrial2.TabIndex = 36;
			this.labelTrial2.Text = "You may use Doc-To-Help without activation for 30 days.";
			// 
			// radioTry2
			// 
			this.radioTry2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioTry2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioTry2.Location = new System.Drawing.Point(172, 208);
			this.radioTry2.Name = "radioTry2";
			this.radioTry2.Size = new System.Drawing.Size(256, 24);
			this.radioTry2.TabIndex = 3;
			this.radioTry2.Text = "Continue with trial";
			this.radioTry2.CheckedChanged += new System.EventHandler(this.radioTry2_CheckedChanged);
			// 
			// label27
			// 
			this.label27.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label27.Location = new System.Drawing.Point(172, 64);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(320, 48);
			this.label27.TabIndex = 34;
			this.label27.Text = "Your Serial Number has already been activated three times. You must either deact" +
				"ivate a copy or purchase another license. You may also continue with a 30-day t" +
				"rial.";
			// 
			// label29
			// 
			this.label29.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label29.Location = new System.Drawing.Point(208, 168);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(296, 24);
			this.label29.TabIndex = 32;
			this.label29.Text = "This will restart the activation process.";
			// 
			// radioActivateDifferent
			// 
			this.radioActivateDifferent.Checked = true;
			this.radioActivateDifferent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioActivateDifferent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioActivateDifferent.Location = new System.Drawing.Point(172, 136);
			this.radioActivateDifferent.Name = "radioActivateDifferent";
			this.radioActivateDifferent.Size = new System.Drawing.Size(296, 24);
			this.radioActivateDifferent.TabIndex = 1;
			this.radioActivateDifferent.TabStop = true;
			this.radioActivateDifferent.Text = "Activate a different Serial Number";
			this.radioActivateDifferent.CheckedChanged += new System.EventHandler(this.radioTry2_CheckedChanged);
			// 
			// label26
			// 
			this.label26.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label26.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label26.Location = new System.Drawing.Point(168, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(292, 32);
			this.label26.TabIndex = 23;
			this.label26.Text = "License Already Activated";
			// 
			// ByWebSite
			// 
			this.ByWebSite.Controls.Add(this.linkLabel2);
			this.ByWebSite.Controls.Add(this.panel6);
			this.ByWebSite.Controls.Add(this.textBoxAuthNumberWebSite);
			this.ByWebSite.Controls.Add(this.label4);
			this.ByWebSite.Controls.Add(this.textBoxActivationCodeWebSite);
			this.ByWebSite.Controls.Add(this.textBoxProductKeyWebSite);
			this.ByWebSite.Controls.Add(this.label5);
			this.ByWebSite.Controls.Add(this.label6);
			this.ByWebSite.Controls.Add(this.label9);
			this.ByWebSite.Controls.Add(this.label13);
			this.ByWebSite.Controls.Add(this.label14);
			this.ByWebSite.Controls.Add(this.label30);
			this.ByWebSite.Controls.Add(this.label34);
			this.ByWebSite.Controls.Add(this.label38);
			this.ByWebSite.Location = new System.Drawing.Point(4, 25);
			this.ByWebSite.Name = "ByWebSite";
			this.ByWebSite.Size = new System.Drawing.Size(544, 363);
			this.ByWebSite.TabIndex = 5;
			this.ByWebSite.Text = "ByWebSite";
			// 
			// linkLabel2
			// 
			this.linkLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabel2.Location = new System.Drawing.Point(256, 104);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(232, 23);
			this.linkLabel2.TabIndex = 62;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "http://www.activation.example/activate";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.Controls.Add(this.button1);
			this.panel6.Controls.Add(this.label3);
			this.panel6.Location = new System.Drawing.Point(2, 80);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(118, 304);
			this.panel6.TabIndex = 61;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(8, 48);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 23);
			this.button1.TabIndex = 38;
			this.button1.Text = "Activate Online";
			this.button1.Click += new System.EventHandler(this.buttonActivateOnline_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 48);
			this.label3.TabIndex = 39;
			this.label3.Text = "If you wish to activate online, press the button below.";
			// 
			// textBoxAuthNumberWebSite
			// 
			this.textBoxAuthNumberWebSite.Location = new System.Drawing.Point(176, 216);
			this.textBoxAuthNumberWebSite.Name = "textBoxAuthNumberWebSite";
			this.textBoxAuthNumberWebSite.ReadOnly = true;
			this.textBoxAuthNumberWebSite.Size = new System.Drawing.Size(320, 21);
			this.textBoxAuthNumberWebSite.TabIndex = 59;
			this.textBoxAuthNumberWebSite.TabStop = false;
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(176, 192);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(360, 16);
			this.label4.TabIndex = 60;
			this.label4.Text = "Enter the following Authentication Number in the appropriate field:";
			// 
			// textBoxActivationCodeWebSite
			// 
			this.textBoxActivationCodeWebSite.Location = new System.Drawing.Point(176, 280);
			this.textBoxActivationCodeWebSite.Name = "textBoxActivationCodeWebSite";
			this.textBoxActivationCodeWebSite.Size = new System.Drawing.Size(320, 21);
			this.textBoxActivationCodeWebSite.TabIndex = 49;
			this.textBoxActivationCodeWebSite.Text = "Activation Code";
			this.textBoxActivationCodeWebSite.TextChanged += new System.EventHandler(this.textBoxActivationCodeWebSite_TextChanged);
			// 
			// textBoxProductKeyWebSite
			// 
			this.textBoxProductKeyWebSite.Location = new System.Drawing.Point(176, 160);
			this.textBoxProductKeyWebSite.Name = "textBoxProductKeyWebSite";
			this.textBoxProductKeyWebSite.ReadOnly = true;
			this.textBoxProductKeyWebSite.Size = new System.Drawing.Size(320, 21);
			this.textBoxProductKeyWebSite.TabIndex = 50;
			this.textBoxProductKeyWebSite.TabStop = false;
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(160, 256);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 16);
			this.label5.TabIndex = 58;
			this.label5.Text = "3.";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(176, 256);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(304, 16);
			this.label6.TabIndex = 57;
			this.label6.Text = "When you receive Activation Code, enter it here:";
			// 
			// label9
			// 
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Location = new System.Drawing.Point(160, 136);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(16, 16);
			this.label9.TabIndex = 56;
			this.label9.Text = "2.";
			// 
			// label13
			// 
			this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label13.Location = new System.Drawing.Point(176, 136);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(336, 16);
			this.label13.TabIndex = 55;
			this.label13.Text = "Enter the following Serial Number in the appropriate field:";
			// 
			// label14
			// 
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label14.Location = new System.Drawing.Point(160, 104);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(16, 16);
			this.label14.TabIndex = 54;
			this.label14.Text = "1.";
			// 
			// label30
			// 
			this.label30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label30.Location = new System.Drawing.Point(176, 104);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(72, 16);
			this.label30.TabIndex = 53;
			this.label30.Text = "Visit website:";
			// 
			// label34
			// 
			this.label34.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label34.Location = new System.Drawing.Point(152, 56);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(320, 24);
			this.label34.TabIndex = 52;
			this.label34.Text = "Follow the steps below to activate on the Activation web site.";
			// 
			// label38
			// 
			this.label38.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label38.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label38.Location = new System.Drawing.Point(184, 16);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(280, 32);
			this.label38.TabIndex = 51;
			this.label38.Text = "Activate On Web Site";
			// 
			// ByEmail
			// 
			this.ByEmail.Controls.Add(this.label2);
			this.ByEmail.Controls.Add(this.textBoxAuthNumberEmailOriginal);
			this.ByEmail.Controls.Add(this.linkLabel1);
			this.ByEmail.Controls.Add(this.panel7);
			this.ByEmail.Controls.Add(this.textBoxAuthNumberEmail);
			this.ByEmail.Controls.Add(this.label39);
			this.ByEmail.Controls.Add(this.textBoxActivationCodeEmail);
			this.ByEmail.Controls.Add(this.textBoxProductKeyEmail);
			this.ByEmail.Controls.Add(this.label40);
			this.ByEmail.Controls.Add(this.label41);
			this.ByEmail.Controls.Add(this.label42);
			this.ByEmail.Controls.Add(this.label43);
			this.ByEmail.Controls.Add(this.label44);
			this.ByEmail.Controls.Add(this.label45);
			this.ByEmail.Controls.Add(this.label46);
			this.ByEmail.Controls.Add(this.label47);
			this.ByEmail.Location = new System.Drawing.Point(4, 25);
			this.ByEmail.Name = "ByEmail";
			this.ByEmail.Size = new System.Drawing.Size(544, 363);
			this.ByEmail.TabIndex = 6;
			this.ByEmail.Text = "ByEmail";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(176, 288);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(344, 16);
			this.label2.TabIndex = 76;
			this.label2.Text = "and enter the Activation Code contained in the email reply here:";
			// 
			// textBoxAuthNumberEmailOriginal
			// 
			this.textBoxAuthNumberEmailOriginal.Location = new System.Drawing.Point(176, 256);
			this.textBoxAuthNumberEmailOriginal.Name = "textBoxAuthNumberEmailOriginal";
			this.textBoxAuthNumberEmailOriginal.Size = new System.Drawing.Size(328, 21);
			this.textBoxAuthNumberEmailOriginal.TabIndex = 75;
			this.textBoxAuthNumberEmailOriginal.Text = "Authentication Number";
			this.textBoxAuthNumberEmailOriginal.TextChanged += new System.EventHandler(this.textBoxAuthNumberEmailOriginal_TextChanged);
			// 
			// linkLabel1
			// 
			this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabel1.Location = new System.Drawing.Point(176, 96);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(176, 16);
			this.linkLabel1.TabIndex = 74;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "activate@activation.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.White;
			this.panel7.Controls.Add(this.button2);
			this.panel7.Controls.Add(this.label49);
			this.panel7.Location = new System.Drawing.Point(2, 80);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(118, 304);
			this.panel7.TabIndex = 73;
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(8, 48);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 23);
			this.button2.TabIndex = 38;
			this.button2.Text = "Activate Online";
			this.button2.Click += new System.EventHandler(this.buttonActivateOnline_Click);
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(3, 0);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(112, 48);
			this.label49.TabIndex = 39;
			this.label49.Text = "If you wish to activate online, press the button below.";
			// 
			// textBoxAuthNumberEmail
			// 
			this.textBoxAuthNumberEmail.Location = new System.Drawing.Point(176, 176);
			this.textBoxAuthNumberEmail.Name = "textBoxAuthNumberEmail";
			this.textBoxAuthNumberEmail.ReadOnly = true;
			this.textBoxAuthNumberEmail.Size = new System.Drawing.Size(328, 21);
			this.textBoxAuthNumberEmail.TabIndex = 71;
			this.textBoxAuthNumberEmail.TabStop = false;
			// 
			// label39
			// 
			this.label39.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label39.Location = new System.Drawing.Point(176, 160);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(360, 16);
			this.label39.TabIndex = 72;
			this.label39.Text = "Paste the following Authentication Number in the body of the email:";
			// 
			// textBoxActivationCodeEmail
			// 
			this.textBoxActivationCodeEmail.Location = new System.Drawing.Point(176, 312);
			this.textBoxActivationCodeEmail.Name = "textBoxActivationCodeEmail";
			this.textBoxActivationCodeEmail.Size = new System.Drawing.Size(328, 21);
			this.textBoxActivationCodeEmail.TabIndex = 76;
			this.textBoxActivationCodeEmail.Text = "Activation Code";
			this.textBoxActivationCodeEmail.TextChanged += new System.EventHandler(this.textBoxActivationCodeEmail_TextChanged);
			// 
			// textBoxProductKeyEmail
			// 
			this.textBoxProductKeyEmail.Location = new System.Drawing.Point(176, 136);
			this.textBoxProductKeyEmail.Name = "textBoxProductKeyEmail";
			this.textBoxProductKeyEmail.ReadOnly = true;
			this.textBoxProductKeyEmail.Size = new System.Drawing.Size(328, 21);
			this.textBoxProductKeyEmail.TabIndex = 62;
			this.textBoxProductKeyEmail.TabStop = false;
			// 
			// label40
			// 
			this.label40.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label40.Location = new System.Drawing.Point(160, 216);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(16, 16);
			this.label40.TabIndex = 70;
			this.label40.Text = "3.";
			// 
			// label41
			// 
			this.label41.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label41.Location = new System.Drawing.Point(176, 216);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(360, 32);
			this.label41.TabIndex = 69;
			this.label41.Text = "When you receive an email reply with Activation Code, enter the Authentication Nu" +
				"mber contained in the email reply here:";
			// 
			// label42
			// 
			this.label42.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label42.Location = new System.Drawing.Point(160, 120);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(16, 16);
			this.label42.TabIndex = 68;
			this.label42.Text = "2.";
			// 
			// label43
			// 
			this.label43.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label43.Location = new System.Drawing.Point(176, 120);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(304, 16);
			this.label43.TabIndex = 67;
			this.label43.Text = "Paste the following Serial Number in the body of the email:";
			// 
			// label44
			// 
			this.label44.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label44.Location = new System.Drawing.Point(160, 80);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(16, 16);
			this.label44.TabIndex = 66;
			this.label44.Text = "1.";
			// 
			// label45
			// 
			this.label45.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label45.Location = new System.Drawing.Point(176, 80);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(304, 16);
			this.label45.TabIndex = 65;
			this.label45.Text = "Address an email with Activate in the subject line to";
			// 
			// label46
			// 
			this.label46.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label46.Location = new System.Drawing.Point(160, 56);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(320, 24);
			this.label46.TabIndex = 64;
			this.label46.Text = "Follow the steps below to activate by email.";
			// 
			// label47
			// 
			this.label47.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label47.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label47.Location = new System.Drawing.Point(200, 16);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(280, 32);
			this.label47.TabIndex = 63;
			this.label47.Text = "Activate By Email";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(472, 400);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// btnBack
			// 
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBack.Location = new System.Drawing.Point(312, 400);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 24);
			this.btnBack.TabIndex = 8;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNext.Location = new System.Drawing.Point(392, 400);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 24);
			this.btnNext.TabIndex = 9;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// labelBottom
			// 
			this.labelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelBottom.Location = new System.Drawing.Point(5, 385);
			this.labelBottom.Name = "labelBottom";
			this.labelBottom.Size = new System.Drawing.Size(539, 3);
			this.labelBottom.TabIndex = 11;
			// 
			// linkLabelActivationHelp
			// 
			this.linkLabelActivationHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabelActivationHelp.Location = new System.Drawing.Point(8, 408);
			this.linkLabelActivationHelp.Name = "linkLabelActivationHelp";
			this.linkLabelActivationHelp.Size = new System.Drawing.Size(152, 16);
			this.linkLabelActivationHelp.TabIndex = 12;
			this.linkLabelActivationHelp.TabStop = true;
			this.linkLabelActivationHelp.Text = "Activation Help";
			this.linkLabelActivationHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelActivationHelp_LinkClicked);
			// 
			// labelLogo
			// 
			this.labelLogo.BackColor = System.Drawing.Color.White;
			this.labelLogo.Image = ((System.Drawing.Image)(resources.GetObject("labelLogo.Image")));
			this.labelLogo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelLogo.Location = new System.Drawing.Point(4, 32);
			this.labelLogo.Name = "labelLogo";
			this.labelLogo.Size = new System.Drawing.Size(120, 80);
			this.labelLogo.TabIndex = 16;
			// 
			// labelTop
			// 
			this.labelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTop.Location = new System.Drawing.Point(5, 3);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(120, 3);
			this.labelTop.TabIndex = 45;
			// 
			// labelRight
			// 
			this.labelRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelRight.Location = new System.Drawing.Point(124, 3);
			this.labelRight.Name = "labelRight";
			this.labelRight.Size = new System.Drawing.Size(3, 384);
			this.labelRight.TabIndex = 46;
			// 
			// labelLeft
			// 
			this.labelLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLeft.Location = new System.Drawing.Point(5, 4);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(3, 382);
			this.labelLeft.TabIndex = 47;
			// 
			// frmActivationMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(562, 432);
			this.ControlBox = false;
			this.Controls.Add(this.labelBottom);
			this.Controls.Add(this.labelLeft);
			this.Controls.Add(this.labelRight);
			this.Controls.Add(this.labelTop);
			this.Controls.Add(this.labelLogo);
			this.Controls.Add(this.linkLabelActivationHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.tabControl);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmActivationMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Doc-To-Help Activation Wizard";
			this.Closed += new System.EventHandler(this.frmActivationMain_Closed);
			this.tabControl.ResumeLayout(false);
			this.Welcome.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ProductKey.ResumeLayout(false);
			this.ProductKey.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.NoConnection.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ByPhone.ResumeLayout(false);
			this.ByPhone.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.AlreadyActivated.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ByWebSite.ResumeLayout(false);
			this.ByWebSite.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.ByEmail.ResumeLayout(false);
			this.ByEmail.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			_retCode = 0;
			// Raising the tab control 24 pixels and making it 24 taller pushes its flat-button
			// strip above the client area, so pages change only through the wizard's own buttons
			// and links.
			tabControl.Height = tabControl.Height + 24;
			tabControl.Top = -24;
			labelLogo.Top = 2;
			// These placeholders matter: UpdateControls treats a box still holding its placeholder
			// as empty.
			textBoxActivationCode.Text = ActivationConst.ActivationCode;
			textBoxActivationCodeWebSite.Text = ActivationConst.ActivationCode;
			textBoxActivationCodeEmail.Text = ActivationConst.ActivationCode;
			textBoxAuthNumberEmailOriginal.Text = ActivationConst.AuthenticationNumber;

			// For example, 1 day picks the singular DayRemaining format and 5 picks DaysRemaining;
			// a negative count greys out the trial choice on all three pages that offer it.
			if (_daysRemaining < 0)
			{
				radioTry.Enabled = false;
				labelTrialText.Enabled = false;
				radioTry1.Enabled = false;
				labelTrial1.Enabled = false;
				radioTry2.Enabled = false;
				labelTrial2.Enabled = false;
				radioTry.Text = ActivationConst.NoDaysRemaining;
				labelTrialText.Text = ActivationConst.NoDaysRemainingText;
			}
			else
				radioTry.Text = string.Format(_daysRemaining == 1 ? ActivationConst.DayRemaining : ActivationConst.DaysRemaining, _daysRemaining.ToString());

			if (_upgradeToEnterprise)
				_currTabIndex = 1;
			else
				_currTabIndex = 0;
			labelProductKeyEnterprise.Visible = _upgradeToEnterprise;
			labelProductKey.Visible = !_upgradeToEnterprise;

			_lastTry = false;
			// Any registry failure is swallowed and leaves _lastTry false, so the welcome page
			// preselects activation.
			try
			{
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help", true);
				if (regKey != null)
				{
					string productKeyFromRegistry = regKey.GetValue(ActivationConst.RegValueTrial, string.Empty) as string;
					if ((productKeyFromRegistry != null) && (productKeyFromRegistry.Length > 0))
						_lastTry = true;
				}
			}
			catch {}
			try
			{
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help", true);
				if (regKey != null)
				{
					string productKeyFromRegistry = regKey.GetValue(ActivationConst.RegValueLastSerialNumber, string.Empty) as string;
					if ((productKeyFromRegistry != null) && (productKeyFromRegistry.Length > 0))
					{
						// The stored serial number prefills the key box only when the validation
						// callback, given the key alone, does not return -1.
						if (_d2h.AreTemplateStringsValidMethod(productKeyFromRegistry, string.Empty, string.Empty) != -1)
						{
							textBoxPK.Text = productKeyFromRegistry;
							_productKey = productKeyFromRegistry;
						}
					}
				}
			}
			catch {}

			InitTab();
		}


		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl+Shift+Alt+D calls SetSampleTemplateStringMethod; the keystroke is consumed and
			// a message shown only when that call returns true.
			if (keyData == (Keys.D | Keys.Control | Keys.Shift | Keys.Alt))
			{
				if (_d2h.SetSampleTemplateStringMethod())
				{
					MessageBox.Show(this, ActivationConst.D2HInfoObtained, ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return true;
				}
			}
			else if ((keyData == (Keys.Control | Keys.Back | Keys.LButton)) || (keyData == (Keys.Control | Keys.Shift | Keys.Back | Keys.LButton)))
			{
				// Keys.Back | Keys.LButton is 8 | 1 = 9, which is Keys.Tab, so Ctrl+Tab and
				// Ctrl+Shift+Tab are swallowed and cannot switch the hidden pages.
				return true;
			}

			return base.ProcessCmdKey (ref msg, keyData);
		}


		private void InitTab()
		{
			if (_internalChange)
				return;
			_internalChange = true;

			// The welcome page is replaced by the key page whenever the wizard is upgrading to the
			// enterprise edition.
			if (_currTabIndex == 0)
			{
				if (_upgradeToEnterprise)
					_currTabIndex = 1;
			}

			switch (_currTabIndex)
			{
				case 0:
					// Preselects the trial only when trial days remain and the trial was the
					// choice saved last time.
					bool trial = (radioTry.Enabled && _lastTry);
					radioTry.Checked = trial;
					radioActivate.Checked = !trial;
					break;

				case 2:
					radioTry1.Checked = false;
					radioActivateByPhone.Checked = true;
					break;

				case 3:
					if (_d2h != null)
					{
						_authenticationNumber = _d2h.GetSampleTemplateStringMethod();
						textBoxAuthNumber.Text = "";
						_internalChange = true;
						// Shows the number as 4-character groups joined by dashes, so 12
						// characters become xxxx-xxxx-xxxx; a length that is not a multiple of 4
						// makes Substring throw.
						for (int i1 = 0; i1 < _authenticationNumber.Length; i1+=4)
							textBoxAuthNumber.Text += ((i1 > 0) ? "-" : "") + _authenticationNumber.Substring(i1, 4);
						_internalChange = false;
						textBoxProductKey1.Text = _productKey;
					}
					break;

				case 4:
					radioTry2.Checked = false;
					radioActivateDifferent.Checked = true;
					break;

				case 5:
					if (_d2h != null)
					{
						_authenticationNumber = _d2h.GetSampleTemplateStringMethod();
						textBoxAuthNumberWebSite.Text = "";
						_internalChange = true;
						// Same grouping as the phone page, for the web site page's read-only box.
						for (int i1 = 0; i1 < _authenticationNumber.Length; i1+=4)
							textBoxAuthNumberWebSite.Text += ((i1 > 0) ? "-" : "") + _authenticationNumber.Substring(i1, 4);
						_internalChange = false;
						textBoxProductKeyWebSite.Text = _productKey;
					}
					break;

				case 6:
					if (_d2h != null)
					{
						_authenticationNumber = _d2h.GetSampleTemplateStringMethod();
						textBoxAuthNumberEmail.Text = "";
						_internalChange = true;
						// Same grouping again, for the email page's read-only box.
						for (int i1 = 0; i1 < _authenticationNumber.Length; i1 += 4)
							textBoxAuthNumberEmail.Text += ((i1 > 0) ? "-" : "") + _authenticationNumber.Substring(i1, 4);
						_internalChange = false;
						textBoxProductKeyEmail.Text = _productKey;
					}
					break;
			}

			// Selecting the tab before clearing the guard means UpdateControls runs once, on the
			// page's final state.
			tabControl.SelectedIndex = _currTabIndex;
			_internalChange = false;

			UpdateControls();
		}


		private void UpdateControls()
		{
			if (_internalChange)
				return;

			// Every call starts from a clean state, so a flag left over from another page cannot
			// enable Next.
			_nextTabIndex = _prevTabIndex = -1;
			_nextActivate = _nextByPhone = _nextByEmail = _nextCancel = false;
			_checkForAdminRights = false;

			switch (_currTabIndex)
			{
				case 0:
					_prevTabIndex = -1;
					if (radioActivate.Checked)
					{
						_nextTabIndex = 1;
						_checkForAdminRights = true;
					}
					else
						_nextCancel = true;
					break;

				case 1:
					// When upgrading, the key page is the first page, so Back stays disabled.
					_prevTabIndex = _upgradeToEnterprise ? -1 : 0;
					{
						string productKey = GetProductKey();
						if ((productKey != null) && (productKey.Length > 0))
							_nextActivate = true;
					}
					break;

				case 2:
					_prevTabIndex = 1;
					if (radioActivateByPhone.Checked)
						_nextTabIndex = 3;
					else
						_nextCancel = true;
					break;

				case 3:
					_prevTabIndex = 1;
					{
						// This holds the activation code; Next stays disabled while the box is
						// empty or still shows its placeholder.
						string serial = textBoxActivationCode.Text.Trim();
						if ((serial != null) && (serial.Length > 0) && (serial != ActivationConst.ActivationCode))
						{
							_nextActivate = true;
							// _nextByPhone means the code is checked locally by
							// AreTemplateStringsValidMethod instead of by online activation; the
							// web site and email pages use the same path.
							_nextByPhone = true;
						}
					}
					break;

				case 4:
					_prevTabIndex = 1;
					if (radioActivateDifferent.Checked)
						_nextTabIndex = 1;
					else
						_nextCancel = true;
					break;

				case 5:
					_prevTabIndex = 1;
					{
						string serial = textBoxActivationCodeWebSite.Text.Trim();
						if ((serial != null) && (serial.Length > 0) && (serial != ActivationConst.ActivationCode))
						{
							_nextActivate = true;
							_nextByPhone = true;
						}
					}
					break;

				case 6:
					_prevTabIndex = 1;
					{
						string serial = textBoxActivationCodeEmail.Text.Trim();
						string authNoOrig = textBoxAuthNumberEmailOriginal.Text.Trim();
						// The email page needs both the activation code and the authentication
						// number from the reply changed from their placeholders.
						if ((serial != null) && (serial.Length > 0) && (serial != ActivationConst.ActivationCode) &&
							(authNoOrig != null) && (authNoOrig.Length > 0) && (authNoOrig != ActivationConst.AuthenticationNumber))
						{
							_nextActivate = true;
							_nextByPhone = true;
							_nextByEmail = true;
						}
					}
					break;
			}

			// btnNext_Click handles activation and cancel before moving anywhere, so 0 here only
			// serves to enable Next.
			if (_nextActivate || _nextCancel)
				_nextTabIndex = 0;
			btnNext.Enabled = (_nextTabIndex != -1);
			btnBack.Enabled = (_prevTabIndex != -1);
		}


		/// <summary>
		/// Shared by both welcome radios; storing the trial choice in _lastTry lets the Closed
		/// handler save it.
		/// </summary>
		private void radioActivate_CheckedChanged(object sender, EventArgs e)
		{
			_lastTry = radioTry.Checked;
			UpdateControls();
		}

		private void textBoxAuthNumber_TextChanged(object sender, EventArgs e)
		{
			// Also raised by textBoxProductKey1; the check tests textBoxAuthNumber.ReadOnly, and
			// that box is read-only, so the handler returns at once as laid out.
			if (_internalChange || textBoxAuthNumber.ReadOnly)
				return;

			_authenticationNumber = textBoxAuthNumber.Text;
		}

		private void textBoxActivationCode_TextChanged(object sender, EventArgs e)
		{
			// All three activation-code boxes write this one field, so the code sent is the last
			// one edited.
			_activationCode = textBoxActivationCode.Text;
			UpdateControls();
		}

		private void textBoxActivationCodeWebSite_TextChanged(object sender, EventArgs e)
		{
			_activationCode = textBoxActivationCodeWebSite.Text;
			UpdateControls();
		}

		private void textBoxActivationCodeEmail_TextChanged(object sender, EventArgs e)
		{
			_activationCode = textBoxActivationCodeEmail.Text;
			UpdateControls();
		}

		private void textBoxAuthNumberEmailOriginal_TextChanged(object sender, EventArgs e)
		{
			// Dashes are stripped so the grouped form can be pasted, e.g. xxxx-xxxx becomes
			// xxxxxxxx.
			_authenticationNumberOriginal = textBoxAuthNumberEmailOriginal.Text.Replace("-", string.Empty).Trim();
			UpdateControls();
		}
		
		private void radioActivateByPhone_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void radioTry2_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			// Back is disabled whenever _prevTabIndex is -1, so this guard only protects direct
			// calls.
			if (_prevTabIndex == -1)
				return;

			_currTabIndex = _prevTabIndex;
			InitTab();
		}

		internal int ReturnCode
		{
			// Keeps its last value when the Cancel button closes the form, since that path does
			// not touch _retCode.
			get { return _retCode; }
		}

		private void linkLabelToByPhone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Shared by the three manual-activation links; the current key must pass the callback
			// check alone, otherwise the user stays on the key page.
			if (_d2h.AreTemplateStringsValidMethod(_productKey, string.Empty, string.Empty) == -1)
			{
				MessageBox.Show(this, ActivationConst.BadProductKeyForPhone, ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				_currTabIndex = 1;
			}
			else if (sender == linkLabelToByPhone)
				_currTabIndex = 3;
			else if (sender == linkLabelToByWebSite)
				_currTabIndex = 5;
			else if (sender == linkLabelToByEmail)
				_currTabIndex = 6;
			InitTab();
		}

		/// <summary>
		/// nShowCmd 1 is SW_SHOWNORMAL; every caller ignores the returned value.
		/// </summary>
		[DllImport("shell32.dll", CharSet=CharSet.Auto)]
		private static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShellExecute(IntPtr.Zero, "open", ActivationConst.URLActivationEmail, null, null, 1);
		}

		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShellExecute(IntPtr.Zero, "open", ActivationConst.URLActivationWebSite, null, null, 1);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// Reset first, so leaving through the cancel path reports 0.
			_retCode = 0;
			if (_nextCancel)
			{
				Close();
				return;
			}
			// Returning here keeps the user on the welcome page when full access to
			// HKEY_CLASSES_ROOT is not available.
			if (_checkForAdminRights && !RegistryPermissions.CheckForHKCRFullAccess())
				return;
			if (_nextActivate)
			{
				if (_d2h == null)
				{
					Close();
					return;
				}
				if (_nextByPhone)
				{
					// Result 1 means the code matches, -1 means the product key itself was
					// rejected and the user goes back to the key page; any other value stays on
					// this page.
					int res = _d2h.AreTemplateStringsValidMethod(_productKey, _nextByEmail ? _authenticationNumberOriginal : _authenticationNumber, _activationCode);
					if (res == 1)
					{
						ShowSuccessMessage();
						_retCode = 1;
						Close();
						return;
					}
					if (res == -1)
					{
						MessageBox.Show(this, ActivationConst.BadProductKey, ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						_nextTabIndex = 1;
						_retCode = 0;
					}
					else
					{
						MessageBox.Show(this, ActivationConst.BadActivationCode, ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						_nextTabIndex = -1;
						_retCode = 0;
					}
				}
				else
				{
					if (IsOldSN())
						return;								
					// validate product key...
					bool isEnterprise = _productKey.StartsWith("57");
					// Keys starting with 57 count as enterprise; any other key must start with 01
					// or it is rejected before ActivateMethod is called.
					if (!isEnterprise && !_productKey.StartsWith("01"))
					{
						MessageBox.Show(this, ActivationConst.BadProductKey, ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
					if (!_upgradeToEnterprise)
					{
						// Asks the user to confirm the edition the prefix implies, unless
						// upgrading; any answer other than Yes stays on the page.
						if (MessageBox.Show(this, isEnterprise ? ActivationConst.ActivateEnterpriseConfirmation : ActivationConst.ActivateForWordConfirmation, ActivationConst.MessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
							return;
					}
					
					// The finally block restores the cursor even if ActivateMethod throws.
					Cursor.Current = Cursors.WaitCursor;
					uint res;
					try
					{
						// Casting to uint lets results with the high bit set match the hexadecimal
						// cases in AnalyzeErrorCode.
						res = (uint)_d2h.ActivateMethod(_productKey);
					}
					finally
					{
						Cursor.Current = Cursors.Default;
					}
					ActivationErrorCode error = AnalyzeErrorCode(res);
					switch (error)
					{
						case ActivationErrorCode.Success:
						case ActivationErrorCode.AlreadyActivated:
							ShowSuccessMessage();
							_retCode = 1;
							Close();
							return;

						// Serial reuse leads to the AlreadyActivated page and reports -1.
						case ActivationErrorCode.SerialReuse:
							_nextTabIndex = 4;
							_retCode = -1;
							break;

						// Connection failures lead to the NoConnection page, which offers phone
						// activation.
						case ActivationErrorCode.BadConnection:
							_nextTabIndex = 2;
							_retCode = 0;
							break;

						case ActivationErrorCode.BadServer:
							// Server and key errors keep the current page and show the code in
							// hexadecimal; BadAuthoNumber, BadLicense and BadActivation fall to
							// the default message.
							_nextTabIndex = _currTabIndex;
							MessageBox.Show(this, string.Format(ActivationConst.ServerErrorInActivation, res.ToString("X")), ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							_retCode = 0;
							break;

						case ActivationErrorCode.BadCodes:
							_nextTabIndex = _currTabIndex;
							MessageBox.Show(this, ActivationConst.BadProductKey, ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							_retCode = 0;
							break;

						default:
							_nextTabIndex = _currTabIndex;
							MessageBox.Show(this, string.Format(ActivationConst.ErrorInActivation, res.ToString("X")), ActivationConst.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							_retCode = 0;
							break;
					}
				}
			}

			// -1 means stay on the current page, as after a rejected activation code.
			if (_nextTabIndex == -1)
				return;
			
			_currTabIndex = _nextTabIndex;
			InitTab();
		}

		private void buttonActivateOnline_Click(object sender, EventArgs e)
		{
			// Wired to the Activate Online buttons on the phone, web site and email pages; it
			// returns to the key page.
			_currTabIndex = 1;
			InitTab();
		}

		/// <summary>
		/// Maps the raw result of ActivateMethod to an ActivationErrorCode through a fixed table of
		/// codes.
		/// </summary>
		internal static ActivationErrorCode AnalyzeErrorCode(uint errCode)
		{
			switch (errCode)
			{
				case 1:
					return (ActivationErrorCode.Success);
				case 2:
					return (ActivationErrorCode.AlreadyActivated);

				case 0x80000002:
				case 0x80000003:
				case 0x80000004:
				case 0x80000005:
				case 0x80000006:
				case 0x80000007:
					return (ActivationErrorCode.BadConnection);
				case 0x8000000A:
				case 0x8000000B:
					return (ActivationErrorCode.BadServer);

				case 0x88000000:
					return (ActivationErrorCode.BadServer);
				case 0x88000001:
				case 0x88000002:
				case 0x88000003:
					return (ActivationErrorCode.BadCodes);
				case 0x88000004:
				case 0x88000007:
					return (ActivationErrorCode.BadAuthoNumber);
				case 0x88000005:
				case 0x88000006:
					return (ActivationErrorCode.BadLicense);

				case 0x88800002:
				case 0x88800003:
					return (ActivationErrorCode.BadActivation);
				case 0x88800004:
					return (ActivationErrorCode.SerialReuse);
			}
			// Unlisted codes with the high bit set count as server errors, e.g. 0x80000010 gives
			// BadServer, while any other unlisted value, 0 or 3 for instance, counts as Success.
			if ((errCode & 0x80000000) != 0)
				return (ActivationErrorCode.BadServer);
			return (ActivationErrorCode.Success);
		}

		private void textBoxPK_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Allows letters, digits and '-', plus the control characters 8 (Backspace), 3, 22 and
			// 24, which are Ctrl+C, Ctrl+V and Ctrl+X, so copy and paste still work; every other
			// key is dropped.
			if (!((Char.IsLetterOrDigit(e.KeyChar)) || (e.KeyChar == 8) || (e.KeyChar == '-') || (e.KeyChar == 22) || (e.KeyChar == 3) || (e.KeyChar == 24)))
			{
				e.Handled = true;
			}
		}

		private void textBoxProductKey_TextChanged(object sender, EventArgs e)
		{
			// Wired to textBoxPK and all five split boxes, but the key is always read from
			// textBoxPK alone.
			_productKey = GetProductKey();
			UpdateControls();
		}

		private void textBoxProductKey_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void textBoxProductKeyLast_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private string GetProductKey()
		{
			// Only surrounding whitespace is removed; dashes and inner characters are kept as
			// typed.
			return textBoxPK.Text.Trim();
		}

		private void linkLabelActivationHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShellExecute(IntPtr.Zero, "open", ActivationConst.URLActivationHelp, null, null, 1);
		}

		private void buttonBuyOnline_Click(object sender, System.EventArgs e)
		{
			ShellExecute(IntPtr.Zero, "open", ActivationConst.URLBuyOnline, null, null, 1);
		}

		private void textBoxPK1_Validated(object sender, System.EventArgs e)
		{
			IsOldSN();
		}

		private void frmActivationMain_Closed(object sender, System.EventArgs e)
		{
			// Registry errors are swallowed so closing never fails.
			try
			{
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help", true);
				if (regKey != null)
				{
					// Saving "1" makes the next OnLoad preselect the trial; DeleteValue with false
					// does not throw when the value is already absent.
					if (_lastTry)
						regKey.SetValue(ActivationConst.RegValueTrial, "1");
					else
						regKey.DeleteValue(ActivationConst.RegValueTrial, false);
				}
			}
			catch {}
		}

		private bool IsOldSN()
		{
			return false;
		}

		private void ShowSuccessMessage()
		{
			// Shown modally over this form and disposed once it closes.
			frmActivationSuccess frm = new frmActivationSuccess();
			frm.ShowDialog(this);
			frm.Dispose();
		}

		internal string TheProductKey
		{
			// The last trimmed key read from textBoxPK, or the stored serial number that OnLoad
			// loaded.
			get { return _productKey; }
		}
	}
}
