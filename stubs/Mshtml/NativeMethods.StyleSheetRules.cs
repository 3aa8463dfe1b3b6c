// Stand-in for the rules side of the browser's style sheet objects (IHTMLStyleSheet.GetRules and
// GetImports, the rules collection, a rule and its style), which the CSS editor reads a linked sheet
// through. A sheet is read from its file the way the browser does: one rule per selector, @import-ed
// sheets in GetImports, rules inside @media left out, shorthand properties (margin, padding, border...,
// background, font, list-style) expanded into their parts, values read by script name (fontSize,
// styleFloat). Part of the HTML document stand-in in NativeMethods.Html.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Native.Html
{
    internal sealed partial class NativeMethods
    {
        internal interface IHTMLStyleSheetRulesCollection
        {
            int GetLength();
            IHTMLStyleSheetRule Item(int index);
        }

        internal interface IHTMLStyleSheetRule
        {
            string GetSelectorText();
            IHTMLRuleStyle GetStyle();
        }

        internal interface IHTMLRuleStyle
        {
            object GetAttribute(string strAttributeName, int lFlags);
        }

        private class CssSheetList : List<CssSheet>, IHTMLStyleSheetsCollection
        {
            public int GetLength()
            {
                return Count;
            }

            /// <summary>
            /// The index is always converted to a number, so a sheet's name or id string, which the
            /// browser's collection also accepts, is not looked up here, and Convert.ToInt32 throws
            /// on a string that isn't numeric.
            /// </summary>
            public object Item(ref object pvarIndex)
            {
                int index = Convert.ToInt32(pvarIndex);
                return index >= 0 && index < Count ? this[index] : null;
            }
        }

        internal class CssSheet : IHTMLStyleSheet, IHTMLStyleSheetRulesCollection
        {
            // Imports nested deeper than this are dropped, as the browser does with import cycles.
            private const int MaxImportDepth = 4;

            private readonly string _href;
            private readonly CssSheetList _imports = new CssSheetList();
            private string _title = string.Empty;
            private readonly List<CssRule> _rules = new List<CssRule>();

            internal CssSheet(string href, string cssText, int depth)
            {
                _href = href;
                string css = Regex.Replace(cssText ?? string.Empty, @"/\*.*?\*/", " ", RegexOptions.Singleline);
                int pos = 0;
                while (pos < css.Length)
                {
                    int brace = css.IndexOf('{', pos);
                    int semi = css.IndexOf(';', pos);
                    string head = (brace < 0 ? css.Substring(pos) : css.Substring(pos, brace - pos)).Trim();
                    if (head.StartsWith("@") && semi >= 0 && (brace < 0 || semi < brace))
                    {
                        // @import and @charset end at ';'.
                        Match import = Regex.Match(css.Substring(pos, semi - pos), @"^\s*@import\s+(?:url\(\s*)?[""']?([^""')\s]+)", RegexOptions.IgnoreCase);
                        if (import.Success && depth < MaxImportDepth)
                        {
                            string file = import.Groups[1].Value;
                            if (_href != null && !Path.IsPathRooted(file))
                            {
                                file = Path.Combine(Path.GetDirectoryName(_href), file);
                            }
                            _imports.Add(FromFile(file, depth + 1));
                        }
                        pos = semi + 1;
                        continue;
                    }
                    if (brace < 0)
                    {
                        break;
                    }
                    int end = FindBlockEnd(css, brace);
                    string body = css.Substring(brace + 1, Math.Max(0, end - brace - 1));
                    // Rules inside @media and other at-rule blocks aren't in the sheet's rules.
                    if (!head.StartsWith("@"))
                    {
                        CssRuleStyle style = new CssRuleStyle(body);
                        foreach (string selector in head.Split(','))
                        {
                            string text = Regex.Replace(selector.Trim(), @"\s+", " ");
                            if (text.Length > 0)
                            {
                                _rules.Add(new CssRule(text, style));
                            }
                        }
                    }
                    pos = end + 1;
                }
            }

            internal static CssSheet FromFile(string href, int depth)
            {
                if (href.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    href = new Uri(href).LocalPath;
                }
                // A sheet that can't be read is there, with no rules, as in the browser.
                string text = File.Exists(href) ? File.ReadAllText(href) : string.Empty;
                return new CssSheet(Path.GetFullPath(href), text, depth);
            }

            private static int FindBlockEnd(string css, int open)
            {
                int depth = 0;
                for (int i = open; i < css.Length; i++)
                {
                    if (css[i] == '{')
                    {
                        depth++;
                    }
                    else if (css[i] == '}' && --depth == 0)
                    {
                        return i;
                    }
                }
                return css.Length;
            }

            public string GetHref()
            {
                return _href;
            }

            // An imported sheet keeps its address; only a linked one can be pointed elsewhere.
            public void SetHref(string href)
            {
            }

            public string GetTitle()
            {
                return _title;
            }

            public void SetTitle(string title)
            {
                _title = title;
            }

            public IHTMLStyleSheetsCollection GetImports()
            {
                return _imports;
            }

            public IHTMLStyleSheetRulesCollection GetRules()
            {
                return this;
            }

            public int GetLength()
            {
                return _rules.Count;
            }

            public IHTMLStyleSheetRule Item(int index)
            {
                return index >= 0 && index < _rules.Count ? _rules[index] : null;
            }
        }

        private class CssRule : IHTMLStyleSheetRule
        {
            private readonly string _selector;
            private readonly CssRuleStyle _style;

            internal CssRule(string selector, CssRuleStyle style)
            {
                _selector = selector;
                _style = style;
            }

            public string GetSelectorText()
            {
                return _selector;
            }

            public IHTMLRuleStyle GetStyle()
            {
                return _style;
            }
        }

        private class CssRuleStyle : IHTMLRuleStyle
        {
            private static readonly string[] Sides = { "top", "right", "bottom", "left" };

            // Values by CSS name (lower case); later declarations win.
            private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

            internal CssRuleStyle(string declarations)
            {
                foreach (string declaration in declarations.Split(';'))
                {
                    int colon = declaration.IndexOf(':');
                    if (colon <= 0)
                    {
                        continue;
                    }
                    string name = declaration.Substring(0, colon).Trim().ToLowerInvariant();
                    string value = Regex.Replace(declaration.Substring(colon + 1), @"!\s*important", string.Empty, RegexOptions.IgnoreCase).Trim();
                    if (value.Length > 0)
                    {
                        Set(name, value);
                    }
                }
            }

            /// <summary>
            /// lFlags is ignored, and lookups always match the property name case-insensitively,
            /// whereas the browser's getAttribute matches case-sensitively when flag 1 is passed.
            /// </summary>
            public object GetAttribute(string strAttributeName, int lFlags)
            {
                // Script names: fontSize is font-size, styleFloat is float.
                string name = strAttributeName == "styleFloat" ? "float" : Regex.Replace(strAttributeName, "[A-Z]", m => "-" + m.Value.ToLowerInvariant());
                string value;
                if (!_values.TryGetValue(name.ToLowerInvariant(), out value))
                {
                    return name == "z-index" ? (object)0 : null;
                }
                int number;
                if (name == "z-index" && int.TryParse(value, out number))
                {
                    return number;
                }
                return value;
            }

            private void Set(string name, string value)
            {
                string[] parts = Tokens(value);
                switch (name)
                {
                    case "margin":
                    case "padding":
                        SetSides(name + "-{0}", parts);
                        break;
                    case "border-width":
                    case "border-style":
                    case "border-color":
                        SetSides("border-{0}-" + name.Substring(7), parts);
                        break;
                    case "border":
                        foreach (string side in Sides)
                        {
                            SetBorderSide(side, parts);
                        }
                        break;
                    case "border-top":
                    case "border-right":
                    case "border-bottom":
                    case "border-left":
                        SetBorderSide(name.Substring(7), parts);
                        break;
                    case "background":
                        SetBackground(parts);
                        break;
                    case "font":
                        SetFont(value);
                        break;
                    case "list-style":
                        foreach (string part in parts)
                        {
                            if (part.StartsWith("url(", StringComparison.OrdinalIgnoreCase) || part == "none")
                            {
                                _values["list-style-image"] = part;
                            }
                            else if (part == "inside" || part == "outside")
                            {
                                _values["list-style-position"] = part;
                            }
                            else
                            {
                                _values["list-style-type"] = part;
                            }
                        }
                        break;
                    default:
                        _values[name] = value;
                        break;
                }
            }

            // One to four values: top, right, bottom, left, each missing one taken from its opposite.
            private void SetSides(string format, string[] parts)
            {
                if (parts.Length == 0)
                {
                    return;
                }
                string top = parts[0];
                string right = parts.Length > 1 ? parts[1] : top;
                string bottom = parts.Length > 2 ? parts[2] : top;
                string left = parts.Length > 3 ? parts[3] : right;
                _values[string.Format(format, "top")] = top;
                _values[string.Format(format, "right")] = right;
                _values[string.Format(format, "bottom")] = bottom;
                _values[string.Format(format, "left")] = left;
            }

            private void SetBorderSide(string side, string[] parts)
            {
                foreach (string part in parts)
                {
                    string kind = IsBorderStyle(part) ? "style" : IsLength(part) || part == "thin" || part == "medium" || part == "thick" ? "width" : "color";
                    _values["border-" + side + "-" + kind] = part;
                }
            }

            private void SetBackground(string[] parts)
            {
                List<string> position = new List<string>();
                foreach (string part in parts)
                {
                    if (part.StartsWith("url(", StringComparison.OrdinalIgnoreCase) || part == "none")
                    {
                        _values["background-image"] = part;
                    }
                    else if (part.StartsWith("repeat") || part == "no-repeat")
                    {
                        _values["background-repeat"] = part;
                    }
                    else if (part == "scroll" || part == "fixed")
                    {
                        _values["background-attachment"] = part;
                    }
                    else if (IsLength(part) || part == "left" || part == "right" || part == "top" || part == "bottom" || part == "center")
                    {
                        position.Add(part);
                    }
                    else
                    {
                        _values["background-color"] = part;
                    }
                }
                if (position.Count > 0)
                {
                    _values["background-position"] = string.Join(" ", position.ToArray());
                }
            }

            // [style] [variant] [weight] size[/line-height] family
            private void SetFont(string value)
            {
                Match m = Regex.Match(value, @"^\s*((?:(?:italic|oblique|normal|small-caps|bold|bolder|lighter|[1-9]00)\s+)*)([^\s/]+)(?:\s*/\s*(\S+))?\s+(.+)$", RegexOptions.IgnoreCase);
                if (!m.Success)
                {
                    _values["font"] = value;
                    return;
                }
                foreach (string part in Tokens(m.Groups[1].Value))
                {
                    string key = part == "italic" || part == "oblique" ? "font-style" : part == "small-caps" ? "font-variant" : part == "normal" ? null : "font-weight";
                    if (key != null)
                    {
                        _values[key] = part;
                    }
                }
                _values["font-size"] = m.Groups[2].Value;
                if (m.Groups[3].Success)
                {
                    _values["line-height"] = m.Groups[3].Value;
                }
                _values["font-family"] = m.Groups[4].Value.Trim();
            }

            private static bool IsBorderStyle(string part)
            {
                return Array.IndexOf(new string[] { "none", "hidden", "dotted", "dashed", "solid", "double", "groove", "ridge", "inset", "outset" }, part) >= 0;
            }

            private static bool IsLength(string part)
            {
                return Regex.IsMatch(part, @"^[-+]?(\d+|\d*\.\d+)(px|pt|pc|em|ex|in|cm|mm|%)?$", RegexOptions.IgnoreCase);
            }

            // Splits on white space outside parentheses, so url(a b.png) and rgb(1, 2, 3) stay whole.
            private static string[] Tokens(string value)
            {
                List<string> tokens = new List<string>();
                foreach (Match m in Regex.Matches(value, @"(?:[^\s(]+\([^)]*\)|[^\s(]+)+"))
                {
                    tokens.Add(m.Value);
                }
                return tokens.ToArray();
            }
        }
    }
}
