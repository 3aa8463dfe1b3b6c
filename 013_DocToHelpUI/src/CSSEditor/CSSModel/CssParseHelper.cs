/*
 * Regex-based static helpers that take pieces out of CSS text. They strip comments and collapse
 * whitespace, read the first @import file name and the @charset value, and split one style rule
 * into selector and declaration block. They also split a selector into tag and class, and parse
 * short lengths such as 12px. Two more helpers cut out the text between banner comments marking a
 * generated section and a user-defined section of a stylesheet. Patterns are compiled once into
 * shared static fields, and lookups return null or false when nothing matches.
 */
#region Imports

using System;
using System.Globalization;
using System.Text.RegularExpressions;

#endregion

namespace CSSEditor.CSSModel
{
    internal static class CssParseHelper
    {
        #region Constants and Fields

        private static readonly Regex rxSpaceSymbols =
            new Regex(@"\s+", RegexOptions.Compiled);

        private static readonly Regex rxQuotedStrings =
            new Regex(@""".*?""", RegexOptions.Multiline | RegexOptions.Compiled);


        /// <summary>
        /// The lazy .*? together with Singleline ends each comment at the first closing marker, so
        /// a comment may span lines but two comments are never merged with the code between them.
        /// </summary>
        private static readonly Regex rxMultilineComments =
            new Regex(@"/\*.*?\*/", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static readonly Regex rxCssStyleRule = new Regex(
            @"\s*(?<StyleRule>(?<Selector>[\.\w]+[^\{\r\n\f]*){1}(?:\s)*\{(?<DeclarationBlock>(?:\s*(?:[-A-Za-z]{3,})\s*:\s*(?:[#\w]+);)*)\s*\})\s*",
            RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Anchored to the whole input. The selector is everything before the first opening brace
        /// and the block is everything up to the first closing brace, and only whitespace may
        /// follow. Text holding two rules or a nested brace therefore fails.
        /// </summary>
        private static readonly Regex rxSimpleCssStyleRule =
            new Regex(
                @"^\s*(?<StyleRule>(?<Selector>[^{]+)\{\s*(?<DeclarationBlock>[^}]*)\})\s*$",
                RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Captures everything between the opening generated-content banner and its closing banner.
        /// Because the greedy group runs with Singleline, it stretches to the last closing banner
        /// if more than one appears.
        /// </summary>
        private static readonly Regex rxInheritanceInfoSection = new Regex(
            @"(?:/\*{10,}\s+\*\s+Doc-To-Help style rules\s+\*\s+\*\s+WARNING: Generated content. Do not modify!\s+\*\s+\*{10,}/?\s+)(?<xml>.*)(?:/\*{10,}\s+\*\s+End of Doc-To-Help style rules\s+\*\s+\*{10,}/)",
            RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static readonly Regex rxUserDefinedSection = new Regex(
            @"(?:/\*{10,}\s+\*\s+User-defined CSS rules section\s+\*\s+\*\s+NOTE: Feel free to add your custom styles here\s+\*\s+\*{10,}/?\s+)(?<user>.*)(?:/\*{10,}\s+\*\s+End of user-defined CSS rules section\s+\*\s+\*{10,}/)",
            RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static readonly Regex rxImportRule = new Regex(
            @"^(?:(?:@charset\s+\""\w{5,6}\""\s*;)?\s*(?:@import\s+url\(\""(?<filename>.*?){1}\""\)))",
            RegexOptions.Compiled | RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private static readonly Regex rxCharsetRule =
            new Regex(@"\s*@charset\s+(?<charset>\s*[^\{\r\n\f]*)",
                      RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);


        /// <summary>
        /// The number is limited to 1 to 3 digits with an optional minus sign, so "1234px" does
        /// not match.
        /// </summary>
        private static readonly Regex rxCssLength = new Regex(
            @"(?<css_length>(?<number>(?<!\d)[-]?\d{1,3})(?<unit_identifier>em|ex|px|in|cm|mm|pt|pc|%))",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// An optional # followed by exactly 3 or 6 hex digits, such as #fff or 00FF00; 4 or 5
        /// digits fail.
        /// </summary>
        private static readonly Regex rxHexColor =
            new Regex(@"^(#?([A-Fa-f0-9]){3}(([A-Fa-f0-9]){3})?)$",
                      RegexOptions.Compiled | RegexOptions.CultureInvariant);

        #endregion

        #region Public members

        /// <summary>
        /// Every run of whitespace, line breaks included, becomes one space; leading and trailing
        /// runs are kept as a single space rather than removed.
        /// </summary>
        public static String RemoveRedundantSpaceDelimiters(String text)
        {
            return rxSpaceSymbols.Replace(text, " ");
        }

        public static String RemoveComments(String text)
        {
            if (text == null)
                throw new ArgumentNullException("text");
            return rxMultilineComments.Replace(text, String.Empty);
        }

        public static String GetImportedFileName(String cssText)
        {
            if (cssText == null)
                throw new ArgumentNullException("cssText");

            String fileName = null;
            // Only the first match is used, so any later @import in the text is ignored.
            Match m = rxImportRule.Match(cssText);
            if (m != null && m.Success)
            {
                if (m.Groups["filename"].Success)
                {
                    fileName = m.Groups["filename"].Value.Trim();
                }
            }

            return fileName;
        }

        public static String GetCharset(String cssText)
        {
            if (cssText == null)
                throw new ArgumentNullException("cssText");

            String charset = null;
            Match m = rxCharsetRule.Match(cssText);
            if (m != null && m.Success)
            {
                if (m.Groups["charset"].Success)
                {
                    // For @charset "utf-8"; the spaces, quotes and semicolon are trimmed from both
                    // ends, leaving utf-8.
                    charset = m.Groups["charset"].Value.Trim(new []{' ', '\'', '"', ';'});
                }
            }
            return charset;
        }


        public static bool ParseStyleRuleSelector(String selector, out String tag, out String styleClassName)
        {
            if (selector == null)
                throw new ArgumentNullException("selector");
            if (selector == String.Empty)
                throw new ArgumentOutOfRangeException("selector", selector, "The argument should not be an empty string.");

            tag = null;
            styleClassName = null;
            bool bRet = false;

            // Id selectors such as #main are returned whole as the class name, with no tag.
            if (selector.StartsWith("#"))
            {
                styleClassName = selector;
                bRet = true;
            }
            else
            {
                // p.note gives tag p and class note, and .note gives no tag and class note.
                // div.a.b has three parts and returns false with both outputs null.
                String[] parts = selector.Split('.');
                int partCount = parts.Length;
                if (partCount == 1)
                {
                    tag = parts[0];
                    bRet = true;
                }
                else if (partCount == 2)
                {
                    tag = String.IsNullOrEmpty(parts[0]) ? null : parts[0];
                    styleClassName = parts[1];
                    bRet = true;
                }
            }

            return bRet;
        }

        public static bool ParseStyleRule(String cssStyleRuleText, out String selectorText, out String styleDeclarationBlockText)
        {
            if (cssStyleRuleText == null)
                throw new ArgumentNullException("cssStyleRuleText");

            // Comments are removed first so that braces inside a comment cannot shift where the
            // selector and the block are split.
            String cssText = RemoveComments(cssStyleRuleText).Trim();

            bool bRes = false;
            selectorText = null;
            styleDeclarationBlockText = null;
            Match m = rxSimpleCssStyleRule.Match(cssText);
            if (m != null && m.Success)
            {
                if (m.Groups["StyleRule"].Success &&
                    m.Groups["Selector"].Success &&
                    m.Groups["DeclarationBlock"].Success &&
                    m.Groups["StyleRule"].Captures.Count == 1)
                {
                    selectorText = m.Groups["Selector"].Value.Trim();
                    styleDeclarationBlockText = m.Groups["DeclarationBlock"].Value.Trim();
                    bRes = true;
                }
            }

            return bRes;
        }

        public static bool ParseCssLength(String text, out int number, out String unitIdentifier)
        {
            if (text == null)
                throw new ArgumentNullException("text");

            number = 0;
            unitIdentifier = null;
            bool bRes = false;

            // Only the first match is parsed, and text around the length is allowed. For example,
            // margin:-12PX gives -12 and px, because the unit is lowercased.
            Match m = rxCssLength.Match(text);
            if (m != null && m.Success)
            {
                if (m.Groups["css_length"].Success &&
                    m.Groups["number"].Success &&
                    m.Groups["unit_identifier"].Success &&
                    m.Groups["css_length"].Captures.Count == 1)
                {
                    unitIdentifier = m.Groups["unit_identifier"].Value.Trim().ToLower();
                    String strNum = m.Groups["number"].Value.Trim();

                    // The sign is already part of the captured number, so AllowLeadingSign is the
                    // only style needed, and at most three digits cannot overflow.
                    bRes = Int32.TryParse(strNum, NumberStyles.AllowLeadingSign, null, out number);
                }
            }

            return bRes;
        }

        public static String GetXmlSection(String text)
        {
            // Returns the trimmed text between the generated-section banners, or null when either
            // banner is absent or worded differently.
            Match m = rxInheritanceInfoSection.Match(text);
            if (m != null && m.Success)
            {
                if (m.Groups["xml"].Success)
                {
                    return m.Groups["xml"].Value.Trim();
                }
            }
            return null;
        }

        public static String GetUserDefinedSection(String text)
        {
            // Works like GetXmlSection but uses the banners of the user-defined section.
            Match m = rxUserDefinedSection.Match(text);
            if (m != null && m.Success)
            {
                if (m.Groups["user"].Success)
                {
                    return m.Groups["user"].Value.Trim();
                }
            }
            return null;
        }

        public static bool IsSelectorTextValid(String selectorText)
        {
            return true;
        }

        public static bool IsHexColor(String str)
        {
            return rxHexColor.IsMatch(str);
        }

        #endregion

        #region Local class helpers functions
        internal static bool IsNumeric(string inputString)
        {
            try
            {
                double result;
                // NumberStyles.Any with the current culture also accepts thousands separators,
                // currency symbols, parentheses and exponents, so text such as 1,000 counts as
                // numeric under a culture that uses a comma for grouping.
                return double.TryParse(inputString, NumberStyles.Any, NumberFormatInfo.CurrentInfo, out result);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
        internal static bool IsValidInt32(string inputString)
        {
            try
            {
                // Convert.ToInt32 returns 0 for null, so a null input counts as valid;
                // out-of-range or non-numeric text is caught and reported as false.
                Convert.ToInt32(inputString);
                return true;
            }
            catch (ArgumentException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (FormatException)
            {
            }
            return false;
        }
        #endregion

        #region Misc functions

        internal static void DumpRefs(string inputString)
        {
            Regex r = new Regex("ref\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))",
                RegexOptions.Compiled
                | RegexOptions.IgnoreCase
                );
            for (Match match = r.Match(inputString); match.Success; match = match.NextMatch())
            {
            }
        }
        #endregion
    }
}
