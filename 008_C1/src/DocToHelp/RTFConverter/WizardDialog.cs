/*
 * A four-page Windows Forms wizard takes a WinHelp .hpj project, a destination folder and project
 * name, and a content format. It then creates a Doc-To-Help project and runs a converter inside
 * Word on a worker thread. Navigation goes through UpdateWizardStep, which checks the current page
 * before SwitchWizardStep selects the next tab; the move from page 2 to page 3 creates the project
 * on the UI thread and then starts Convert on a new thread. The worker reports progress through
 * Feedback, which marshals to HandleFeedback with Invoke, and ends by invoking EndConvert, which
 * can rewrite HTML files as XHTML, shows the outcome and saves the log. The fields _result,
 * _closed and _convert are shared between the UI thread and the worker.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Word = Microsoft.Office.Interop.Word;
using C1.DocToHelp.CHMConverter;

namespace C1.DocToHelp.RTFConverter
{
    /// <summary>
    /// Base Wizard dialog
    /// </summary>
    [ComVisible(false)]
    public class WizardDialog : Form
	{
        // Wizard UI
        private TabControl tabControl;
        private TabPage tabSelectFile;
        private Label lblIntroduction;
        private Button btnBrowse;
        private TextBox txtSelectFile;
        private Label lblSelectFile;
        private TabPage tabDoIt;
        private TextBox tbLocation;
        private Button btnBrowseD2H;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox tbProjectName;
        private TabPage tabProgress;
        private Label lblStageCaption;
        private TextBox txtLog;
        private Label lblStageState;
        private ProgressBar prgssTotal;
        private Button btnCancel;
        private Button btnBack;
        private Button btnNext;
        private ImageList imglStageState;
        private System.ComponentModel.IContainer components;
        // converter objects
        private object _d2h;
        /// <summary>
        /// Index of the last explicit stage passed to HandleFeedback, so that stage -1 reports can
        /// advance within it.
        /// </summary>
        private int _lastStage;
        /// <summary>
        /// Overall percent computed for that stage; stage -1 reports add to this value without
        /// updating it.
        /// </summary>
        private int _lastProgress;
        // wizard state
        private int _wizardStep;
        /// <summary>
        /// Cleared on every page change, set by the worker thread, and possibly overwritten by the
        /// XHTML step in EndConvert; ConvertedProject reads it.
        /// </summary>
        private bool _result;
        /// <summary>
        /// Set in Wizard_Closing; Feedback and Convert check it so they do not Invoke onto a form
        /// that is closing.
        /// </summary>
        private bool _closed;
        /// <summary>
        /// When true, the wizard refuses to leave page 1 while a RoboHelp process is running, and
        /// IsRoboHelp picks the captions.
        /// </summary>
        private bool _isRoboHelp = true;
        /// <summary>
        /// Worker thread; it is non-null only after a conversion has started, and Wizard_Closing
        /// aborts it.
        /// </summary>
        private Thread _convert;
        // paths
        private string _hpjPath = string.Empty;
        /// <summary>
        /// Project folder, formed as the chosen location plus the project name; it also holds
        /// conversion.log.
        /// </summary>
        private string _d2hProjectLocation = string.Empty;
        private string _d2hProjectName = string.Empty;
        private Label lblFileName;
        private Label label1;
        private TabPage tabOutputFormat;
        private Label lblXHTMLCaution;
        private CheckBox cbKeepLocalFormatting;
        private Label label8;
        private Label label7;
        private RadioButton rbXHTML;
        private RadioButton rbHTML;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Null unless the Windows 7 taskbar check passes, so every taskbar call is guarded.
        /// </summary>
        private C1.Util.Win7.TaskBar _taskbar;

        private delegate void ConvertSuccessHandler(int warnings);
        private delegate void ConvertErrorHandler(Exception e);
        /// <summary>
        /// Matches EndConvert, so the worker can hand its result to the UI thread through Invoke.
        /// </summary>
        private delegate void ConvertHandler(int warnings, Exception e);

        /// <summary>
        /// Matches HandleFeedback for marshalling progress reports to the UI thread.
        /// </summary>
        private delegate void FeedbackHandler(int stage, int percentage, string message);

		public WizardDialog()
		{
            // required to initialize designer
            InitializeComponent();
            // The font is set before localization runs.
            this.Font = C1.Util.UIUtils.GetDefaultFont();
            C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, components);

            // initialize winOS 7 task bar
            if (C1.Util.Win7.TaskBar.RunningOnWin7)
            {
                // The designer sets ShowInTaskbar to false; it is turned on here so taskbar
                // progress has a button to show on.
                this.ShowInTaskbar = true;
                _taskbar = new C1.Util.Win7.TaskBar();
            }
        }
        #region appearance plumbing
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// The page order in tabControl follows the Controls.Add calls (select file, name and
        /// location, output format, progress), not the TabIndex values, and that order must match
        /// the step numbers 0..3 used by SwitchWizardStep.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardDialog));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSelectFile = new System.Windows.Forms.TabPage();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblIntroduction = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtSelectFile = new System.Windows.Forms.TextBox();
            this.lblSelectFile = new System.Windows.Forms.Label();
            this.tabDoIt = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tbLocation = new System.Windows.Forms.TextBox();
            this.btnBrowseD2H = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbProjectName = new System.Windows.Forms.TextBox();
            this.tabOutputFormat = new System.Windows.Forms.TabPage();
            this.lblXHTMLCaution = new System.Windows.Forms.Label();
            this.cbKeepLocalFormatting = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.rbXHTML = new System.Windows.Forms.RadioButton();
            this.rbHTML = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabProgress = new System.Windows.Forms.TabPage();
            this.lblStageCaption = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.lblStageState = new System.Windows.Forms.Label();
            this.imglStageState = new System.Windows.Forms.ImageList(this.components);
            this.prgssTotal = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabSelectFile.SuspendLayout();
            this.tabDoIt.SuspendLayout();
            this.tabOutputFormat.SuspendLayout();
            this.tabProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tabSelectFile);
            this.tabControl.Controls.Add(this.tabDoIt);
            this.tabControl.Controls.Add(this.tabOutputFormat);
            this.tabControl.Controls.Add(this.tabProgress);
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(513, 408);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStop = false;
            // 
            // tabSelectFile
            // 
            this.tabSelectFile.Controls.Add(this.lblFileName);
            this.tabSelectFile.Controls.Add(this.lblIntroduction);
            this.tabSelectFile.Controls.Add(this.btnBrowse);
            this.tabSelectFile.Controls.Add(this.txtSelectFile);
            this.tabSelectFile.Controls.Add(this.lblSelectFile);
            this.tabSelectFile.Location = new System.Drawing.Point(4, 25);
            this.tabSelectFile.Name = "tabSelectFile";
            this.tabSelectFile.Size = new System.Drawing.Size(505, 379);
            this.tabSelectFile.TabIndex = 0;
            this.tabSelectFile.Text = "tabSelectFile";
            this.tabSelectFile.UseVisualStyleBackColor = true;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFileName.Location = new System.Drawing.Point(6, 6);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(493, 32);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "Select the Project to Convert";
            // 
            // lblIntroduction
            // 
            this.lblIntroduction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIntroduction.Location = new System.Drawing.Point(8, 54);
            this.lblIntroduction.Name = "lblIntroduction";
            this.lblIntroduction.Size = new System.Drawing.Size(491, 94);
            this.lblIntroduction.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(472, 189);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(27, 21);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtSelectFile
            // 
            this.txtSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelectFile.Location = new System.Drawing.Point(8, 189);
            this.txtSelectFile.Name = "txtSelectFile";
            this.txtSelectFile.Size = new System.Drawing.Size(458, 20);
            this.txtSelectFile.TabIndex = 3;
            this.txtSelectFile.TextChanged += new System.EventHandler(this.txtSelectFile_TextChanged);
            // 
            // lblSelectFile
            // 
            this.lblSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectFile.Location = new System.Drawing.Point(8, 162);
            this.lblSelectFile.Name = "lblSelectFile";
            this.lblSelectFile.Size = new System.Drawing.Size(491, 18);
            this.lblSelectFile.TabIndex = 2;
            this.lblSelectFile.Text = "Please select the project file (.hpj) to convert using the Browse button.";
            // 
            // tabDoIt
            // 
            this.tabDoIt.Controls.Add(this.label1);
            this.tabDoIt.Controls.Add(this.tbLocation);
            this.tabDoIt.Controls.Add(this.btnBrowseD2H);
            this.tabDoIt.Controls.Add(this.label4);
            this.tabDoIt.Controls.Add(this.label3);
            this.tabDoIt.Controls.Add(this.label2);
            this.tabDoIt.Controls.Add(this.tbProjectName);
            this.tabDoIt.Location = new System.Drawing.Point(4, 25);
            this.tabDoIt.Name = "tabDoIt";
            this.tabDoIt.Size = new System.Drawing.Size(505, 379);
            this.tabDoIt.TabIndex = 1;
            this.tabDoIt.Text = "tabDoIt";
            this.tabDoIt.UseVisualStyleBackColor = true;
            this.tabDoIt.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(493, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select New Project Name and Location";
            // 
            // tbLocation
            // 
            this.tbLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocation.Location = new System.Drawing.Point(8, 189);
            this.tbLocation.Name = "tbLocation";
            this.tbLocation.Size = new System.Drawing.Size(458, 20);
            this.tbLocation.TabIndex = 5;
            // 
            // btnBrowseD2H
            // 
            this.btnBrowseD2H.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseD2H.Location = new System.Drawing.Point(472, 189);
            this.btnBrowseD2H.Name = "btnBrowseD2H";
            this.btnBrowseD2H.Size = new System.Drawing.Size(27, 21);
            this.btnBrowseD2H.TabIndex = 6;
            this.btnBrowseD2H.Text = "...";
            this.btnBrowseD2H.Click += new System.EventHandler(this.btnBrowseD2H_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 162);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "Location:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Name:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(8, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(491, 56);
            this.label2.TabIndex = 1;
            this.label2.Text = "Please enter the name of the Doc-To-Help project and the location where you would like the project to be created.\r\n\r\nThe Doc-To-Help project will be created in a sub-folder of the Location folder.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbProjectName
            // 
            this.tbProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjectName.Location = new System.Drawing.Point(65, 129);
            this.tbProjectName.Name = "tbProjectName";
            this.tbProjectName.Size = new System.Drawing.Size(201, 20);
            this.tbProjectName.TabIndex = 3;
            // 
            // tabOutputFormat
            // 
            this.tabOutputFormat.Controls.Add(this.lblXHTMLCaution);
            this.tabOutputFormat.Controls.Add(this.cbKeepLocalFormatting);
            this.tabOutputFormat.Controls.Add(this.label8);
            this.tabOutputFormat.Controls.Add(this.label7);
            this.tabOutputFormat.Controls.Add(this.rbXHTML);
            this.tabOutputFormat.Controls.Add(this.rbHTML);
            this.tabOutputFormat.Controls.Add(this.label5);
            this.tabOutputFormat.Controls.Add(this.label6);
            this.tabOutputFormat.Location = new System.Drawing.Point(4, 25);
            this.tabOutputFormat.Name = "tabOutputFormat";
            this.tabOutputFormat.Size = new System.Drawing.Size(505, 379);
            this.tabOutputFormat.TabIndex = 3;
            this.tabOutputFormat.Text = "tabOutputFormat";
            this.tabOutputFormat.UseVisualStyleBackColor = true;
            // 
            // lblXHTMLCaution
            // 
            this.lblXHTMLCaution.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblXHTMLCaution.Location = new System.Drawing.Point(45, 270);
            this.lblXHTMLCaution.Name = "lblXHTMLCaution";
            this.lblXHTMLCaution.Size = new System.Drawing.Size(428, 37);
            this.lblXHTMLCaution.TabIndex = 17;
            this.lblXHTMLCaution.Text = "CAUTION: If the check box is not selected, converting to XHTML will remove all lo" +
                "cal formatting (formatting without using styles).";
            // 
            // cbKeepLocalFormatting
            // 
            this.cbKeepLocalFormatting.AutoSize = true;
            this.cbKeepLocalFormatting.Location = new System.Drawing.Point(48, 250);
            this.cbKeepLocalFormatting.Name = "cbKeepLocalFormatting";
            this.cbKeepLocalFormatting.Size = new System.Drawing.Size(125, 17);
            this.cbKeepLocalFormatting.TabIndex = 16;
            this.cbKeepLocalFormatting.Text = "Keep local &formatting";
            this.cbKeepLocalFormatting.UseVisualStyleBackColor = true;
            this.cbKeepLocalFormatting.Click += new System.EventHandler(this.rbOutput_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.Location = new System.Drawing.Point(45, 210);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(428, 37);
            this.label8.TabIndex = 15;
            this.label8.Text = "Doc-To-Help will convert your HTML file(s) to XHTML so that you can work  with th" +
                "em in Doc-To-Help\'s editor.";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(45, 144);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(428, 28);
            this.label7.TabIndex = 14;
            this.label7.Text = "Your files will be added to the project and you can continue working in MS Word.";
            // 
            // rbXHTML
            // 
            this.rbXHTML.AutoSize = true;
            this.rbXHTML.Location = new System.Drawing.Point(11, 189);
            this.rbXHTML.Name = "rbXHTML";
            this.rbXHTML.Size = new System.Drawing.Size(114, 17);
            this.rbXHTML.TabIndex = 13;
            this.rbXHTML.Text = "&Convert to XHTML";
            this.rbXHTML.UseVisualStyleBackColor = true;
            this.rbXHTML.Click += new System.EventHandler(this.rbOutput_Click);
            // 
            // rbHTML
            // 
            this.rbHTML.AutoSize = true;
            this.rbHTML.Checked = true;
            this.rbHTML.Location = new System.Drawing.Point(11, 124);
            this.rbHTML.Name = "rbHTML";
            this.rbHTML.Size = new System.Drawing.Size(185, 17);
            this.rbHTML.TabIndex = 12;
            this.rbHTML.TabStop = true;
            this.rbHTML.Text = "&Keep my content in MS Word files";
            this.rbHTML.UseVisualStyleBackColor = true;
            this.rbHTML.Click += new System.EventHandler(this.rbOutput_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(6, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(493, 32);
            this.label5.TabIndex = 10;
            this.label5.Text = "Choose Content Format";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(8, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(482, 44);
            this.label6.TabIndex = 11;
            this.label6.Text = "Doc-To-Help allows you to work in MS Word or convert the file(s) to XHTML for edi" +
                "ting in the built-in editor.";
            // 
            // tabProgress
            // 
            this.tabProgress.Controls.Add(this.lblStageCaption);
            this.tabProgress.Controls.Add(this.txtLog);
            this.tabProgress.Controls.Add(this.lblStageState);
            this.tabProgress.Controls.Add(this.prgssTotal);
            this.tabProgress.Location = new System.Drawing.Point(4, 25);
            this.tabProgress.Name = "tabProgress";
            this.tabProgress.Size = new System.Drawing.Size(505, 379);
            this.tabProgress.TabIndex = 2;
            this.tabProgress.Text = "tabProgress";
            this.tabProgress.UseVisualStyleBackColor = true;
            this.tabProgress.Visible = false;
            // 
            // lblStageCaption
            // 
            this.lblStageCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStageCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStageCaption.Location = new System.Drawing.Point(46, 6);
            this.lblStageCaption.Name = "lblStageCaption";
            this.lblStageCaption.Size = new System.Drawing.Size(453, 34);
            this.lblStageCaption.TabIndex = 1;
            this.lblStageCaption.Text = "Wait...";
            this.lblStageCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.BackColor = System.Drawing.SystemColors.Window;
            this.txtLog.Location = new System.Drawing.Point(8, 94);
            this.txtLog.MaxLength = 0;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(491, 282);
            this.txtLog.TabIndex = 3;
            this.txtLog.TabStop = false;
            this.txtLog.WordWrap = false;
            // 
            // lblStageState
            // 
            this.lblStageState.ForeColor = System.Drawing.Color.White;
            this.lblStageState.ImageList = this.imglStageState;
            this.lblStageState.Location = new System.Drawing.Point(6, 6);
            this.lblStageState.Name = "lblStageState";
            this.lblStageState.Size = new System.Drawing.Size(32, 32);
            this.lblStageState.TabIndex = 0;
            // 
            // imglStageState
            // 
            this.imglStageState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglStageState.ImageStream")));
            this.imglStageState.TransparentColor = System.Drawing.Color.Transparent;
            this.imglStageState.Images.SetKeyName(0, "error_32x32.ico");
            // 
            // prgssTotal
            // 
            this.prgssTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.prgssTotal.Location = new System.Drawing.Point(8, 64);
            this.prgssTotal.Name = "prgssTotal";
            this.prgssTotal.Size = new System.Drawing.Size(491, 24);
            this.prgssTotal.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(412, 387);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "C&ancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(218, 387);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(91, 25);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "< &Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(315, 387);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(91, 25);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "&Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // WizardDialog
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(515, 424);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert a WinHelp Project  to Doc-To-Help";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Wizard_Closing);
            this.tabControl.ResumeLayout(false);
            this.tabSelectFile.ResumeLayout(false);
            this.tabSelectFile.PerformLayout();
            this.tabDoIt.ResumeLayout(false);
            this.tabDoIt.PerformLayout();
            this.tabOutputFormat.ResumeLayout(false);
            this.tabOutputFormat.PerformLayout();
            this.tabProgress.ResumeLayout(false);
            this.tabProgress.PerformLayout();
            this.ResumeLayout(false);

		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// initial settings
			tabControl.Top = -tabControl.ItemSize.Height;
			// Direction 0 shows page 0 and sets the initial button states.
			UpdateWizardStep(0);
            C1.Util.UIUtils.AdjustBrowseButtons(new Button[] { this.btnBrowse, this.btnBrowseD2H }, 
                                                new Control[] { this.txtSelectFile, this.tbLocation });
		}

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // avoid switching wizard pages on Ctrl+Tab and Ctrl+Shift+Tab keys
            if (keyData == (Keys.Tab | Keys.Control) || 
                (keyData == (Keys.Tab | Keys.Control| Keys.Shift)))
				return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

		/// <summary>
		/// Direction is -1, 0 or +1. The target page is clamped to 0..3, and checks run only on the
		/// forward moves 0→1 and 1→2. A failed check returns before the switch, so the user stays
		/// on the current page.
		/// </summary>
		private void UpdateWizardStep(int direction)
		{
			// Clears any earlier success, so ConvertedProject is empty unless the latest
			// conversion succeeded.
			_result = false;
			int oldWizardStep = _wizardStep;
			int newWizardStep = oldWizardStep + direction;

			if (newWizardStep < 0)
			{
				newWizardStep = 0;
			}
			if (newWizardStep > 3)
			{
				newWizardStep = 3;
			}

			// check file paths
			if (_wizardStep == 0 && newWizardStep == 1)
			{
				// _wizardStep still holds the old page here; SwitchWizardStep updates it below.
				if (!GetHPJLocation())
					return;
			}
			else if (_wizardStep == 1 && newWizardStep == 2)
			{
				if (!GetD2HLocation())
					return;

				// This check runs after the location checks, so a RoboHelp warning shows only once
				// the paths are valid.
				if (RoboHelpIsRunning())
					return;
			}

            SwitchWizardStep(newWizardStep);

			// create and do conversion
			if (oldWizardStep == 2 && _wizardStep == 3)
			{
                // The project is created on the UI thread; the worker thread starts only if
                // creation succeeded.
                if (CreateProject(_d2h))
				{
					_convert = new Thread(new ThreadStart(Convert));
					_convert.Start();
				}
			}
			else
			{
				// Any other move leaves no conversion running, so closing the form has nothing to
				// abort.
				_convert = null;

				EnableButtons();
			}
		}

        private void SwitchWizardStep(int wizardStep)
        {
            _wizardStep = wizardStep;
            // Both buttons are re-enabled first, and only the progress page turns them off again.
            btnBack.Enabled = true;
            btnNext.Enabled = true;
            switch (_wizardStep)
            {
                case 0:     // select file
                    txtSelectFile.Text = _hpjPath;
                    btnNext.Text = Const.btnNextTextNext;
                    break;
                case 1:     // d2h options
                    btnNext.Text = Const.btnNextTextNext;
                    break;
                case 2:     // output format
                    btnNext.Text = Const.btnNextTextConvert;
                    break;
                case 3:     // progress
                    btnBack.Enabled = false;
                    btnNext.Enabled = false;
                    break;
            }

            // Selecting the tab last keeps the button text and page in step for each case above.
            tabControl.SelectedIndex = _wizardStep;
        }

		private bool RoboHelpIsRunning()
		{
            if (!_isRoboHelp)
                return false;

			// check if RoboHelp is not running to avoid DLL locking
            if (Utils.ROT.IsProcessRunning("RoboHelp"))
            {
                MessageBox.Show(this, RTFConst.Message.RHRunning,
                                Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return true;
            }

			return false;
		}

		/// <summary>
		/// Rejects an empty path and a missing file; an exception from File.Exists also counts as
		/// missing. On success it fills the project name from the file name without its extension,
		/// for example C:\Help\manual.hpj gives manual, replacing any name typed earlier.
		/// </summary>
		private bool GetHPJLocation()
		{
			bool exists = true;

			if (_hpjPath.Length == 0)
			{
				MessageBox.Show(Const.CHMFileNotSpecified, Const.MsgBoxCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// check file's existance
			try
			{
				if (!File.Exists(_hpjPath))
					exists = false;
			}
			catch
			{
				exists = false;
			}
			if (!exists)
			{
				MessageBox.Show(String.Format(Const.CHMFileNotFound, _hpjPath),
                                Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			// init project name if file exists
			try
			{
				FileInfo fi = new FileInfo(_hpjPath);
				if (fi.Exists)
				{
					tbProjectName.Text = Path.ChangeExtension(fi.Name, null);
				}
			}
			catch
			{}

			return true;
		}

		/// <summary>
		/// Checks, in order: the location is non-empty; it exists or is created after asking; it is
		/// not inside the .hpj folder; the name is non-empty; and location\name does not exist yet.
		/// For example, D:\Out plus manual gives _d2hProjectLocation D:\Out\manual.
		/// </summary>
		private bool GetD2HLocation()
		{
			// project location
			string location = tbLocation.Text.Trim();
			if (location.Length == 0)
			{
				MessageBox.Show(Const.D2HLocationNotSpecified,
                                Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			bool exists = true;
			try
			{
				exists = Directory.Exists(location);
			}
			catch
			{
				exists = false;
			}

			if (!exists)
			{
				// create missing directory
				if (!CreateD2HDirectory(location))
					return false;
			}

			// check that project directory is not located inside of hpj directory
			if (C1.Util.IO.IO.IsInsideDirectory(Path.GetDirectoryName(_hpjPath), location))
			{
				MessageBox.Show(Const.D2HProjectNameInsideSourceDir,
                                Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			// project name
			_d2hProjectName = tbProjectName.Text.Trim();
			if (_d2hProjectName.Length == 0)
			{
				MessageBox.Show(Const.D2HProjectNameNotSpecified,
                                Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			try
			{
				// project location
				_d2hProjectLocation = Path.Combine(location, _d2hProjectName);

				// check that project name not already exists
				exists = Directory.Exists(_d2hProjectLocation);
				if (exists)
				{
					MessageBox.Show(String.Format(Const.ErrorD2HDirAlreadyExists, _d2hProjectLocation),
                                    Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}

				return true;
			}
			catch
			{
				// Path.Combine or Directory.Exists threw, which is reported as an invalid project
				// name.
				MessageBox.Show(Const.D2HProjectNameInvalid, Const.MsgBoxCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

		}

		/// <summary>
		/// Asks before creating the folder. Answering No, or a failure during creation, keeps the
		/// user on page 1.
		/// </summary>
		private bool CreateD2HDirectory(string path)
		{
			DialogResult dr = MessageBox.Show(this, String.Format(Const.D2HLocationDoesNotExist, path),
		        							  Const.MsgBoxCaption, MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question);
			if (dr == DialogResult.No)
			{
				return false;
			}

			try
			{
				Directory.CreateDirectory(path);
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(this, String.Format(Const.ErrorCreatingD2HDir, path, e.Message),
                                Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
		}

		/// <summary>
		/// Runs on the UI thread. It resets the progress page, logs stage 4 and writes the empty
		/// project file at D2HPath. Any exception is shown through ShowConvertError and returns
		/// false, so no worker starts.
		/// </summary>
		private bool CreateProject(object d2h)
		{
			bool result = false;

			try
			{
                StartConvert();

                // Lets the freshly shown progress page repaint before the blocking project
                // creation.
                Application.DoEvents();

                // reset project
                Feedback(4, 0, String.Empty);

                // create directory if it does not exist
                Directory.CreateDirectory(Path.GetDirectoryName(D2HPath));

				// create project
                D2HServer.CreateProject(d2h, D2HPath);

				result = true;
			}
			catch (Exception e)
			{
				ShowConvertError(e);
			}

			return result;
		}

		/// <summary>
		/// Worker-thread body. It starts a private Word instance, runs the converter macro in it,
		/// and always quits Word without saving. An abort raised by Wizard_Closing returns at once
		/// without calling EndConvert.
		/// </summary>
		private void Convert()
		{
			Word.Application word = null;
			Exception exception = null;
			int warnings = 0;
			try
			{
				try
				{
					word = new Word.ApplicationClass();

					warnings = RunConverter(word);

					_result = true;
				}
				catch (ThreadAbortException)
				{
					_result = false;
					return; 
				}
				catch (Exception e)
				{
					_result = false;
					exception = e;
				}

			}
			finally
			{
				if (word != null)
				{
					word.Quit(ref RTFConst.NotSaveChanges, ref RTFConst.Optional, ref RTFConst.Optional);
				}
			}

			// The result is handed to EndConvert on the UI thread only while the form is open;
			// Invoke blocks until it finishes.
			if (!_closed)
			{
				ConvertHandler sh = new ConvertHandler(EndConvert);
				Invoke(sh, new object[] {warnings, exception});
			}
		}

        private void StartConvert()
        {
            // Index -1 clears the stage icon; ShowConvertError sets index 0 when something fails.
            lblStageState.ImageIndex = -1;
            prgssTotal.Value = 0;
            txtLog.Text = String.Empty;
            lblStageCaption.Text = Const.StageCaptionInitial;

            if (_taskbar != null)
                _taskbar.SetProgressState(C1.Util.Win7.TaskbarProgressBarState.Normal, this.Handle);
        }

        private void ShowConvertSuccess(int warnings)
        {
            Activate();
            lblStageState.ImageIndex = -1;

            // show warning dialog
            string message = warnings == 0 ? Const.ConversionSuccess : 
                                             String.Format(Const.ConversionWithWarnings, warnings); ;
            // The message shows the warning count when the converter reported any, otherwise the
            // plain success text.
            MessageBox.Show(this, message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // bring wizard on top
            if (_taskbar != null)
                _taskbar.SetProgressState(C1.Util.Win7.TaskbarProgressBarState.NoProgress, this.Handle);
            Activate();
        }

        private void ShowConvertError(Exception e)
        {
            Activate();
            // Index 0 is the error icon in imglStageState.
            lblStageState.ImageIndex = 0;

            // show error dialog
		    string message = String.Format(Const.ErrorInConversion, e.Message);
            MessageBox.Show(this, message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);

            // log this error
            lblStageCaption.Text = Const.StageCaptionError;
            // Stage 0 leaves the progress bar alone and only appends the message to the log.
            Feedback(0, 0, message);

            if (_taskbar != null)
                _taskbar.SetProgressState(C1.Util.Win7.TaskbarProgressBarState.Error, this.Handle);
        }

        // do the actual converter's finish work (should be called from the main thread)
		private void EndConvert(int warnings, Exception exception)
		{
            // check if user needs XHTML as destination format
            if (_result && rbXHTML.Checked)
            {
                // The XHTML step runs here on the UI thread, after Word has quit. If it fails, its
                // exception replaces the one passed in.
                Exception convertionException;
                _result = ConvertToXHTML(cbKeepLocalFormatting.Checked, out convertionException);
                if (!_result)
                {
                    exception = convertionException;
                }
            }

            // update project to reflect this changes
            Done();

            // show warning or error dialog
			if (_result)
			{
                ShowConvertSuccess(warnings);
			}
			else
			{
				ShowConvertError(exception);
			}

            // save log file
            SaveLog();

			// Next becomes Close on the progress page, and btnNext_Click closes the form at step
			// 3.
			btnNext.Text = Const.btnNextTextClose;
			EnableButtons();
		}

        // "convert" HTML files to XHTML directly in the database
        private bool ConvertToXHTML(bool keepLocalFormatting, out Exception exception)
        {
            // Collects every file of type 0 from the project database and converts all of them in
            // one server call. Only if that call returns without an exception does it point each
            // database entry at its new .xml file and try to delete the old HTML.
            bool result = true;
            exception = null;

            Feedback(14, 0, String.Empty);
            Application.DoEvents();

            // build dictionary for conversion
            Dictionary<string, string> files = new Dictionary<string, string>();

            // keep track of processed files
            Hashtable processedFiles = new Hashtable();

            try
            {
                D2HDatabase database = new D2HDatabase(this.D2HPath, null);
                // Keys are cast to int file ids and values to file paths relative to the project
                // folder.
                Hashtable htmlFiles = database.GetFilesByType(0);

                // prepare collections with names for conversion
                foreach (DictionaryEntry d in htmlFiles)
                {
                    // skip files that were already added
                    if (!processedFiles.ContainsKey((int)d.Key))
                    {
                        // For example, topics\a.htm becomes <project folder>\topics\a.htm as input
                        // and <project folder>\topics\a.xml, or a unique variant of that name, as
                        // output.
                        string inputHTML = Path.Combine(Path.GetDirectoryName(D2HPath), (String)d.Value);
                        string outputXML = C1.Util.IO.IO.GetUniqueFileName(Path.ChangeExtension(inputHTML, ".xml"));

                        // update file lists
                        processedFiles.Add((int)d.Key, (string)d.Value);
                        files.Add(inputHTML, outputXML);
                    }
                }

                D2HServer.ConvertToXHTML(this._d2h, 0, files, keepLocalFormatting);

                // no errors, so patch the database
                foreach (DictionaryEntry p in processedFiles)
                {
                    // The written file is found with the same combined path used as the key when
                    // the dictionary was built.
                    string writtenXML = files[Path.Combine(Path.GetDirectoryName(D2HPath), (string)p.Value)];
                    // The stored path keeps the original relative folder and takes the new file
                    // name.
                    database.RenameFile((int)p.Key, Path.Combine(Path.GetDirectoryName((string)p.Value), Path.GetFileName(writtenXML)), 10);

                    // try to remove now unreferenced html file
                    try
                    {
                        // A failed delete is ignored, because the database already refers to the
                        // .xml file.
                        File.Delete(Path.Combine(Path.GetDirectoryName(D2HPath), (string)p.Value));
                    }
                    catch
                    { }
                }
            }
            catch (Exception e)
            {
                // The error is logged and returned so EndConvert can report it.
                Feedback(0, 0, String.Format(Const.ErrorConvertingToXHTML, e.Message));
                exception = e;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Stage 15 is logged at 0, and then -1 drives the bar to 100.
        /// </summary>
        private void Done()
        {
            Feedback(15, 0, String.Empty);   
            Feedback(15, -1, String.Empty);
        }

		/// <summary>
		/// Calls a Word macro, giving it a WinHelpConverterData that wraps this dialog and Word,
		/// plus the converter DLL path; the remaining arguments are filled with RTFConst.Optional.
		/// The macro's return value is taken as the warning count, and a non-empty Error on the
		/// data object is rethrown as an exception.
		/// </summary>
		private int RunConverter(Word.Application word)
		{
			// converter data
			object converterData = new WinHelpConverterData(this, word);
			object projectPath = C1.D2HGlobals.Installation.RTFConverterDLL;

			object obj = word.Run("C1D2HRunWinHelpConverter",
                                  ref converterData, ref projectPath,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
                                  ref RTFConst.Optional);

			// if WingHelp converter generated any error, throw it
			string error = ((WinHelpConverterData)converterData).Error;
			if (error != String.Empty)
			{
				throw new Exception(error);
			}

			return (int)obj;
		}

		/// <summary>
		/// Writes the visible log text to conversion.log in the project folder, and does nothing if
		/// that folder does not exist.
		/// </summary>
		private void SaveLog()
		{
            StreamWriter st = null;
            try
            {
                if (!Directory.Exists(_d2hProjectLocation))
                    return;

                string path = Path.Combine(_d2hProjectLocation, @"conversion.log");
                st = new StreamWriter(path);
                st.Write(txtLog.Text);
            }
            finally
            {
                if (st != null)
                {
                    st.Close();
                }
            }
		}

		/// <summary>
		/// Back is off on the first page and the progress page, Next is always on, and Cancel is
		/// off on the progress page.
		/// </summary>
		private void EnableButtons()
		{
			btnBack.Enabled = (_wizardStep != 0 && _wizardStep != 3);
			btnNext.Enabled = true;
			btnCancel.Enabled = (_wizardStep != 3);
		}

		/// <summary>
		/// Callable from either thread. Invoke runs HandleFeedback on the UI thread and blocks the
		/// caller until it has run. Once the form is closing, reports are dropped.
		/// </summary>
		internal void Feedback(int stage, int percentage, string message)
		{
			if (_closed)
				return;

			FeedbackHandler sh = new FeedbackHandler(HandleFeedback);
            Invoke(sh, new object[] { stage, percentage, message });
		}

		/// <summary>
		/// Stages[i].Value is the overall percent at which stage i starts, and Stages[i+1].Value is
		/// where it ends. Stage 0 only logs the message, stage -1 continues the last stage, and a
		/// percentage of -1 forces 100. Example: if stage 4 spans 20 to 40, then (4, 50) gives 20 +
		/// 20*50/100 = 30.
		/// </summary>
		private void HandleFeedback(int stage, int percentage, string message)
		{
			// Stage numbers beyond the table are ignored, message included.
			if (stage >= RTFConst.Log.Stages.Length)
				return;

			if (stage != 0)
			{
				int p;
				string caption;

				if (stage != -1)
				{
					if (percentage == -1)
					{
						p = 100;
					}
					else
					{
						int d = (int)RTFConst.Log.Stages[stage + 1].Value - (int)RTFConst.Log.Stages[stage].Value;
						p = (int)RTFConst.Log.Stages[stage].Value + (d * percentage / 100);
					}

					_lastStage = stage;
					_lastProgress = p;
					caption = (string)RTFConst.Log.Stages[stage].Key;
				}
				else
				{
					if (percentage == -1)
					{
						p = 100;
					}
					else
					{
                        int d = (int)RTFConst.Log.Stages[_lastStage + 1].Value - (int)RTFConst.Log.Stages[_lastStage].Value;
						// This adds to the last stored progress, not the stage start, and does not
						// store the new value. Two calls with (-1, 50) each show the same percent
						// rather than adding up.
						p = _lastProgress + (d * percentage / 100);
					}

					caption = (string)RTFConst.Log.Stages[_lastStage].Key;
				}

				// The bar and taskbar ranges end at 100, so larger values are capped.
				if (p > 100)
				{
					p = 100;
				}
				prgssTotal.Value = p;
                if (_taskbar != null)
                    _taskbar.SetProgressValue(p, 100, this.Handle);
				lblStageCaption.Text = caption;

				// A stage header line goes into the log only when an explicit stage is reported at
				// 0 percent.
				if (percentage == 0 && stage != -1)
				{
					// log stage
					txtLog.Text += "* " + caption + "\r\n";
				}
			}

			if (message.Length != 0)
			{
				txtLog.AppendText(message + "\r\n");
			}

			// Moving the caret to the end keeps the newest log line in view.
			txtLog.SelectionStart = txtLog.Text.Length;
			txtLog.ScrollToCaret();
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			UpdateWizardStep(-1);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// On the progress page the Next button reads Close.
			if (_wizardStep == 3)
			{
				Close();
				return;
			}

			UpdateWizardStep(+1);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Opens in the folder of the current file when that file exists. UpdateWizardStep(0) then
		/// stays on page 0 and copies _hpjPath back into the text box.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = RTFConst.Message.WinHelpProjectFilter;

			if (_hpjPath.Length != 0)
			{
				try
				{
					FileInfo fi = new FileInfo(_hpjPath);
					if (fi.Exists)
					{
						dlg.InitialDirectory = fi.DirectoryName;
					}
				}
				catch
				{}
			}

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				_hpjPath = dlg.FileName;
			}
			dlg.Dispose();

			UpdateWizardStep(0);
		}

		private void btnBrowseD2H_Click(object sender, EventArgs e)
		{
			FolderBrowser fb = new FolderBrowser(Const.LocationDlgCaption);
			if (fb.ShowDialog(this) == DialogResult.OK)
			{
				tbLocation.Text = fb.Path;
			}
		}

		private void txtSelectFile_TextChanged(object sender, EventArgs e)
		{
			// Typed and browsed paths both reach _hpjPath through this handler.
			_hpjPath = txtSelectFile.Text.Trim();
		}

		private void Wizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The flag is set before Abort, so the worker sends no further Invoke calls.
			_closed = true;
			if (_convert != null)
				_convert.Abort();
		}

		internal string HPJPath
		{
			get
			{
				return _hpjPath;
			}
		}
		internal string D2HPath
		{
			get
			{
				// For example, location D:\Out\manual with name manual gives
				// D:\Out\manual\manual.d2h.
				return Path.Combine(_d2hProjectLocation, _d2hProjectName) + ".d2h";
			}
		}
		internal string ConvertedProject
		{
			get
			{
				// Gives the project path only after a successful conversion, otherwise an empty
				// string.
				if (_result)
				{
					return D2HPath;
				}
				else
				{
					return String.Empty;
				}
			}
		}
		internal object D2H
		{
			get
			{
				return _d2h;
			}
			set
			{
				_d2h = value;
			}
		}

        internal bool IsRoboHelp
        {
            get
            {
                return _isRoboHelp;
            }
            // Besides storing the flag, the setter switches the window caption and the
            // introduction text between the RoboHelp and generic WinHelp wording.
            set
            {
                _isRoboHelp = value;
                if (_isRoboHelp)
                {
                    this.Text = RTFConst.Message.CaptionRoboHelpProject;
                    this.lblIntroduction.Text = RTFConst.Message.IntroductionRoboHelpProject;
                }
                else
                {
                    this.Text = RTFConst.Message.CaptionGenericWinHelpProject;
                    this.lblIntroduction.Text = RTFConst.Message.IntroductionGenericWinHelpProject;
                }
            }
        }

        /// <summary>
        /// Shared by both radio buttons and the check box. A radio click enables the check box only
        /// for XHTML; every click enables the caution only when XHTML is chosen and local
        /// formatting is not kept.
        /// </summary>
        private void rbOutput_Click(object sender, EventArgs e)
        {
            if (sender != this.cbKeepLocalFormatting)
                this.cbKeepLocalFormatting.Enabled = (sender == this.rbXHTML);

            this.lblXHTMLCaution.Enabled = (this.cbKeepLocalFormatting.Enabled && !this.cbKeepLocalFormatting.Checked);
        }
    }
}
