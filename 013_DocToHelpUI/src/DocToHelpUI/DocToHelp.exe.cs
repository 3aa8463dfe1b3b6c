/*
 * Holds three helpers for the help-project editor. The first sends tree-view image-list messages
 * and recolours a combo box's edit part through user32. The second records when data rows enter or
 * leave IRejectable collections and later undoes those changes, most recent first. The third is a
 * panel that edits a target's background colour, image and repeat mode. On load it stores each
 * original value in the control's Tag, so that saving writes back only the values the user
 * changed.
 */
namespace DocToHelpUI
{
    using C1.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using PropControls;

    /// <summary>
    /// Native constants, structs and wrappers for the tree-view and combo-box messages used by the
    /// editor's controls.
    /// </summary>
    internal class Win32
    {
        public const int TV_FIRST = 0x1100;
        public const int TVIF_STATE = 8;
        public const int TVIF_HANDLE = 0x10;
        public const int TVM_GETITEMW = 0x113e;
        public const int TVM_SETITEMW = 0x113f;
        public const int TVM_GETITEMSTATE = 0x1127;
        public const int TVIS_STATEIMAGEMASK = 0xf000;
        public const int TVSIL_NORMAL = 0;
        public const int TVSIL_STATE = 2;
        public const int TVM_GETIMAGELIST = 0x1108;
        public const int TVM_SETIMAGELIST = 0x1109;

        [DllImport("user32.dll")]
        internal static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref COMBOBOXINFO pcbi);
        /// <summary>
        /// Sends TVM_GETIMAGELIST through the tree's own SendMessage. imageType picks the list
        /// (TVSIL_NORMAL or TVSIL_STATE), and the message result is returned as the image-list
        /// handle.
        /// </summary>
        public static IntPtr TreeView_GetImageList(MultiStateTreeView tree, int imageType)
        {
            Message m = Message.Create(tree.Handle, TVM_GETIMAGELIST, new IntPtr(imageType), IntPtr.Zero);
            tree.SendMessage(ref m);
            return m.Result;
        }

        /// <summary>
        /// Sends TVM_SETIMAGELIST with the ImageList's native handle as lParam. Per the Win32
        /// message, the result is the handle of the list it replaced.
        /// </summary>
        public static IntPtr TreeView_SetImageList(MultiStateTreeView tree, int imageType, ImageList imgList)
        {
            Message m = Message.Create(tree.Handle, TVM_SETIMAGELIST, new IntPtr(imageType), imgList.Handle);
            tree.SendMessage(ref m);
            return m.Result;
        }

        /// <summary>
        /// A class rather than a struct, so the marshaller passes it by reference as a pointer to
        /// the native TVITEMEX layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
        public class TVITEMEX
        {
            public uint mask;
            public IntPtr hItem;
            public uint state;
            public uint stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public int lParam;
            public int iIntegral;
        }

        internal struct COMBOBOXINFO
        {
            public uint cbSize;
            public Win32.RECT rcItem;
            public Win32.RECT rcButton;
            public uint stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndEdit;
            public IntPtr hwndList;
        }

        /// <summary>
        /// Wraps the native call and returns null when it fails, so callers test HasValue instead
        /// of a bool.
        /// </summary>
        internal static COMBOBOXINFO? GetComboBoxInfo(ComboBox combo)
        {
            COMBOBOXINFO pcbi = new COMBOBOXINFO();
            // GetComboBoxInfo requires cbSize to hold the struct size before the call, or the API
            // rejects the buffer.
            pcbi.cbSize = (uint) Marshal.SizeOf(pcbi);
            if (GetComboBoxInfo(combo.Handle, ref pcbi))
            {
                return pcbi;
            }
            return null;
        }

        /// <summary>
        /// Does nothing when the info call fails or when the combo's edit window maps to no managed
        /// Control.
        /// </summary>
        internal static void SetComboEditorBackColor(ComboBox combo, Color color)
        {
            COMBOBOXINFO? comboBoxInfo = GetComboBoxInfo(combo);
            if (comboBoxInfo != null)
            {
                Control control = Control.FromHandle(comboBoxInfo.Value.hwndEdit);
                if (control != null)
                {
                    control.BackColor = color;
                }
            }
        }

