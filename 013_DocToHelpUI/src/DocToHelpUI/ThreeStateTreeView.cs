/*
 * Supplies a theme picker combo box and tree views whose check boxes are drawn from a state image
 * list instead of using native toggles. The combo box lists theme file names behind a theme-editor
 * entry and writes a chosen name into its target's theme value. MultiStateTreeView creates the
 * state images when the control is created and replaces a check click on a MultiStateTreeNode with
 * that node's ChangeState. ThreeStateTreeView draws checked, unchecked and mixed images. When
 * CheckChildrenAlso is set, it pushes a new state down to children and recomputes parents from
 * their children.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class D2HThemeComboBox : ComboBox
    {
        #region ** fields
        private D2HTarget _target;
        #endregion

        #region ** object models
        /// <summary>
        /// Creates a new instance of a D2HThemeComboBox.
        /// </summary>
        public D2HThemeComboBox() : base()
        {
            // DropDownList keeps Text limited to listed items, so theme names cannot be typed in.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HTarget Target
        {
            get { return _target; }
            set
            {
                _target = value;
                Populate();
                
                // A null target leaves the list empty and clears the text; otherwise the list is
                // filled first so the current theme value has an item to match.
                Text =  (_target!=null)?_target.Theme.Value:String.Empty;
            }
        }

        public void Populate()
        {
            Items.Clear();
            if (Target == null)
                return;
            // The editor entry sits first, ahead of the sorted theme names; only the file-name
            // part of each path is listed, so a path ending in Blue.xml appears as Blue.xml.
            Items.Add(Properties.Resources.sThemeEditor);
            string[] arr = Target.Theme.ThemeList;
            for (int i = 0; i < arr.Length; i++)
                arr[i] = System.IO.Path.GetFileName(arr[i]);

            System.Array.Sort(arr);
            Items.AddRange(arr);
        }
        #endregion

        #region ** event dispatchers
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // Choosing the editor entry opens the preview dialog instead of changing the theme: OK
            // shows the theme the dialog returns, and cancel restores the target's current theme.
            // Any other selection is stored as the target's theme value.
            if (Text == Properties.Resources.sThemeEditor)
            {
                using (D2HThemePreview p = new D2HThemePreview(_target))
                {
                    Populate();
                    if (p.ShowDialog() == DialogResult.OK)
                        Text = p.Theme;
                    else
                        Text = _target.Theme.Value;
                }
            }
            else                                           
                _target.Theme.Value = Text;

        }
        #endregion
    }
    public class MultiStateTreeView : BaseTreeView
    {
        public MultiStateTreeView()
        {
        }
        
        /// <summary>
        /// Hands the message straight to the default window procedure, bypassing this control's own
        /// WndProc handling.
        /// </summary>
        internal void SendMessage(ref Message msg)
        {
           DefWndProc(ref msg);
        }

        /// <summary>
        /// Lets derived classes run the base class's check handling while skipping this class's
        /// override.
        /// </summary>
        protected void TreeViewOnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
        }

        #region ** object models
        /// <summary>
        /// Hook called once the control is created; this class adds no images itself.
        /// </summary>
        public virtual void InitStateImageList()
        {

        }
        #endregion

        #region ** override
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            InitStateImageList();
        }
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            TreeViewOnBeforeCheck(e);
            if (e.Cancel)
                return;               //Speed improvment

            // The native check is cancelled, and the node moved to its next state, only when a
            // state image list exists and the node is a MultiStateTreeNode.
            if (StateImageList != null)
            {
                if (e.Node is MultiStateTreeNode)
                {
                    e.Cancel = true;
                    ((MultiStateTreeNode)e.Node).ChangeState();

                }
            }
        }
        #endregion
    }

    
    
    internal class ThreeStateTreeView : MultiStateTreeView
    {
        #region ** fields
        
        /// <summary>
        /// Propagation to children and parents happens only when this is set; Rescan, SetCheckState
        /// and UpdateStateBefore all check it first.
        /// </summary>
        bool _checkChildrenAlso = false;
        bool _useThreeState = true;
        #endregion

        public ThreeStateTreeView()
        {
            
        }

         #region ** object models
        public bool UseThreeStateAutomatically
        {
            get{ return _useThreeState;}
            set{ _useThreeState = value; }
        }
        public bool CheckChildrenAlso
        {
            get{ return _checkChildrenAlso;}
            set{ _checkChildrenAlso = value; }
        }
        
        public void Rescan()
        {
            Rescan(Nodes);
        }
        
        public void Rescan(TreeNodeCollection nodes)
        {
 			if (!_checkChildrenAlso)
				return;

			if (nodes == null)
				return;

			// Within one collection only the first leaf node is used: its parents are recomputed
			// from all of its siblings and the scan of that collection stops, while nodes before
			// it that have children are rescanned recursively. Every node must be a
			// ThreeStateTreeNode or this cast throws.
			foreach (ThreeStateTreeNode node in nodes)
			{
				if (node.Nodes.Count == 0)
				{
					UpdateStateBefore(node);
					break;
				}
				else
					Rescan(node.Nodes);
			}
        }

        #endregion


        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            // When three-state handling is on, clicks go through MultiStateTreeView's ChangeState
            // path; the toggle below runs only when it is off.
            if (_useThreeState)
            {
                base.OnBeforeCheck(e);
                return;
            }

            TreeViewOnBeforeCheck(e);
            if (e.Cancel)
                return;               //Speed improvment

            ThreeStateTreeNode node = e.Node as ThreeStateTreeNode;
            if (node != null)
            {
                CheckState checkState = node.State;
                // Checked and Indeterminate both become Unchecked and Unchecked becomes Checked,
                // so a mixed node is cleared on its first click.
                if (checkState == CheckState.Checked || checkState == CheckState.Indeterminate )
                    checkState = CheckState.Unchecked;
                else 
                    checkState = CheckState.Checked;

                SetCheckState(node, checkState);
                UpdateStateBefore(node);

                // Cancelling stops the tree from toggling the native check box after the state has
                // been set here.
                e.Cancel = true;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The list is disposed and cleared before base disposal; from the finalizer (not disposing)
            // its images may be finalized already and are left alone.
            if (disposing && StateImageList != null)
            {
                foreach (Image img in StateImageList.Images)
                    img.Dispose();
                StateImageList.Dispose();
                StateImageList = null;
            }

            base.Dispose(disposing);
        }
        public override void InitStateImageList()
        {
            // Built only once; an image list assigned earlier is kept.
            if (StateImageList == null)
                StateImageList = GetStateImageList();
        }

        private ImageList GetStateImageList()
        {
            ImageList list = new ImageList();
            // Three blank 16x16 bitmaps, one per CheckState, are drawn on at the indexes
            // ConvertCheck2Index gives.
            Image[] imgs = new Bitmap[3];
            for (int i = 0; i < imgs.Length; i++)
                imgs[i] = new Bitmap(16, 16);

            list.Images.AddRange(imgs);
            AttachStateImage(list, ThreeStateTreeNode.ConvertCheck2Index(CheckState.Unchecked), CheckState.Unchecked);
            AttachStateImage(list, ThreeStateTreeNode.ConvertCheck2Index(CheckState.Checked), CheckState.Checked);
            AttachStateImage(list, ThreeStateTreeNode.ConvertCheck2Index(CheckState.Indeterminate), CheckState.Indeterminate);

            return list;
        }

        private void SetCheckState(ThreeStateTreeNode node, CheckState state)
        {
            node.State = state;
            if( !_checkChildrenAlso )
                return ;

            foreach (ThreeStateTreeNode child in node.Nodes)
                SetCheckState(child, state);
        }

        /// <summary>
        /// Sets the parent to the state shared by all its children, including the node itself, or
        /// to Indeterminate if any differ, then repeats for the grandparent. For example, children
        /// Checked and Unchecked make the parent Indeterminate, which in turn makes its own parent
        /// Indeterminate.
        /// </summary>
        private void UpdateStateBefore(ThreeStateTreeNode node)
        {
            if (!_checkChildrenAlso)
                return;

            ThreeStateTreeNode parent = node.Parent as ThreeStateTreeNode;
            if (parent != null)
            {
                CheckState childState = node.State;
                foreach (ThreeStateTreeNode sibling in parent.Nodes)
                {
                    if (sibling.State != childState)
                    {
                        childState = CheckState.Indeterminate;
                        break;
                    }
                }

                parent.State = childState;
                UpdateStateBefore(parent);
            }
        }

        private void AttachStateImage(ImageList list, int indx, CheckState state)
        {
            Image img = list.Images[indx];
            using (Graphics g = Graphics.FromImage(img))
            {       
                CheckBoxRenderer.DrawCheckBox(g, new Point(0,0), 
                    (state == CheckState.Checked)?System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal:
                    (state == CheckState.Unchecked)?System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal:
                                                    System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal);
            }
        
            // The image is written back so the list holds the drawn version, since the ImageList
            // indexer hands out its own copy on read.
            list.Images[indx] = img;
        }
    }

}
