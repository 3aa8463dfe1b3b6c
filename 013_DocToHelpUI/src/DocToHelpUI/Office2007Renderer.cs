/*
 * Supplies a ToolStrip renderer with a fixed color scheme, plus helpers that paint navigation
 * labels, grips and plain labels in the same style. The abstract base keeps four scheme colors
 * that the constructor sets once. Subclasses pass their own colors and override the two virtual
 * methods that choose gradient start and end colors for the pressed and selected states. Every
 * gradient brush comes from GetBackgroundBrush, which asks those virtual methods for its colors,
 * so overrides reach both the ToolStrip hooks and the helpers. Each helper returns a new brush the
 * caller disposes, while the border pen (per instance) and the blend (static) are cached and
 * shared.
 */
namespace DocToHelpUI
{
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;

  public abstract class Office2007Renderer : ToolStripProfessionalRenderer
  {
    #region constructor

    /// <summary>
    /// The constructor is internal, so only code in this assembly can derive from the class.
    /// RoundedEdges is turned off so the base renderer does not round strip corners.
    /// </summary>
    internal Office2007Renderer(Color backColor, Color foreColor, Color itemGradientBegin, Color itemGradientEnd)
    {
      RoundedEdges = false;
      _backColor = backColor;
      _foreColor = foreColor;
      _itemGradientBegin = itemGradientBegin;
      _itemGradientEnd = itemGradientEnd;
    }

    #endregion

    #region utility methods

    public Brush GetSolidBrushItem(Rectangle r, bool pressed, bool selected)
    {
      // An unpressed, unselected item gets a flat fill of the gradient end color. Any other state
      // falls through to the blended vertical gradient.
      if (!pressed && !selected)
        return new SolidBrush(_itemGradientEnd);
      else
        return GetBackgroundBrushItem(r, pressed, selected);
    }

    public Brush GetBackgroundBrushItem(Rectangle r, bool pressed, bool selected)
    {
      return GetBackgroundBrush(r, pressed, selected, true);
    }

    /// <summary>
    /// Grips and headers use the plain two-stop vertical gradient of the unpressed, unselected
    /// colors, without the blend applied to items.
    /// </summary>
    public Brush GetBackgroundBrushGrip(Rectangle r)
    {
      return GetBackgroundBrush(r, false, false, false);
    }

    public Brush GetBackgroundBrushHeader(Rectangle r)
    {
      return GetBackgroundBrush(r, false, false, false);
    }

    public Brush GetBackgroundWorkArea(Rectangle r)
    {
      Color colorStart = _itemGradientEnd;
      Color colorEnd = _foreColor;
      // ForwardDiagonal runs from the upper left to the lower right, so the area shades from the
      // gradient end color toward the fore color.
      LinearGradientBrush brush = new LinearGradientBrush(r, colorStart, colorEnd, LinearGradientMode.ForwardDiagonal);
      return brush;
    }

    public Brush GetBackgroundGradientBrush(Rectangle r)
    {
      Color colorStart = _itemGradientBegin;
      Color colorEnd = _itemGradientEnd;
      LinearGradientBrush brush = new LinearGradientBrush(r, colorStart, colorEnd, LinearGradientMode.Vertical);
      return brush;
    }

    public Color GetForeColor()
    {
      return _foreColor;
    }

    public Color GetBackColor()
    {
      return _backColor;
    }

    public Pen GetBorderPen()
    {
      // The pen is rebuilt only when none exists or its color differs from the fore color. Callers
      // must not dispose it, because the same instance is handed out again.
      if (_borderPen == null || _borderPen.Color != _foreColor)
        _borderPen = new Pen(_foreColor);
      return _borderPen;
    }

    public void RenderNavigationLabel(Graphics g, Control label, bool pressed, bool selected)
    {
      RenderNavigationLabel(g, label, null, pressed, selected);
    }

