using System;
using System.Drawing;
using System.Windows.Forms;
using CSSEditor.CSSModel;

namespace CSSEditor
{
    /// <summary>
    /// Makes preview images of style rules: the sample text is styled by the rule in a browser
    /// page (RuleStylePreviewGenerator) and the page is drawn to a bitmap. Without a browser
    /// engine the image is null.
    /// </summary>
    internal class RuleStylePreview
    {
        private readonly PreviewType _previewType;
        private WebBrowser _webBrowser;
        private int _previewTextQuantity = 1;
        private string _previewText = Constants.StylePreviewParagraphText;

        public RuleStylePreview(PreviewType previewType)
        {
            _previewType = previewType;
        }

        /// <summary>
        /// How many times the sample text is repeated.
        /// </summary>
        public int PreviewTextQuantity
        {
            get { return _previewTextQuantity; }
            set { _previewTextQuantity = value; }
        }

        public string PreviewText
        {
            get { return _previewText; }
            set { _previewText = value; }
        }

        /// <summary>
        /// The sample styled by the rule (its own tag, else a div); with updateInnerTextByStyleName
        /// the sample text is the style's name.
        /// </summary>
        public Image GetPreviewImage(StyleRule styleRule, bool updateInnerTextByStyleName)
        {
            if (_webBrowser == null)
            {
                _webBrowser = new WebBrowser();
                _webBrowser.ScrollBarsEnabled = false;
            }

            string tag = null;
            string className;
            if (styleRule != null)
            {
                CssParseHelper.ParseStyleRuleSelector(styleRule.SelectorText, out tag, out className);
            }

            HtmlElement htmlElement = RuleStylePreviewGenerator.CreateHtmlElement(_webBrowser, _previewType, _previewText, _previewTextQuantity, tag);
            if (htmlElement == null)
            {
                return null;
            }

            RuleStylePreviewGenerator.UpdateHtmlElement(htmlElement, styleRule, _previewType, updateInnerTextByStyleName);
            return RuleStylePreviewGenerator.GetPreviewImage(htmlElement);
        }
    }

    /// <summary>
    /// Shows the preview image of the style rule being edited.
    /// </summary>
    internal class RuleStylePreviewControl : UserControl
    {
        private readonly PictureBox _pictureBox = new PictureBox();
        private RuleStylePreview _preview;
        private PreviewType _previewType;
        private int _previewTextQuantity = 1;
        private StyleRule _styleRule;

        public RuleStylePreviewControl()
        {
            _pictureBox.Dock = DockStyle.Fill;
            _pictureBox.SizeMode = PictureBoxSizeMode.Normal;
            Controls.Add(_pictureBox);
        }

        public PreviewType PreviewType
        {
            get { return _previewType; }
            set { _previewType = value; _preview = null; }
        }

        public int PreviewTextQuantity
        {
            get { return _previewTextQuantity; }
            set { _previewTextQuantity = value; _preview = null; }
        }

        public StyleRule StyleRule
        {
            get { return _styleRule; }
            set { _styleRule = value; UpdatePreview(); }
        }

        public void UpdatePreview()
        {
            if (_preview == null)
            {
                _preview = new RuleStylePreview(_previewType);
                _preview.PreviewTextQuantity = _previewTextQuantity;
            }
            Image old = _pictureBox.Image;
            _pictureBox.Image = _styleRule != null ? _preview.GetPreviewImage(_styleRule, false) : null;
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