        internal struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        internal struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public string pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
    }

    /// <summary>
    /// Keeps one entry per row wrapper, listing the collections that row was recorded against
    /// together with the item index it had in each. _index is a running sequence number that every
    /// Add call advances. It stamps each entry with the order of its latest change.
    /// </summary>
    public class Rejecter
    {
        private int _index;
        private Dictionary<DataRowWrapper, RejecterItem> _dic = new Dictionary<DataRowWrapper, RejecterItem>();

        /// <summary>
        /// For a row in the Added state, an entry for it must already exist, or the dictionary
        /// lookup throws. That collection is dropped from the entry, and the entry goes away once
        /// no collection is left. For any other row state, the collection and itemIndex are added,
        /// creating a new entry if needed. Recording the same row twice for one collection throws
        /// from Dictionary.Add.
        /// </summary>
        public void Add(IRejectable collection, DataRowWrapper item, int itemIndex)
        {
            if (item.DataRow.RowState == DataRowState.Added)
            {
                RejecterItem item2 = this._dic[item];
                int index = this._index;
                this._index = index + 1;
                if (item2.Remove(collection, index))
                {
                    this._dic.Remove(item);
                }
            }
            else if (!this._dic.ContainsKey(item))
            {
                Dictionary<DataRowWrapper, RejecterItem> dic = this._dic;
                DataRowWrapper key = item;
                IRejectable rejectable = collection;
                int num3 = itemIndex;
                int index = this._index;
                this._index = index + 1;
                dic.Add(key, new RejecterItem(rejectable, num3, index));
            }
            else
            {
                RejecterItem item3 = this._dic[item];
                IRejectable rejectable2 = collection;
                int num4 = itemIndex;
                int index = this._index;
                this._index = index + 1;
                item3.Add(rejectable2, num4, index);
            }
        }

        public void Clear()
        {
            this._dic.Clear();
            this._index = 0;
        }

        /// <summary>
        /// The arguments are swapped, so the sort runs in descending sequence order and the latest
        /// change is undone first.
        /// </summary>
        private static int Compare(KeyValuePair<DataRowWrapper, RejecterItem> x, KeyValuePair<DataRowWrapper, RejecterItem> y)
        {
            return y.Value.Index.CompareTo(x.Value.Index);
        }

        /// <summary>
        /// Undoes every recorded entry in reverse order of its last change, then resets. For
        /// example, if row A was stamped 0 and row B was stamped 3, B is rejected before A.
        /// </summary>
        public void Reject()
        {
            int num = 0;
            KeyValuePair<DataRowWrapper, RejecterItem>[] array = new KeyValuePair<DataRowWrapper, RejecterItem>[this._dic.Count];
            foreach (KeyValuePair<DataRowWrapper, RejecterItem> pair in this._dic)
            {
                array[num++] = pair;
            }
            Array.Sort<KeyValuePair<DataRowWrapper, RejecterItem>>(array, new Comparison<KeyValuePair<DataRowWrapper, RejecterItem>>(Rejecter.Compare));
            foreach (KeyValuePair<DataRowWrapper, RejecterItem> pair2 in array)
            {
                pair2.Value.Reject(pair2.Key);
            }
            // Clearing also resets the sequence counter, so the next round of recording starts
            // again at 0.
            this.Clear();
        }

        private class RejecterItem
        {
            private int _index;
            private Dictionary<IRejectable, int> _collections = new Dictionary<IRejectable, int>();

            public RejecterItem(IRejectable collection, int itemIndex, int index)
            {
                this.Add(collection, itemIndex, index);
            }

            /// <summary>
            /// _index is overwritten, so an entry's sort key is the sequence number of its most
            /// recent change, not its first.
            /// </summary>
            public void Add(IRejectable collection, int itemIndex, int index)
            {
                this._collections.Add(collection, itemIndex);
                this._index = index;
            }

            public bool Remove(IRejectable collection, int index)
            {
                this._collections.Remove(collection);
                this._index = index;
                return (this._collections.Count == 0);
            }

            /// <summary>
            /// The keys are copied to an array before the callbacks run, so the loops do not
            /// enumerate the dictionary itself. The row's current state picks the undo: Added rows
            /// call RejectAdded, and Deleted rows call RejectDeleted with the index saved for that
            /// collection. Any other state does nothing.
            /// </summary>
            public void Reject(DataRowWrapper item)
            {
                IRejectable[] array = new IRejectable[this._collections.Count];
                this._collections.Keys.CopyTo(array, 0);
                if (item.DataRow.RowState == DataRowState.Added)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        array[i].RejectAdded(item);
                    }
                }
                else if (item.DataRow.RowState == DataRowState.Deleted)
                {
                    for (int j = 0; j < array.Length; j++)
                    {
                        array[j].RejectDeleted(item, this._collections[array[j]]);
                    }
                }
            }

            public int Index
            {
                get
                {
                    return this._index;
                }
            }
        }
    }

    public class TargetPropertiesAppearance : TargetPropertiesBase
    {
        private IContainer components = null;
        private CollapsibleGroupBox _gbBackground;
        private ColorButton btnBgColor;
        private CheckBox chbUseBgColor;
        private Label lblRepeat;
        private ComboBox cbImageRepeat;
        private Button btnBrowseImage;
        private TextBox tbBgImage;
        private Label lblBgImageFile;
        private StringFormat _ellipsisTextFormat;
        private ErrorProviderFixed _errProvider;

        /// <summary>
        /// Sets Enabled on each direct child of the panel. The colour button also requires
        /// chbUseBgColor to be checked.
        /// </summary>
        public void EnableControls(bool value)
        {
            foreach (Control control in base.Controls)
            {
                if (control == this.btnBgColor)
                {
                    control.Enabled = value && this.chbUseBgColor.Checked;
                }
                else
                {
                    control.Enabled = value;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._gbBackground = new CollapsibleGroupBox();
            this.lblRepeat = new Label();
            this.cbImageRepeat = new ComboBox();
            this.btnBrowseImage = new Button();
            this.tbBgImage = new TextBox();
            this.lblBgImageFile = new Label();
            this.chbUseBgColor = new CheckBox();
            this.btnBgColor = new ColorButton();
            this._gbBackground.SuspendLayout();
            base.SuspendLayout();
            this._gbBackground.Controls.Add(this.lblRepeat);
            this._gbBackground.Controls.Add(this.cbImageRepeat);
            this._gbBackground.Controls.Add(this.btnBrowseImage);
            this._gbBackground.Controls.Add(this.tbBgImage);
            this._gbBackground.Controls.Add(this.lblBgImageFile);
            this._gbBackground.Controls.Add(this.chbUseBgColor);
            this._gbBackground.Controls.Add(this.btnBgColor);
            this._gbBackground.Dock = DockStyle.Fill;
            this._gbBackground.Location = new Point(0, 0);
            this._gbBackground.Name = "_gbBackground";
            this._gbBackground.Size = new Size(0x155, 0x67);
            this._gbBackground.TabIndex = 0;
            this._gbBackground.TabStop = false;
            this._gbBackground.Text = "Background";
            this.lblRepeat.AutoSize = true;
            this.lblRepeat.Location = new Point(14, 0x4d);
            this.lblRepeat.Name = "lblRepeat";
            this.lblRepeat.Size = new Size(0x4c, 13);
            this.lblRepeat.TabIndex = 5;
            this.lblRepeat.Text = "Repeat image:";
            this.cbImageRepeat.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.cbImageRepeat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbImageRepeat.FormattingEnabled = true;
            this.cbImageRepeat.Items.AddRange(new object[] { "None", "Tiled ", "Horizontal ", "Vertical" });
            this.cbImageRepeat.Location = new Point(0x85, 0x4a);
            this.cbImageRepeat.Name = "cbImageRepeat";
            this.cbImageRepeat.Size = new Size(0xca, 0x15);
            this.cbImageRepeat.TabIndex = 6;
            this.btnBrowseImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowseImage.Location = new Point(0x137, 0x2e);
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.Size = new Size(0x18, 0x17);
            this.btnBrowseImage.TabIndex = 4;
            this.btnBrowseImage.UseVisualStyleBackColor = true;
            this.btnBrowseImage.Click += new EventHandler(this.btnBrowseImage_Click);
            this.btnBrowseImage.Paint += new PaintEventHandler(this.btnBrowseImage_Paint);
            this.tbBgImage.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.tbBgImage.Location = new Point(0x85, 0x30);
            this.tbBgImage.Name = "tbBgImage";
            this.tbBgImage.Size = new Size(0xac, 20);
            this.tbBgImage.TabIndex = 3;
            this.tbBgImage.TextChanged += new EventHandler(this.tbBgImage_TextChanged);
            this.lblBgImageFile.AutoSize = true;
            this.lblBgImageFile.Location = new Point(14, 0x33);
            this.lblBgImageFile.Name = "lblBgImageFile";
            this.lblBgImageFile.Size = new Size(0x37, 13);
            this.lblBgImageFile.TabIndex = 2;
            this.lblBgImageFile.Text = "Image file:";
            this.chbUseBgColor.AutoSize = true;
            this.chbUseBgColor.Location = new Point(0x11, 0x16);
            this.chbUseBgColor.Name = "chbUseBgColor";
            this.chbUseBgColor.Size = new Size(0x35, 0x11);
            this.chbUseBgColor.TabIndex = 0;
            this.chbUseBgColor.Text = "Color:";
            this.chbUseBgColor.UseVisualStyleBackColor = true;
            this.chbUseBgColor.CheckedChanged += new EventHandler(this.chbUseBgColor_CheckedChanged);
            this.btnBgColor.AddTransparent2List = true;
            this.btnBgColor.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnBgColor.Enabled = false;
            this.btnBgColor.Location = new Point(0x85, 0x13);
            this.btnBgColor.Name = "btnBgColor";
            this.btnBgColor.Size = new Size(0xca, 0x17);
            this.btnBgColor.TabIndex = 1;
            this.btnBgColor.Text = "Red";
            this.btnBgColor.UseVisualStyleBackColor = true;
            this.btnBgColor.Value = Color.Red;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this._gbBackground);
            base.Name = "TargetPropertiesAppearance";
            base.Padding = new Padding(0);
            base.Size = new Size(0x155, 0x67);
            this._gbBackground.ResumeLayout(false);
            this._gbBackground.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The centred StringFormat is built before InitializeComponent because the browse button's
        /// Paint handler draws with it. The colour value set after the designer code replaces the
        /// designer's Red with the window colour.
        /// </summary>
        public TargetPropertiesAppearance()
        {
            this._ellipsisTextFormat = new StringFormat();
            this._ellipsisTextFormat.Alignment = StringAlignment.Center;
            this._ellipsisTextFormat.LineAlignment = StringAlignment.Center;
            this.InitializeComponent();
            this._errProvider = new ErrorProviderFixed();
            // Puts the error icon 3 pixels to the left of the image text box.
            this._errProvider.SetIconPadding(this.tbBgImage, 3);
            this._errProvider.SetIconAlignment(this.tbBgImage, ErrorIconAlignment.MiddleLeft);
            this.btnBgColor.Value = SystemColors.Window;
            this.btnBgColor.Validating += new CancelEventHandler(this.OnBgColorValidating);
            base.TabStop = true;
        }

        /// <summary>
        /// Reads the target's OLE colour. If reading or converting it throws, the window colour is
        /// used instead. The finally block stores the result in both Value and Tag, so
        /// SaveTargetData can detect a change. The check box is ticked only when the colour differs
        /// from the defaults' colour.
        /// </summary>
        public override void LoadTargetData()
        {
            base.LoadTargetData();
            Color color = Color.Red;
            try
            {
                int propValue = base.Target.BackgroundColor;
                color = System.Drawing.ColorTranslator.FromOle(propValue);
            }
            catch
            {
                color = SystemColors.Window;
            }
            finally
            {
                this.btnBgColor.Tag = this.btnBgColor.Value = color;
                this.chbUseBgColor.Checked = color != System.Drawing.ColorTranslator.FromOle(base.DefaultValues.BackgroundColor);
            }
            // Each Tag holds the loaded value, and SaveTargetData compares against it.
            this.tbBgImage.Tag = this.tbBgImage.Text = base.Target.BackgroundPicture;
            this.cbImageRepeat.Tag = this.cbImageRepeat.SelectedIndex = (int) base.Target.BackgroundRepeat;
            // Validates the loaded path at once, so a missing file is flagged as soon as the panel
            // opens.
            this.tbBgImage_TextChanged(null, new EventArgs());
        }

        /// <summary>
        /// Stops if the base save fails. With the colour box unticked, the default colour is
        /// written every time. With it ticked, the colour is written only when it differs from the
        /// loaded one.
        /// </summary>
        public override bool SaveTargetData()
        {
            if (!base.SaveTargetData())
            {
                return false;
            }
            if (!this.chbUseBgColor.Checked)
            {
                base.Target.BackgroundColor = base.DefaultValues.BackgroundColor;
            }
            else if (!((Color) this.btnBgColor.Tag).Equals(this.btnBgColor.Value))
            {
                base.Target.BackgroundColor = System.Drawing.ColorTranslator.ToOle(this.btnBgColor.Value);
            }
            // The comparison ignores case, so a path that differs from the loaded one only in
            // letter case is not written.
            if (string.Compare(this.tbBgImage.Text, (string) this.tbBgImage.Tag, true) != 0)
            {
                base.Target.BackgroundPicture = this.tbBgImage.Text;
            }
            // SelectedIndex is cast straight to BackgroundRepeat. The combo's item order (None,
            // Tiled, Horizontal, Vertical) must therefore match the enum's numeric values.
            if (this.cbImageRepeat.SelectedIndex != ((int) this.cbImageRepeat.Tag))
            {
                base.Target.BackgroundRepeat = (BackgroundRepeat) this.cbImageRepeat.SelectedIndex;
            }
            return true;
        }

        public override bool AppearanceGroupCollapsed
        {
            get
            {
                return this._gbBackground.Collapsed;
            }
            set
            {
                this._gbBackground.Collapsed = value;
            }
        }

        /// <summary>
        /// Calls UIUtils.AdjustBrowseButtons for the browse button and its text box on every
        /// visibility change, before the base handler runs.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            UIUtils.AdjustBrowseButtons(new Button[] { this.btnBrowseImage }, new Control[] { this.tbBgImage });
            base.OnVisibleChanged(e);
        }

        private void chbUseBgColor_CheckedChanged(object sender, EventArgs e)
        {
            this.btnBgColor.Enabled = this.chbUseBgColor.Checked;
        }

        /// <summary>
        /// The dialog starts in the backgrounds directory. When the text box has a name, it starts
        /// in that file's resolved directory instead. Errors from bad path text are swallowed and
        /// leave the default in place.
        /// </summary>
        private void btnBrowseImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Properties.Resources.sSelectImageFile;
                dialog.Filter = Properties.Resources.sFilterImage;
                string fileName = this.tbBgImage.Text.Trim();
                string initialDirectory = Const.Paths.BackgroundsDirectory;
                try
                {
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        initialDirectory = Path.GetDirectoryName(this.GetPathFromBackgroundFileName(fileName));
                    }
                }
                catch
                {
                }
                dialog.InitialDirectory = initialDirectory;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = dialog.FileName;
                    // The chosen file is stored relative to the backgrounds directory when it lies
                    // under it, and relative to the project folder otherwise.
                    this.tbBgImage.Text = FileWorks.GetRelativePath(fileName, this.IsFileInBackgroundsFolder(fileName) ? Const.Paths.BackgroundsDirectory : MainForm.Project.Folder);
                }
                // Runs on cancel as well, so the error icon always matches the current text.
                this.tbBgImage_TextChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// A relative name is tried first under the project folder. If no file exists there, the
        /// backgrounds directory is assumed without checking. For example, "bg.png" that is absent
        /// from the project folder resolves to the backgrounds directory plus "bg.png". Absolute
        /// names are returned unchanged.
        /// </summary>
        private string GetPathFromBackgroundFileName(string fileName)
        {
            if (FileWorks.IsRelativePath(fileName))
            {
                string path = Path.Combine(MainForm.Project.Folder, fileName);
                if (File.Exists(path))
                {
                    return path;
                }
                return Path.Combine(Const.Paths.BackgroundsDirectory, fileName);
            }
            return fileName;
        }

        /// <summary>
        /// A case-insensitive prefix test on the full path string.
        /// </summary>
        private bool IsFileInBackgroundsFolder(string path)
        {
            string backgroundsDirectory = Const.Paths.BackgroundsDirectory;
            return path.StartsWith(Const.Paths.BackgroundsDirectory, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Draws the browse text centred over the whole client area, in the button's fore colour.
        /// </summary>
        private void btnBrowseImage_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(this.btnBrowseImage.ForeColor))
            {
                e.Graphics.DrawString(Properties.Resources.sBrowseEllipsis, this.btnBrowseImage.Font, brush, (RectangleF) this.btnBrowseImage.ClientRectangle, this._ellipsisTextFormat);
            }
        }

        /// <summary>
        /// Clears the error first, so empty text leaves no error shown. Otherwise it resolves the
        /// name and flags a missing file. Exceptions raised while resolving, such as from invalid
        /// path characters, show their message as the error. Load and browse call this directly
        /// with a null sender.
        /// </summary>
        private void tbBgImage_TextChanged(object sender, EventArgs e)
        {
            this._errProvider.SetError(this.tbBgImage, string.Empty);
            string str = this.tbBgImage.Text.Trim();
            if (!string.IsNullOrEmpty(str))
            {
                string str2 = string.Empty;
                try
                {
                    str = this.GetPathFromBackgroundFileName(str);
                    if (!File.Exists(str))
                    {
                        str2 = string.Format(Properties.Resources.sFileNotExists, str);
                    }
                }
                catch (Exception exception)
                {
                    str2 = exception.Message;
                }
                if (!string.IsNullOrEmpty(str2))
                {
                    this._errProvider.SetError(this.tbBgImage, str2);
                }
            }
        }

        /// <summary>
        /// Prompts only while the saved setting is still None, and only for NetHelp or JavaHelp
        /// targets whose chosen colour is a system colour. Answering No cancels validation, which
        /// keeps focus on the colour button.
        /// </summary>
        private void OnBgColorValidating(object sender, CancelEventArgs e)
        {
            if (Properties.Settings.Default.ShowSystemColorMessage == DialogResult.None)
            {
                if (((base.Target.Type == TargetType.NetHelp) || (base.Target.Type == TargetType.JavaHelp)) && this.btnBgColor.Value.IsSystemColor)
                {
                    using (InfoBox box = new InfoBox())
                    {
                        DialogResult result;
                        box.NotShowAgainEnabled = true;
                        box.Caption = Properties.Resources.sApplicationName;
                        if (base.Target.Type == TargetType.NetHelp)
                        {
                            result = box.Show(this, Properties.Resources.sPromptNetHelpSystemColor, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        else
                        {
                            result = box.Show(this, Properties.Resources.sPromptJavaHelpSystemColor, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        // With "don't show again" ticked and an answer other than No, the answer
                        // is saved. This makes the setting non-None, so every later validation
                        // skips the prompt and accepts the colour.
                        if (box.NotShowAgain && (result != DialogResult.No))
                        {
                            Properties.Settings.Default.ShowSystemColorMessage = result;
                        }
                        e.Cancel = result == DialogResult.No;
                    }
                }
            }
        }
    }
}
