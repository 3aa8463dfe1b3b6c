/*
 * Converts values between CSS text and .NET types for the CSS editor: colors go to and from hex
 * strings, url(...) values are wrapped and unwrapped, and double quotes are stripped from font
 * family names. Every method is static and stateless, and each returns null or empty input as it
 * is, or as Color.Empty or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CSSEditor
{
    public static class CSSValuesConverter
    {
        #region Converting Css string to .net type

        /// <summary>
        /// Converts Css color string to standart System.Drawing.Color cosntant
        /// </summary>
        /// <param name="cssColor">Css property value which contains color</param>
        /// <returns>color contstant</returns>
        public static Color ToColor(string cssColor)
        {
            // Null or empty input yields Color.Empty. Other strings go to
            // ColorTranslator.FromHtml, which takes forms such as "#rrggbb" or a color name;
            // nothing here catches what it throws.
            Color c = Color.Empty;
            if (!string.IsNullOrEmpty(cssColor))
            {
                c = ColorTranslator.FromHtml(cssColor);
            }
            return c;
        }

        #endregion

        #region Converting .net type to Css string

        /// <summary>
        /// Converts Color to Css string like #000000
        /// </summary>
        /// <param name="color">color to serialize</param>
        /// <returns>string which represents color</returns>
        public static string ToCSSString(Color color)
        {
            // Alpha is dropped. For example, R=10, G=200, B=0 gives "0a", "c8", "00", so the
            // result is "#0ac800", with lowercase hex digits.
            string res;
            string r = GetByteInToHexNumber(color.R);
            string g = GetByteInToHexNumber(color.G);
            string b = GetByteInToHexNumber(color.B);
            res = string.Format("#{0}{1}{2}", r,g,b);
            return res;
        }

        /// <summary>
        /// Converts Color to Css string like #000000
        /// </summary>
        /// <param name="color">color to serialize</param>
        /// <returns>string which represents color</returns>
        public static string ToCSSString(Color? color)
        {
            // A missing color serializes to an empty string rather than a hex value.
            if (color == null)
                return string.Empty;
            return ToCSSString(color.Value);
        }

        /// <summary>
        /// Convert.ToString with base 16 gives one digit for values below 16, so a "0" is added in
        /// front to keep two digits per channel: 5 becomes "05", 255 stays "ff".
        /// </summary>
        private static string GetByteInToHexNumber(byte b)
        {
            string res = Convert.ToString(b, 16);
            if (res.Length == 1)
            {
                res = "0" + res;
            }
            return res;
        }

        #endregion

        #region Converting Css urls and font names

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise "images/a.png" becomes
        /// "url('images/a.png')", using the Uri's string form.
        /// </summary>
        public static string UrlToCssUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return url;
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
            return string.Format("url('{0}')", uri);
        }

        public static string UrlFromCssUrl(string cssUrl)
        {
            string url = cssUrl;
            if (!string.IsNullOrEmpty(url))
            {
                // The prefix and suffix checks ignore case, so "URL(" matches too. Strings not
                // wrapped this way are returned unchanged.
                if (url.StartsWith("url(", true, System.Globalization.CultureInfo.InvariantCulture)
                    && url.EndsWith(")", true, System.Globalization.CultureInfo.InvariantCulture))
                {
                    // Removing three characters drops "url" and keeps the "(". The Trim then
                    // strips every leading and trailing '(', ')' and single quote. So
                    // "url('a.png')" gives "a.png", while double quotes survive: url("a.png")
                    // gives "a.png" still wrapped in its double quotes.
                    url = url.Remove(0, 3);
                    url = url.Trim(new char[] { '(', ')', '\'' });
                }
            }
            return url;
        }


        /// <summary>
        /// Removes every double-quote character, one at a time, so "\"Times New Roman\"" becomes
        /// Times New Roman. Single quotes are left in place.
        /// </summary>
        public static string ClearFontFamilyName(string fontFamilyName)
        {
            if (!string.IsNullOrEmpty(fontFamilyName)) 
            {
                while (fontFamilyName.Contains("\""))
                {
                    fontFamilyName = fontFamilyName.Remove(fontFamilyName.IndexOf("\""), 1);
                }
            }
            return fontFamilyName;
        }
        #endregion

    }
}