    /// <summary>
    /// Paints a gradient panel with a bottom border line, then draws the title at the left padding,
    /// vertically centered. When label2 has text, it is drawn right-aligned with its bottom
    /// matching the title's bottom.
    /// </summary>
    public void RenderNavigationLabel(Graphics g, Control label, Control label2, bool pressed, bool selected)
    {
      Point p;
      Rectangle r = label.ClientRectangle;

      if (r.Width == 0 || r.Height == 0)
        return;

      using (Brush brush = GetBackgroundBrushItem(r, pressed, selected))
      {
        g.FillRectangle(brush, r);
        // r.Bottom is Y + Height, one row past the client area, so shrinking the height first puts
        // the border on the last visible row.
        r.Height -= 1;
        g.DrawLine(GetBorderPen(), r.X, r.Bottom, r.Right, r.Bottom);
      }

      // Integer division: a height of 24 with a font height of 13 gives y = (24 - 13) / 2 = 5.
      p = new Point(label.Padding.Left, (label.Height - label.Font.Height) / 2);
      Color titleColor;
      // Disabled labels use gray text. Pressed or selected ones use black on the highlight
      // gradient, and the rest use the scheme's fore color.
      if (!label.Enabled)
      {
        titleColor = SystemColors.GrayText;
      }
      else
      {
        if ( pressed || selected )
        {
          titleColor = Color.Black;
        }
        else
        {
          titleColor = _foreColor;
        }
      }

      TextRenderer.DrawText(g, label.Text, label.Font, p, titleColor);
      if (label2 != null && !string.IsNullOrEmpty(label2.Text))
      {
        Size titleSize = TextRenderer.MeasureText(label.Text, label.Font);
        Size label2Size = TextRenderer.MeasureText(label2.Text, label2.Font);
        // With a label width of 200, right padding of 4 and a label2 width of 50, X = 146. Y lifts
        // label2 so both texts end on the same baseline, one pixel higher.
        Point p2 = new Point(label.Width - label2Size.Width - label.Padding.Right,
                       p.Y + titleSize.Height - label2Size.Height - 1);
        // If the title reaches past that point, label2 moves to one pixel after the title's end,
        // even if that runs past the right edge.
        if (p.X + titleSize.Width > p2.X)
          p2.X = p.X + titleSize.Width + 1;
        TextRenderer.DrawText(g, label2.Text, label2.Font, p2, titleColor);
      }
    }

    public void RenderNavigationGrip(Graphics g, Rectangle r, bool horizontal, bool gripImage)
    {
      using (Brush brush = GetBackgroundBrushGrip(r))
      {
        g.FillRectangle(brush, r);
      }

      if (gripImage)
      {
        Image gripG = horizontal ? DocToHelpUI.Properties.Resources.GripH : DocToHelpUI.Properties.Resources.GripV;
        Point p = Point.Empty;
        // Centers the image with a one-pixel offset: bounds 10 wide and an image 4 wide give X =
        // r.X + 3 + 1.
        p.X = r.X + (r.Width - gripG.Width) / 2 + 1;
        p.Y = r.Y + (r.Height - gripG.Height) / 2 + 1;
        g.DrawImage(gripG, p);
      }
    }

    public void RenderLabel(Graphics g, Control label, bool capsule, bool pressed, bool selected)
    {
      // Shrinking by one keeps DrawRectangle's right and bottom edges inside the client area. Text
      // here uses the label's own ForeColor, unlike the navigation label.
      Rectangle r = label.ClientRectangle;
      r.Width -= 1;
      r.Height -= 1;

      Pen pen = GetBorderPen();
      Brush brush = GetBackgroundBrushItem(r, pressed, selected);

      if (capsule)
      {
        RectangleF rr = GetRectangleF(r);
        GraphicsPath path = GetCapsule(rr);
        // Antialiasing stays switched on in the caller's Graphics after this call.
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.FillPath(brush, path);
        g.DrawPath(pen, path);
      }
      else
      {
        g.FillRectangle(brush, r);
        g.DrawRectangle(pen, r);
      }

      Point p = new Point(label.Padding.Left, (label.Height - label.Font.Height) / 2);
      TextRenderer.DrawText(g, label.Text, label.Font, p, label.ForeColor);
    }

    #endregion

    #region render methods

    /// <summary>
    /// Left empty so no strip gets a border.
    /// </summary>
    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
    {
    }

    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
      // Vertical strips get the blended gradient. Horizontal strips get a flat fill, because
      // GetSolidBrushItem returns a solid brush when neither flag is set.
      if (e.ToolStrip.Orientation == Orientation.Vertical)
      {
        Rectangle r = e.AffectedBounds;
        using (Brush brush = GetBackgroundBrush(r, false, false, true))
        {
          e.Graphics.FillRectangle(brush, r);
        }
      }
      else
      {
        Rectangle r = e.AffectedBounds;
        using (Brush brush = GetSolidBrushItem(r, false, false))
        {
          e.Graphics.FillRectangle(brush, r);
        }
      }
    }

    /// <summary>
    /// Visible grips are always drawn as a plain background, without the grip image (Mono asks for
    /// hidden ones too, with empty bounds).
    /// </summary>
    protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
    {
      if (e.GripStyle == ToolStripGripStyle.Visible)
        RenderNavigationGrip(e.Graphics, e.GripBounds, true, false);
    }

    protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
    {
      OnRenderItemBackground(e);
    }

    protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
    {
      // Only ToolStripButton items count as pressed here, and a Checked button counts as pressed
      // too, so toggled buttons keep their highlight.
      ToolStripButton item = e.Item as ToolStripButton;
      bool pressed = item != null && (item.Pressed || item.Checked);
      bool selected = e.Item.Selected;

      Graphics g = e.Graphics;
      // The rectangle starts at the origin, so drawing is relative to the item's own bounds rather
      // than to the strip.
      Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
      // In vertical strips every item is filled and separated by a line along its top. In
      // horizontal strips only pressed or selected items are painted, so the others show the strip
      // background.
      if (e.ToolStrip.Orientation == Orientation.Vertical)
      {
        using (Brush brush = GetBackgroundBrushItem(r, pressed, selected))
        {
          g.FillRectangle(brush, r);
        }

        g.DrawLine(GetBorderPen(), r.X, r.Y, r.Right, r.Y);
      }
      else
      {
        if (pressed || selected)
        {
          using (Brush brush = GetSolidBrushItem(r, pressed, selected))
          {
            g.FillRectangle(brush, r);
          }

          r.Width -= 1;
          r.Height -= 1;
          g.DrawRectangle(GetBorderPen(), r);
        }
      }
    }

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
      ToolStripButton item = e.Item as ToolStripButton;
      // Items whose Tag is the string "dont render" keep the text color already in the event. Any
      // other tag, including null, gets black when highlighted and the fore color otherwise.
      if(!((e.Item.Tag as String) == ("dont render"))) 
      {
          e.TextColor = e.Item.Selected || e.Item.Pressed || (item != null && item.Checked) ?
              Color.Black : GetForeColor();
      }
      base.OnRenderItemText(e);
    }

    #endregion

    #region internals

    /// <summary>
    /// The checks run in order: both flags, then selected only, then pressed only, then the
    /// scheme's own color. Subclasses override this to change the highlight colors.
    /// </summary>
    protected virtual Color GetItemGradientBegin(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(254, 207, 98);

      if (selected)
        return Color.FromArgb(255, 215, 103);

      if (pressed)
        return Color.FromArgb(255, 214, 124);

      return _itemGradientBegin;
    }

    protected virtual Color GetItemGradientEnd(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(251, 140, 61);

      if (selected)
        return Color.FromArgb(255, 229, 155);

      if (pressed)
        return Color.FromArgb(255, 171, 64);

      return _itemGradientEnd;
    }

    private Brush GetBackgroundBrush(Rectangle r, bool pressed, bool selected, bool blended)
    {
      // An empty or inverted rectangle makes LinearGradientBrush throw, so a new transparent brush
      // is returned instead; callers own and dispose it like any other result.
      if (r.Width < 1 || r.Height < 1)
        return new SolidBrush(Color.Transparent);

      Color colorStart = GetItemGradientBegin(pressed, selected);
      Color colorEnd = GetItemGradientEnd(pressed, selected);
      LinearGradientBrush brush = new LinearGradientBrush(r, colorStart, colorEnd, LinearGradientMode.Vertical);
      // The blend keeps the color near the start color up to 40% of the height, jumps almost fully
      // to the end color at 42%, and eases back to 20% at the bottom, giving a sharp band across
      // the middle. It is static, so all instances share one Blend.
      if (blended)
      {
        if (_blend == null)
        {
          _blend = new Blend();
          _blend.Positions = new float[] { 0.0f, 0.4f, 0.42f, 1.0f };
          _blend.Factors = new float[] { 0.0f, 0.11f, 1.0f, 0.2f };
        }
        brush.Blend = _blend;
      }
      return brush;
    }

    #endregion

    RectangleF GetRectangleF(Rectangle rectangle)
    {
      return new RectangleF(Convert.ToSingle(rectangle.X),
                            Convert.ToSingle(rectangle.Y),
                            Convert.ToSingle(rectangle.Width),
                            Convert.ToSingle(rectangle.Height));
    }

    /// <summary>
    /// A wide rectangle gets half circles at the left and right, joined by straight top and bottom
    /// edges. A tall one gets half circles at the top and bottom, and a square becomes a circle.
    /// Width 100 and height 20 give a diameter of 20, with the right arc at X + 80. Any exception
    /// falls back to an ellipse, and the figure is closed in every case so the arcs join.
    /// </summary>
    GraphicsPath GetCapsule(RectangleF rectangle)
    {
      float diameter;
      RectangleF arc;
      GraphicsPath path = new GraphicsPath();
      try
      {
        if (rectangle.Width > rectangle.Height)
        {
          diameter = rectangle.Height;
          SizeF sizeF = new SizeF(diameter, diameter);
          arc = new RectangleF(rectangle.Location, sizeF);
          path.AddArc(arc, 90, 180);
          arc.X = rectangle.Right - diameter;
          path.AddArc(arc, 270, 180);
        }
        else if (rectangle.Width < rectangle.Height)
        {
          diameter = rectangle.Width;
          SizeF sizeF = new SizeF(diameter, diameter);
          arc = new RectangleF(rectangle.Location, sizeF);
          path.AddArc(arc, 180, 180);
          arc.Y = rectangle.Bottom - diameter;
          path.AddArc(arc, 0, 180);
        }
        else
          path.AddEllipse(rectangle);
      }
      catch
      {
        path.AddEllipse(rectangle);
      }
      finally
      {
        path.CloseFigure();
      }
      return path;
    }

    #region member variable for class

    private static Blend _blend;

    protected Color _itemGradientBegin;
    protected Color _itemGradientEnd;

    private Color _foreColor;
    private Color _backColor;

    private Pen _borderPen;

    private static Office2007Renderer _defaultRenderer;
    /// <summary>
    /// Created as the blue scheme on first access and reused afterwards.
    /// </summary>
    public static Office2007Renderer DefaultRenderer
    {
      get
      {
        if (_defaultRenderer == null)
          _defaultRenderer = new Office2007BlueRenderer();
        return _defaultRenderer;
      }
    }

    #endregion

  }

  /// <summary>
  /// Passes back, fore, gradient begin and gradient end colors in the base constructor's order, and
  /// supplies its own highlight colors.
  /// </summary>
  public class Office2007BlueRenderer : Office2007Renderer
  {
    // constructor
    public Office2007BlueRenderer()
      : base(Color.FromArgb(116, 152, 199), Color.FromArgb(21,  66, 139), Color.FromArgb(227, 239, 255), Color.FromArgb(192, 219, 255))
    {
    }

    protected override Color GetItemGradientBegin(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(255, 189, 105);

      if (selected)
        return Color.FromArgb(255, 254, 228);

      if (pressed)
        return Color.FromArgb(255, 217, 170);

      return _itemGradientBegin;
    }

    protected override Color GetItemGradientEnd(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(254, 211, 100);

      if (selected)
        return Color.FromArgb(255, 230, 158);

      if (pressed)
        return Color.FromArgb(254, 225, 122);

      return _itemGradientEnd;
    }
  }

  /// <summary>
  /// Uses the same highlight colors as the blue renderer with different scheme colors.
  /// </summary>
  public class Office2007SilverRenderer : Office2007Renderer
  {
    public Office2007SilverRenderer()
      : base(Color.FromArgb(189, 192, 201), Color.FromArgb( 80,  80,  80), Color.FromArgb(235, 238, 250), Color.FromArgb(212, 216, 226))
    {
    }

    protected override Color GetItemGradientBegin(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(255, 189, 105);

      if (selected)
        return Color.FromArgb(255, 254, 228);

      if (pressed)
        return Color.FromArgb(255, 217, 170);

      return _itemGradientBegin;
    }

    protected override Color GetItemGradientEnd(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(254, 211, 100);

      if (selected)
        return Color.FromArgb(255, 230, 158);

      if (pressed)
        return Color.FromArgb(254, 225, 122);

      return _itemGradientEnd;
    }
  }

  /// <summary>
  /// Differs from the silver renderer in its scheme colors and in the red component of the
  /// pressed-only end color.
  /// </summary>
  public class Office2007BlackRenderer : Office2007Renderer
  {
    // constructor
    public Office2007BlackRenderer()
      : base(Color.Black, Color.FromArgb( 80,  80,  80), Color.FromArgb(248, 248, 249), Color.FromArgb(219, 222, 226))
    {
    }

    protected override Color GetItemGradientBegin(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(255, 189, 105);

      if (selected)
        return Color.FromArgb(255, 254, 228);

      if (pressed)
        return Color.FromArgb(255, 217, 170);

      return _itemGradientBegin;
    }

    protected override Color GetItemGradientEnd(bool pressed, bool selected)
    {
      if (pressed && selected)
        return Color.FromArgb(254, 211, 100);

      if (selected)
        return Color.FromArgb(255, 230, 158);

      if (pressed)
        return Color.FromArgb(255, 225, 122);

      return _itemGradientEnd;
    }
  }
}
