/*
 * Builds a small HTML page in a WebBrowser to preview a CSS style rule, applies the rule to one
 * target element, and can draw the page into a bitmap. The calls go in order. First,
 * CreateHtmlElement clears the browser to about:blank, sets its width, adds sample text around a
 * target element and returns that element. Next, UpdateHtmlElement takes that element and the same
 * PreviewType and writes the rule's CSS into its inline style. Last, GetPreviewImage renders the
 * whole body at its scroll size. The browser's document is the only shared state, and each
 * CreateHtmlElement call discards the previous preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using CSSEditor.CSSModel.DOM;
using CSSEditor.CSSModel;
using C1.D2H.NetHelp.Search;

namespace CSSEditor
{
    internal static class RuleStylePreviewGenerator
    {
        /// <summary>
        /// These properties are copied for a single-line preview. Layout properties such as margin,
        /// padding, line-height, text-align and display are left out, so a one-line sample keeps
        /// its fixed row layout whatever the rule sets.
        /// </summary>
        private static readonly string[] singleLineStyleProperties = new string[]
        {
            "font-family", "font-size",
            "font-style", "font-variant", "font-weight",
            "text-decoration", "text-transform",
            "letter-spacing", "color",

            "background-color", "background-image",

            "border-top-color", "border-bottom-color", "border-left-color", "border-right-color",
            "border-top-style", "border-bottom-style", "border-left-style", "border-right-style",
            "border-top-width", "border-bottom-width", "border-left-width", "border-right-width",
        };

        /// <summary>
        /// Lets CreateHtmlElement pass a parameterless anonymous method to Control.Invoke and get
        /// its HtmlElement back as an object.
        /// </summary>
        private delegate object GenericResultProducerDelegate();

        public static HtmlElement CreateHtmlElement(WebBrowser webBrowser, PreviewType previewType, int previewTextQuantity, string htmlElementTag)
        {
            return RuleStylePreviewGenerator.CreateHtmlElement(webBrowser, previewType, Constants.StylePreviewParagraphText, previewTextQuantity, htmlElementTag);
        }
        /// <summary>
        /// Preconditions: webBrowser must not be null, and previewText must not be null because its
        /// Length sizes the buffer. previewTextQuantity must not be negative, since a negative
        /// capacity makes StringBuilder throw ArgumentOutOfRangeException; zero gives empty sample
        /// blocks. A null or empty tag falls back to div.
        /// </summary>
        public static HtmlElement CreateHtmlElement(WebBrowser webBrowser, PreviewType previewType, string previewText, int previewTextQuantity, string htmlElementTag)
        {
            if (webBrowser == null)
                throw new ArgumentNullException("webBrowser");
            if (string.IsNullOrEmpty(htmlElementTag))
                htmlElementTag = "div";

            // WinForms controls must be used on the thread that created them, so a call from
            // another thread reruns this method there through Invoke. Invoke blocks until the
            // element is returned.
            if (webBrowser.InvokeRequired)
            {
                RuleStylePreviewGenerator.GenericResultProducerDelegate genericInvoker = delegate()
                {
                    return RuleStylePreviewGenerator.CreateHtmlElement(webBrowser, previewType, previewText, previewTextQuantity, htmlElementTag);
                };
                return (HtmlElement)webBrowser.Invoke(genericInvoker);
            }

            // The capacity is exact: for example, 45 characters × 6 gives 270.
            StringBuilder sb = new StringBuilder(previewText.Length * previewTextQuantity);
            for (int counter = 0; counter < previewTextQuantity; counter++)
            {
                sb.Append(previewText);
            }
            string fullPreviewText = sb.ToString();

            HtmlElement htmlElementResult = null;
            // Navigating to about:blank replaces any earlier preview, so elements from a previous
            // call are no longer in the document.
            RuleStylePreviewGenerator.NavigateBlank(webBrowser);
            // The fixed 800-pixel width sets where paragraph text wraps. That in turn sets the
            // width and height that GetPreviewImage later reads from the body's scroll rectangle.
            webBrowser.Width = 800;
            // When no document is available, nothing is built, the preview type is not checked,
            // and null is returned.
            if (webBrowser.Document != null)
            {
                switch (previewType)
                {
                    case PreviewType.SingleLine:
                        HtmlElement htmlElement = webBrowser.Document.CreateElement(htmlElementTag);
                        htmlElement.InnerText = fullPreviewText;
                        webBrowser.Document.Body.AppendChild(htmlElement);
                        htmlElementResult = htmlElement;
                        break;
                    // The target sits between two gray copies of the same text, so the preview
                    // shows the style against surrounding plain text. The middle element is the
                    // one returned.
                    case PreviewType.Paragraph:
                        string grayStyleString = "color: gray;";
                        HtmlElement htmlElement2 = webBrowser.Document.CreateElement("div");
                        htmlElement2.InnerText = fullPreviewText;
                        htmlElement2.Style = grayStyleString;
                        webBrowser.Document.Body.AppendChild(htmlElement2);

                        htmlElement2 = webBrowser.Document.CreateElement(htmlElementTag);
                        htmlElement2.InnerText = fullPreviewText;
                        webBrowser.Document.Body.AppendChild(htmlElement2);
                        htmlElementResult = htmlElement2;

                        htmlElement2 = webBrowser.Document.CreateElement("div");
                        htmlElement2.InnerText = fullPreviewText;
                        htmlElement2.Style = grayStyleString;
                        webBrowser.Document.Body.AppendChild(htmlElement2);
                        break;
                    // The returned element is the ul, not its items; for this type,
                    // UpdateHtmlElement styles the ul's children. Each of the three items holds
                    // one copy of StylePreviewParagraphText, whatever previewText and count were
                    // passed. The gray blocks before and after use the full repeated text.
                    case PreviewType.List:
                        string grayStyleString2 = "color: gray;";

                        HtmlElement htmlElement3 = webBrowser.Document.CreateElement("div");
                        htmlElement3.InnerText = fullPreviewText;
                        htmlElement3.Style = grayStyleString2;
                        webBrowser.Document.Body.AppendChild(htmlElement3);

                        htmlElement3 = webBrowser.Document.CreateElement("ul");
                        HtmlElement htmlElementListItem = webBrowser.Document.CreateElement("li");
                        htmlElement3.AppendChild(htmlElementListItem);
                        htmlElementListItem.InnerText = Constants.StylePreviewParagraphText;

                        htmlElementListItem = webBrowser.Document.CreateElement("li");
                        htmlElement3.AppendChild(htmlElementListItem);
                        htmlElementListItem.InnerText = Constants.StylePreviewParagraphText;

                        htmlElementListItem = webBrowser.Document.CreateElement("li");
                        htmlElement3.AppendChild(htmlElementListItem);
                        htmlElementListItem.InnerText = Constants.StylePreviewParagraphText;

                        webBrowser.Document.Body.AppendChild(htmlElement3);
                        htmlElementResult = htmlElement3;

                        HtmlElement htmlElement4 = webBrowser.Document.CreateElement("div");
                        htmlElement4.InnerText = fullPreviewText;
                        htmlElement4.Style = grayStyleString2;
                        webBrowser.Document.Body.AppendChild(htmlElement4);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("previewType");
                }
                // With no body margin, the rendered image starts at the content's edge.
                webBrowser.Document.Body.Style = "margin:0px";
            }
            return htmlElementResult;
        }
        /// <summary>
        /// Pass the element that CreateHtmlElement returned for the same previewType: for List the
        /// rule is written to each child, and for the other types to the element itself. A null
        /// rule clears the inline style. The rule's Style must be a StyleDeclaration, because its
        /// display property is read and set directly.
        /// </summary>
        public static void UpdateHtmlElement(HtmlElement htmlElement, StyleRule styleRule, PreviewType previewType, bool updateInnerTextByStyleName)
        {
            if (htmlElement == null)
                throw new ArgumentNullException("htmlElement");

            if (styleRule != null)
            {
                StyleDeclaration styleDeclaration = styleRule.Style as StyleDeclaration;

                // display is set to run-in while the CSS text is read and then put back. As a
                // result, the Paragraph and List previews get display: run-in whatever the rule
                // declares, and the rule ends with its earlier display value.
                string previousDisplayValue = styleDeclaration.GetPropertyValue("display");
                styleDeclaration.SetProperty("display", "run-in", false);

                StyleRule styleRucleFraction;
                switch (previewType)
                {
                    case PreviewType.SingleLine:
                        // Only the properties in singleLineStyleProperties reach the element. They
                        // follow the fixed prefix, which keeps the text on one full-width line.
                        styleRucleFraction = GetStyleRuleFractionCopy(styleRule, singleLineStyleProperties);
                        htmlElement.Style = "white-space: nowrap; width: 100%; vertical-align:middle;" + styleRucleFraction.Style.CssText;
                        break;
                    case PreviewType.Paragraph:
                        htmlElement.Style = styleRule.Style.CssText;
                        break;
                    case PreviewType.List:
                        foreach (HtmlElement listItemElement in htmlElement.Children)
                        {
                            listItemElement.Style = styleRule.Style.CssText;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("previewType");
                }
                // Replaces the element's text with the rule's display string, so the sample shows
                // the style's name instead of the sample sentence.
                if (updateInnerTextByStyleName)
                    htmlElement.InnerText = styleRule.GetDisplayString();

                styleDeclaration.SetProperty("display", previousDisplayValue, false);
            }
            else
            {
                htmlElement.Style = string.Empty;
            }
        }

        /// <summary>
        /// Returns a new StyleRule with the same selector and StyleType that holds only the named
        /// properties. Each property is set to whatever GetPropertyValue reports for the source
        /// rule. Nothing is copied, and null is returned, when the rule is not a StyleRule or its
        /// Style is not a StyleDeclaration.
        /// </summary>
        static StyleRule GetStyleRuleFractionCopy(ICssStyleRule styleRule, params string[] propertyNames)
        {
            if (styleRule == null)
                throw new ArgumentNullException("styleRule");
            if (propertyNames == null)
                throw new ArgumentNullException("propertyNames");

            StyleRule resultStyleRuleFraction = null;
            StyleRule styleRuleStyleOwnerImpl = styleRule as StyleRule;
            StyleDeclaration selectedRuleStyle = styleRule.Style as StyleDeclaration;
            if (selectedRuleStyle != null && styleRuleStyleOwnerImpl != null)
            {
                resultStyleRuleFraction = new StyleRule(styleRule.SelectorText, null, null, styleRuleStyleOwnerImpl.StyleType);

                foreach (string propertyName in propertyNames)
                {
                    string value = styleRuleStyleOwnerImpl.GetPropertyValue(propertyName);
                    resultStyleRuleFraction.Style.SetProperty(propertyName, value, null);
                }
            }
            return resultStyleRuleFraction;
        }

        public static void Navigate(string url, WebBrowser webBrowser)
        {
            // Passing the string through Uri gives the browser a canonical absolute URL. A
            // relative or malformed string throws UriFormatException here, before any navigation.
            Uri uri = new Uri(url);
            url = uri.ToString();
            webBrowser.Navigate(url);
            HTMLDocument.IsHTMLDocumentLoaded(webBrowser);
        }
        public static void NavigateBlank(WebBrowser webBrowser)
        {
            RuleStylePreviewGenerator.Navigate(Constants.AboutBlank, webBrowser);
        }

        /// <summary>
        /// Returns null when the element, its document or its body is missing, or when the body's
        /// DOM element does not expose IHTMLElementRender.
        /// </summary>
        public static Image GetPreviewImage(HtmlElement htmlElement)
        {
            Image image = null;
            if (htmlElement != null && htmlElement.Document != null && htmlElement.Document.Body != null)
            {
                HtmlElement htmlElementBody = htmlElement.Document.Body;
                IHTMLElementRender htmlDocRenderer = htmlElementBody.DomElement as IHTMLElementRender;
                if (htmlDocRenderer != null)
                {
                    // The bitmap takes the body's full scroll size; after CreateHtmlElement, for
                    // example, it is as wide as the 800-pixel browser and as tall as the sample
                    // text.
                    System.Drawing.Rectangle scrollRect = htmlElementBody.ScrollRectangle;
                    int width = scrollRect.Width;
                    int height = htmlElementBody.ScrollRectangle.Height;
                    try
                    {
                        // If this constructor throws, for example on a zero width or height, the
                        // general catch below leaves image null. If drawing fails after the
                        // constructor succeeds, the bitmap is returned as created, without the
                        // page.
                        image = new Bitmap(width, height);

                        using (Graphics g = Graphics.FromImage(image))
                        {
                            // The page is drawn straight onto the bitmap's device context while
                            // the Graphics object is alive; the using block disposes it
                            // afterwards.
                            System.IntPtr bitmapHdc = g.GetHdc();
                            htmlDocRenderer.SetDocumentPrinter("DISPLAY", bitmapHdc);
                            htmlDocRenderer.DrawToDC(bitmapHdc);
                        }
                    }
                    catch (ExecutionEngineException)
                    {
                        // These three exception types are passed on rather than swallowed by the
                        // general catch below.
                        throw;
                    }
                    catch (InvalidProgramException)
                    {
                        throw;
                    }
                    catch (OutOfMemoryException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // Any exception that may occur drawing is ignored to avoid showing any kind of dialogs during application execution.
                    }
                }
            }
            return image;
        }
    }
}
