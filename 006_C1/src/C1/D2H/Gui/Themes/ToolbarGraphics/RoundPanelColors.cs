/*
 * Derives the border, corner and separator colors for a rounded toolbar panel from one main color,
 * plus optional hover and selected colors. Both constructors store their inputs and call
 * InitColors. When IsGradient is false it assigns a fixed gray palette; otherwise every color is
 * derived from the main color by fixed factors. The getters only expose the results.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
    public class RoundPanelColors
    {
        internal const float Darkness = 0.73f;              //after darkening the main color of the ribbon gets this much darker
        internal const float OuterDarkness = 0.94f;         //outer body border is this times darker than inner
        internal const float InnerBrightness = 1.28f;       //inner border is this times brighter than main color
        internal const float InnerCornerDarkness = 0.94f;   //inner corner border is this times darker than inner border
        internal const float CornerBrightness = 1.02f;      //corner border is this times brighter than border
        /// <summary>
        /// Factor applied to OuterBorder to produce OuterCornerBorderDark.
        /// </summary>
        internal const float OuterCornerDarknessDark = 0.97f;
        /// <summary>
        /// Factor applied to InnerBorder to produce OuterCornerBorderLight.
        /// </summary>
        internal const float OuterCornerDarknessLight = 0.99f;

        private Color border;
        private Color innerBorder;
        private Color outerBorder;

        private Color hover;
        private Color selected;

        private Color separatorLeft;
        private Color separatorRight;

        private Color mainColor;
        private Color innerCornerBorder;
        private Color cornerBorder;
        private Color outerCornerBorderLight;
        private Color outerCornerBorderDark;
        private bool isGradient;

        /// <summary>
        /// Leaves Hover and Selected as Color.Empty; in gradient mode RoundPanel then uses its
        /// plain body column for both button strips.
        /// </summary>
        public RoundPanelColors(Color MainColor, bool IsGradient)
        {
            mainColor = MainColor;
            hover = Color.Empty;
            selected = Color.Empty;
            isGradient = IsGradient;
            InitColors();
        }

        public RoundPanelColors(Color MainColor, Color HoverColor, Color SelectedColor, bool IsGradient)
        {
            mainColor = MainColor;
            hover = HoverColor;
            selected = SelectedColor;
            isGradient = IsGradient;
            InitColors();
        }

        /// <summary>
        /// Flat mode ignores the main color, leaves the three outer colors as Color.Empty and
        /// returns early.
        /// </summary>
        private void InitColors()
        {
            if (!isGradient)
            {
                border = Color.FromArgb(185, 185, 185);
                cornerBorder = Color.FromArgb(185, 185, 185);
                innerBorder = Color.FromArgb(237, 237, 237);
                innerCornerBorder = Color.FromArgb(222, 222, 222);
                outerBorder = Color.Empty;
                outerCornerBorderDark = Color.Empty;
                outerCornerBorderLight = Color.Empty;

                separatorLeft = Color.FromArgb(185, 185, 185);
                separatorRight = Color.FromArgb(237, 237, 237);
                return;
            }
            // Every step truncates. With main color (100,150,200), Border is (73,109,146),
            // CornerBorder (74,111,148) and InnerBorder (93,139,186). The main color's alpha
            // carries through to every derived color.
            border = MakeDarker(mainColor, Darkness);
            cornerBorder = MakeBrighter(border, CornerBrightness);
            innerBorder = MakeBrighter(border, InnerBrightness);
            innerCornerBorder = MakeDarker(innerBorder, RoundPanelColors.InnerCornerDarkness);
            outerBorder = MakeDarker(border, RoundPanelColors.OuterDarkness);
            outerCornerBorderDark = MakeDarker(outerBorder, OuterCornerDarknessDark);
            outerCornerBorderLight = MakeDarker(innerBorder, OuterCornerDarknessLight);
            // These use the same formulas as Border and InnerBorder, so the separator pair always
            // equals those two colors.
            separatorLeft = MakeDarker(mainColor, Darkness);
            separatorRight = MakeBrighter(separatorLeft, InnerBrightness);
        }

        public Color OuterBorder
        {
            get { return outerBorder; }
        }
        public Color OuterCornerBorderLight
        {
            get { return outerCornerBorderLight; }
        }
        public Color OuterCornerBorderDark
        {
            get { return outerCornerBorderDark; }
        }

        public Color Border
        {
            get { return border; }
        }
        public Color CornerBorder
        {
            get { return cornerBorder; }
        }
        public Color InnerCornerBorder
        {
            get { return innerCornerBorder; }
        }
        public Color InnerBorder
        {
            get { return innerBorder; }
        }

        public Color Hover
        {
            get { return hover; }
        }
        public Color Selected
        {
            get { return selected; }
        }

        public Color SeparatorLeft
        {
            get { return separatorLeft; }
        }
        public Color SeparatorRight
        {
            get { return separatorRight; }
        }

        public bool IsGradient
        {
            get { return isGradient; }
        }

        /// <summary>
        /// Scales R, G and B by the factor with truncation and keeps alpha; the clamp at 0 only
        /// acts for negative factors.
        /// </summary>
        private Color MakeDarker(Color color, float darkness)
        {
            int alpha = color.A;
            int red = Math.Max((int)(color.R * darkness), 0);
            int green = Math.Max((int)(color.G * darkness), 0);
            int blue = Math.Max((int)(color.B * darkness), 0);
            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Caps each channel at 255, so InnerBrightness 1.28 applied to 220 gives 255 instead of
        /// 281.
        /// </summary>
        private Color MakeBrighter(Color color, float brightness)
        {
            int alpha = color.A;
            int red = Math.Min((int)(color.R * brightness), 255);
            int green = Math.Min((int)(color.G * brightness), 255);
            int blue = Math.Min((int)(color.B * brightness), 255);
            return Color.FromArgb(alpha, red, green, blue);
        }
    }
}
