/*
 * Scores how different two CSS style rules look as an integer: 0 when they match and 100 when
 * every listed property differs fully. The constructor builds a table that pairs 48 property names
 * with a weight and a comparer delegate. Compare reads each property from both rules and turns
 * absence, case-insensitive equality or the comparer's answer into a 0–100 difference. It sums
 * weight × difference and divides by the total weight, so heavy properties such as color or width
 * count far more than z-index. Colors compare by packed ARGB value, lengths by their gap in
 * points, and border styles by small families of similar styles; values a comparer cannot parse
 * fall back to a plain string comparison.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CSSEditor.CSSModel;


namespace CSSEditor
{
    /// <summary>
    /// After construction an instance only reads its tables, so one instance can serve any number
    /// of Compare calls.
    /// </summary>
    class StylePropertyMetrics
    {
        // The class represents a record about CSS style property.
        private class StylePropertyInfo
        {
            #region Fields

            private string _name;
            private int _weight;

            #endregion

            #region Public Properties

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public int Weight
            {
                get { return _weight; }
                set { _weight = value; }
            }

            #endregion

            #region Delegates

            // A delegate for calculating the value of difference between two compared styles.
            // propertyValue1 and propertyValue2 that Calculate should handle are the strings
            // for specified property holding values of two different-style tags, like P and B.
            // The value of  propertyValue1 and propertyValue2, the delegate should use according
            // to the specifics of the exact property. Previously, the type of the value should
            // be determined.
            // As a result, the delegate should return the percentage of difference
            // between the compared styles.
            // This value will be multiplied by the property weight
            // for calculating the resultint coefficient in Compare method.
            public delegate int GetWeight(string propertyValue1, string propertyValue2);

            // The delegate for calculating the difference between two styles.
            public GetWeight Calculate;

            #endregion

            #region Constructors

            public StylePropertyInfo(string name, int weight, GetWeight getWeight)
            {
                _name = name;
                _weight = weight;
                Calculate = getWeight;
            }

            #endregion
        }

        /// <summary>
        /// Filled once in the constructor. Compare only sums over it, so entry order does not
        /// affect the score.
        /// </summary>
        private List<StylePropertyInfo> _properties;
        private int _maxWeight;                 // computed total weight
        

        #region Tables of names

        // Styles that represent a border on three sides and gives the
        // illusion that the edges at all four sides have been beveled.
        private List<string> _borderStyles1 = new List<string>();

        // Styles that give the illusion that the content area has been either embedded or
        // raised from the abstract three-dimensional environment of the user.
        private List<string> _borderStyles2 = new List<string>();

        // Styles defined by dots and dashes.
        private List<string> _borderStyles3 = new List<string>();

        #endregion

        #region Constructors

        public StylePropertyMetrics()
        {
            _properties = new List<StylePropertyInfo>();

            _properties.Add(new StylePropertyInfo("background-color", 90, new StylePropertyInfo.GetWeight(ColorComparer)));
            _properties.Add(new StylePropertyInfo("border-bottom-color", 30, new StylePropertyInfo.GetWeight(ColorComparer)));
            _properties.Add(new StylePropertyInfo("border-left-color", 30, new StylePropertyInfo.GetWeight(ColorComparer)));
            _properties.Add(new StylePropertyInfo("border-right-color", 30, new StylePropertyInfo.GetWeight(ColorComparer)));
            _properties.Add(new StylePropertyInfo("border-top-color", 30, new StylePropertyInfo.GetWeight(ColorComparer)));
            _properties.Add(new StylePropertyInfo("color", 90, new StylePropertyInfo.GetWeight(ColorComparer)));

            _properties.Add(new StylePropertyInfo("border-bottom-width", 50, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("border-left-width", 50, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("border-right-width", 50, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("border-top-width", 50, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("border-bottom-style", 80, new StylePropertyInfo.GetWeight(BorderStyleComparer)));
            _properties.Add(new StylePropertyInfo("border-left-style", 80, new StylePropertyInfo.GetWeight(BorderStyleComparer)));
            _properties.Add(new StylePropertyInfo("border-right-style", 80, new StylePropertyInfo.GetWeight(BorderStyleComparer)));
            _properties.Add(new StylePropertyInfo("border-top-style", 80, new StylePropertyInfo.GetWeight(BorderStyleComparer)));

            _properties.Add(new StylePropertyInfo("bottom", 90, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("left", 90, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("right", 90, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("top", 90, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("margin-bottom", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("margin-left", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("margin-right", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("margin-top", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("padding-bottom", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("padding-left", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("padding-right", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("padding-top", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("height", 90, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("width", 90, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("letter-spacing", 70, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("word-spacing", 60, new StylePropertyInfo.GetWeight(DistanceComparer)));

            _properties.Add(new StylePropertyInfo("display", 80, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("font-family", 50, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("list-style-type", 70, new StylePropertyInfo.GetWeight(StringComparer)));

            _properties.Add(new StylePropertyInfo("background-image", 90, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("background-repeat", 40, new StylePropertyInfo.GetWeight(StringComparer)));

            _properties.Add(new StylePropertyInfo("font-size", 50, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("font-style", 40, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("font-variant", 20, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("font-weight", 30, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("line-height", 30, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("position", 10, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("text-align", 30, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("text-decoration", 10, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("text-indent", 10, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("text-transform", 10, new StylePropertyInfo.GetWeight(StringComparer)));
            _properties.Add(new StylePropertyInfo("z-index", 5, new StylePropertyInfo.GetWeight(StringComparer)));

            _properties.Add(new StylePropertyInfo("backgroundPositionX", 40, new StylePropertyInfo.GetWeight(DistanceComparer)));
            _properties.Add(new StylePropertyInfo("backgroundPositionY", 40, new StylePropertyInfo.GetWeight(DistanceComparer)));

            // Calculate total weight
            _maxWeight = 0;
            for (int i = 0; i < _properties.Count; i++)
            {
                _maxWeight += _properties[i].Weight;
            }
            // Scaling by 100 matches mark, where each term is a weight times a 0–100 difference.
            // With this table the weights sum to 2705, so _maxWeight is 270500, which is the mark
            // when every property differs by 100.
            _maxWeight *= 100;

            // Family lists for BorderStyleComparer; two values from the same family get a partial
            // difference instead of 100.
            _borderStyles1.Add("groove");
            _borderStyles1.Add("ridge");

            _borderStyles2.Add("inset");
            _borderStyles2.Add("outset");

            _borderStyles3.Add("dotted");
            _borderStyles3.Add("dashed");
        }

        #endregion

        /// <summary>
        /// style1 and style2 must be non-null. The integer divisions truncate, so a full difference
        /// in one light property can vanish: z-index alone gives mark 500 and 100 × 500 / 270500 =
        /// 0.
        /// </summary>
        public int Compare(StyleRule style1, StyleRule style2)
        {
            int mark = 0;

            for (int i = 0; i < _properties.Count; i++)
            {
                string propertyName = _properties[i].Name;
                string propertyValue1 = style1.GetPropertyValue(propertyName);
                string propertyValue2 = style2.GetPropertyValue(propertyName);

                int difference;

                if (string.IsNullOrEmpty(propertyValue1) && string.IsNullOrEmpty(propertyValue2))
                {
                    // Strings are equal because neither has the given property
                    difference = 0;
                }
                else if (string.IsNullOrEmpty(propertyValue1) || string.IsNullOrEmpty(propertyValue2))
                {
                    // Maximal difference, because just one of the two strings has the given property.
                    difference = 100;
                }
                else if (string.Compare(propertyValue1, propertyValue2, true) == 0)
                {
                    // Strings are equal
                    difference = 0;
                }
                else
                {
                    // Reached only when both values are present and differ beyond letter case, so
                    // comparers called from here never receive empty input.
                    difference = _properties[i].Calculate(propertyValue1, propertyValue2);
                }

                // Example: rules that differ only in color, with ColorComparer returning 100, give
                // mark 90 × 100 = 9000 and a final score of 100 × 9000 / 270500 = 3.
                mark += _properties[i].Weight * difference;
            }

            // Now c = 100 * d/_maxWeight 
            return Math.Abs(100 * mark / _maxWeight);
        }

        
        #region Comparers

        // Return 100 * |color1 - color2| / max color
        // where color == Color.ToArgb()
        private int ColorComparer(string propertyValue1, string propertyValue2)
        {
            int maxColor;
            Color color1, color2;

            // Black is 0xFF000000 and white 0xFFFFFFFF as ARGB ints, so this distance is 16777215,
            // the full 24-bit RGB range.
            maxColor = Math.Abs(Color.White.ToArgb() - Color.Black.ToArgb());

            // FromHtml resolves named and hex colors. Other values, such as rgb(), are compared
            // as strings.
            try
            {
                color1 = ColorTranslator.FromHtml(propertyValue1);
                color2 = ColorTranslator.FromHtml(propertyValue2);
            }
            catch
            {
                return StringComparer(propertyValue1, propertyValue2);
            }

            // The subtraction is done in long because two ARGB ints can differ by more than an int
            // holds. Math.Min caps differences that involve alpha: 0x00FFFFFF against black
            // differs by 33554431, which is 200 before the cap. The packed value puts red highest,
            // so red against black gives 99 while blue against black gives 0.
            return (int)Math.Min(100, 100L * Math.Abs((long)color1.ToArgb() - color2.ToArgb()) / maxColor);
        }

        #region Distances

        /// <summary>
        /// Converts absolute units to points along a fixed chain, mm → cm → in → pt, with pc → pt
        /// as a separate step. Example: 10mm becomes 1cm, then about 0.394in, then about 28.35pt,
        /// and 2pc becomes 24pt. Any other unit is left unchanged.
        /// </summary>
        private void ConvertToPoints(Number num)
        {
            if (num.Unit == UnitType.mm)
            {
                num.Value /= 10;
                num.Unit = UnitType.cm;
            }
            if (num.Unit == UnitType.cm)
            {
                num.Value /= 2.54;
                num.Unit = UnitType.@in;
            }
            if (num.Unit == UnitType.@in)
            {
                num.Value *= 72;
                num.Unit = UnitType.pt;
            }
            if (num.Unit == UnitType.pc)
            {
                num.Value *= 12;
                num.Unit = UnitType.pt;
            }
        }

        private int LengthComparer(Number num1, Number num2)
        {
            ConvertToPoints(num1);
            ConvertToPoints(num2);

            if (num1.Unit == num2.Unit)
            {
                // With the same unit, the raw gap counts as the percentage, capped at 100 by the
                // Max in the denominator. Examples: 12pt vs 10pt gives 2; 1in vs 1cm (72 vs 28.35)
                // gives 43; 1in vs 72pt gives 0 although the strings differ. Units that still
                // differ after conversion give 100.
                return (int)(100 * Math.Abs(num1.Value - num2.Value) / Math.Max(100, Math.Abs(num1.Value - num2.Value)));
            }
            else
            {
                return 100;
            }
        }

        private int DistanceComparer(string propertyValue1, string propertyValue2)
        {
            // Any exception from parsing or comparing the two values sends them to StringComparer
            // instead.
            try
            {
                Number num1, num2;
                num1 = Number.Parse(propertyValue1);
                num2 = Number.Parse(propertyValue2);
                return LengthComparer(num1, num2);
            }
            catch
            {
                return StringComparer(propertyValue1, propertyValue2);
            }
        }

        #endregion

        /// <summary>
        /// Gives a partial score only for two values from the same family: groove/ridge 30,
        /// dotted/dashed 50, inset/outset 70. Any other pair, including values from different
        /// families, gives 100. Contains is case-sensitive, so Groove vs ridge gives 100.
        /// </summary>
        private int BorderStyleComparer(string propertyValue1, string propertyValue2)
        {
            if (_borderStyles1.Contains(propertyValue1) && _borderStyles1.Contains(propertyValue2))
            {
                return 30;
            }
            if (_borderStyles2.Contains(propertyValue1) && _borderStyles2.Contains(propertyValue2))
            {
                return 70;
            }
            if (_borderStyles3.Contains(propertyValue1) && _borderStyles3.Contains(propertyValue2))
            {
                return 50;
            }
            return 100;
        }

        private int StringComparer(string propertyValue1, string propertyValue2)
        {
            // string.Compare here is culture-sensitive and case-sensitive. The score is 100 times
            // the magnitude of its result, and 0 only when the two strings compare equal.
            return Math.Abs(100 * string.Compare(propertyValue1, propertyValue2));
        }

        #endregion
    }
}
