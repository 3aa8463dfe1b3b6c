/*
 * Shows and edits eight JavaHelp strings of a target on top of the inherited HTML Help strings
 * page. LoadTargetData fills each text box from Target after the base load, and SaveTargetData
 * copies the boxes back only when the base save succeeds.
 */
using System.Windows.Forms;
using DocToHelp;

namespace DocToHelpUI
{
    public partial class TargetPropertiesJavaHelpStrings : TargetPropertiesHtmlHelpStrings
    {
        public TargetPropertiesJavaHelpStrings()
        {
            InitializeComponent();
        }

        public override void LoadTargetData()
        {
            // Base values load first, and this class only adds the eight string boxes.
            base.LoadTargetData();
            // strings
            tbContents.Text = Target.StringContents;
            tbFavorites.Text = Target.StringFavorites;
            tbFoundMany.Text = Target.StringFoundMany;
            tbFoundOne.Text = Target.StringFoundOne;
            tbFoundZero.Text = Target.StringFoundZero;
            tbIndex.Text = Target.StringIndex;
            tbReturnToIndex.Text = Target.StringReturnToIndex;
            tbSearch.Text = Target.StringSearch;
        }

        public override bool SaveTargetData()
        {
            // If the base save fails, none of these strings are written and false reaches the
            // caller.
            if (!base.SaveTargetData())
                return false;

            // strings
            Target.StringContents = tbContents.Text;
            Target.StringFavorites = tbFavorites.Text;
            Target.StringFoundMany = tbFoundMany.Text;
            Target.StringFoundOne = tbFoundOne.Text;
            Target.StringFoundZero = tbFoundZero.Text;
            Target.StringIndex = tbIndex.Text;
            Target.StringReturnToIndex = tbReturnToIndex.Text;
            Target.StringSearch = tbSearch.Text;
            return true;
        }
    }
}
