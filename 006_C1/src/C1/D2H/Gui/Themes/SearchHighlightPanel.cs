/*
 * Keeps references to the four search highlight controls given to the constructor. No events are
 * attached and Update is empty, so the panel adds no behaviour beyond holding these references.
 */
using System.Windows.Forms;
using PropControls;

namespace C1.D2H.Gui.Themes {
    /// <summary>
    /// This is the class for handling the controls relating to the search highlighting options
    /// </summary>
    internal class SearchHighlightPanel : IThemePanel
    {
		#region IThemePanel Implementation

        public SearchHighlightPanel(CheckBox _highlightInitialState, CheckBox _showHighlightCheckbox, ColorButton _foreColor, ColorButton _bgColor)
        {
            this._highlightInitialState = _highlightInitialState;
            this._showHighlightCheckbox = _showHighlightCheckbox;
            this._foreColor = _foreColor;
            this._bgColor = _bgColor;
        }
        /// <summary>
        /// Called through IThemePanel like the other panels, but has no effect.
        /// </summary>
        public void Update()
        {
 
        }
#endregion
        private CheckBox _highlightInitialState;
        private CheckBox _showHighlightCheckbox;
        private ColorButton _foreColor;
        private ColorButton _bgColor;

    }
}
