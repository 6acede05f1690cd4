/*
 * Draws a rounded, gradient-filled button whose look follows its hover, press, checked and enabled
 * state. Mouse, keyboard and focus overrides update the isHovered, isPressed and isFocused flags
 * and call Invalidate. OnPaintBackground then picks a MetroButtonExtPaintStyle from those flags,
 * fills and strokes a rounded rectangle through MetroExtension, draws the optional image and
 * centers the text. Style and Theme fall back to an attached style manager, and they feed the
 * colors in OnPaintForeground. Image position and the resized font scale with the form's size
 * through CommonTools.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;
using MetroFramewok.Drawing;


namespace MetroFramework.Controls
{
    [DefaultEvent("Click")]
    [ToolboxBitmap(typeof(Button))]
    public class MetroButtonExt : Button, IMetroControl
    {
        #region Interface

        [Category("Metro Appearance")]
        public event EventHandler<MetroPaintEventArgs> CustomPaintBackground;

        /// <summary>
        /// Raised only when the UserPaint style is set, which the constructor does. The same guard
        /// applies to the other two custom paint hooks.
        /// </summary>
        protected virtual void OnCustomPaintBackground(MetroPaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
                if (CustomPaintBackground != null)
                    CustomPaintBackground(this, e);
        }

        [Category("Metro Appearance")]
        public event EventHandler<MetroPaintEventArgs> CustomPaint;

        protected virtual void OnCustomPaint(MetroPaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
                if (CustomPaint != null)
                    CustomPaint(this, e);
        }

        [Category("Metro Appearance")]
        public event EventHandler<MetroPaintEventArgs> CustomPaintForeground;

        protected virtual void OnCustomPaintForeground(MetroPaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
                if (CustomPaintForeground != null)
                    CustomPaintForeground(this, e);
        }

        [Category("Metro Appearance")]
        [DefaultValue(MetroColorStyle.Default)]
        public MetroColorStyle Style
        {
            // In the designer the stored value is returned as is. At run time an explicit color
            // wins, then the style manager's color, and Blue is used when no manager is attached.
            get
            {
                if ((DesignMode) || metroStyle != MetroColorStyle.Default)
                    return metroStyle;

                if (StyleManager != null && metroStyle == MetroColorStyle.Default)
                    return StyleManager.Style;

                if (StyleManager == null && metroStyle == MetroColorStyle.Default)
                    return MetroColorStyle.Blue;

                return metroStyle;
            }
            set { metroStyle = value; }
        }
        private MetroColorStyle metroStyle;

        [Category("Metro Appearance")]
        [DefaultValue(MetroThemeStyle.Default)]
        public MetroThemeStyle Theme
        {
            // Resolves like Style: the stored value in the designer or when it is not Default,
            // then the style manager's theme, and Light when there is no manager.
            get
            {
                if ((DesignMode) || metroTheme != MetroThemeStyle.Default)
                    return metroTheme;

                if (StyleManager != null && metroTheme == MetroThemeStyle.Default)
                    return StyleManager.Theme;

                if (StyleManager == null && metroTheme == MetroThemeStyle.Default)
                    return MetroThemeStyle.Light;

                return metroTheme;
            }
            set { metroTheme = value; }
        }
        private MetroThemeStyle metroTheme;

        /// <summary>
        /// Hidden from the designer and not serialized. Style and Theme consult it only when their
        /// own value is Default.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetroFramework.Components.MetroStyleManager StyleManager
        {
            get { return metroStyleManager; }
            set { metroStyleManager = value; }
        }
        private MetroFramework.Components.MetroStyleManager metroStyleManager;

        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool UseCustomBackColor
        {
            get { return useCustomBackColor; }
            set { useCustomBackColor = value; }
        }
        private bool useCustomBackColor;

        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool UseCustomForeColor
        {
            get { return useCustomForeColor; }
            set { useCustomForeColor = value; }
        }
        private bool useCustomForeColor;

        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool UseStyleColors
        {
            get { return useStyleColors; }
            set { useStyleColors = value; }
        }
        private bool useStyleColors;

        [Category("Metro Behaviour")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool UseSelectable
        {
            // Stores nothing of its own; it reads and writes the Selectable control style
            // directly.
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool DisplayFocus
        {
            get { return displayFocusRectangle; }
            set { displayFocusRectangle = value; }
        }
        private bool displayFocusRectangle;

        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool Highlight
        {
            get { return highlight; }
            set { highlight = value; }
        }
        private bool highlight;

        [DefaultValue(MetroButtonSize.Small)]
        [Category("Metro Appearance")]
        public MetroButtonSize FontSize
        {
            get { return metroButtonSize; }
            set { metroButtonSize = value; }
        }
        private MetroButtonSize metroButtonSize;

        [DefaultValue(MetroButtonWeight.Bold)]
        [Category("Metro Appearance")]
        public MetroButtonWeight FontWeight
        {
            get { return metroButtonWeight; }
            set { metroButtonWeight = value; }
        }
        private MetroButtonWeight metroButtonWeight = MetroButtonWeight.Bold;

        [Category("Metro Appearance")]
        [DefaultValue(MetroLabelResizeFontMode.FixedFont)]
        public MetroLabelResizeFontMode fontResize
        {
            get { return fontResizeMode; }
            set { fontResizeMode = value; }
        }
        private MetroLabelResizeFontMode fontResizeMode = MetroLabelResizeFontMode.ResizeFont;

        [Category("Metro Appearance")]
        public int BorderWidth
        {
            // Pen width of the border; OnPaintBackground also insets the border by half this
            // value.
            get { return borderWidth; }
            set
            {
                // This setter and the appearance setters after it invalidate, so a change shows on
                // the next paint.
                borderWidth = value;
                Invalidate();
            }
        }
        private int borderWidth = 1;

        [DisplayName("Border Radius")]
        [Category("Appearance")]
        [Description("Border Frame Radius")]
        public int BorderFrameRadius
        {
            get
            {
                return borderFrameRadius;
            }
            set
            {
                borderFrameRadius = value;
                Invalidate();
            }
        }
        private int borderFrameRadius = 8;

        [DisplayName("BorderFrameColor")]
        [Category("Appearance")]
        [Description("BorderFrameColor")]
        public Color BorderFrameColor
        {
            get
            {
                return borderFrameColor;
            }
            set
            {
                borderFrameColor = value;
                Invalidate();
            }
        }
        private Color borderFrameColor = SystemColors.GradientActiveCaption;

        [DisplayName("BackColorInactive")]
        [Category("Appearance")]
        [Description("BackColorInactive")]
        public Color BackColorInactive
        {
            get
            {
                return backColorInactive;
            }
            set
            {
                backColorInactive = value;
                Invalidate();
            }
        }
        private Color backColorInactive = SystemColors.ControlLight;

        [DisplayName("BackColorActive")]
        [Category("Appearance")]
        [Description("BackColorActive")]
        public Color BackColorActive
        {
            get
            {
                return backColorActive;
            }
            set
            {
                backColorActive = value;
                Invalidate();
            }
        }
        private Color backColorActive = SystemColors.GradientInactiveCaption;

        [DisplayName("ButtonStyleChecked")]
        [Category("Appearance")]
        [Description("ButtonStyleChecked")]
        public MetroButtonExtPaintStyle ButtonStyleChecked
        {
            // Used when Checked is set and the button is not hovered while enabled; the hover and
            // press styles take precedence.
            get
            {
                return buttonStyleChecked;
            }
            set
            {
                buttonStyleChecked = value;
                Invalidate();
            }
        }
        private MetroButtonExtPaintStyle buttonStyleChecked;

        [DisplayName("ButtonStyleHovered")]
        [Category("Appearance")]
        [Description("ButtonStyleHovered")]
        public MetroButtonExtPaintStyle ButtonStyleHovered
        {
            get
            {
                return buttonStyleHovered;
            }
            set
            {
                buttonStyleHovered = value;
                Invalidate();
            }
        }
        private MetroButtonExtPaintStyle buttonStyleHovered = MetroButtonExtPaintStyle.ActiveCenter;

        [DisplayName("ButtonStylePressed")]
        [Category("Appearance")]
        [Description("ButtonStylePressed")]
        public MetroButtonExtPaintStyle ButtonStylePressed
        {
            get
            {
                return buttonStylePressed;
            }
            set
            {
                buttonStylePressed = value;
                Invalidate();
            }
        }
        private MetroButtonExtPaintStyle buttonStylePressed = MetroButtonExtPaintStyle.ActiveSides;

        [DisplayName("ButtonStyleInactive")]
        [Category("Appearance")]
        [Description("ButtonStyleInactive")]
        public MetroButtonExtPaintStyle ButtonStyleInactive
        {
            get
            {
                return buttonStyleInactive;
            }
            set
            {
                buttonStyleInactive = value;
                Invalidate();
            }
        }
        private MetroButtonExtPaintStyle buttonStyleInactive = MetroButtonExtPaintStyle.FillInactive;

        [DisplayName("Checked")]
        [Category("Appearance")]
        [Description("Checked")]
        public bool Checked
        {
            get
            {
                // Only affects drawing; nothing in this class toggles it on click.
                return this._checked;
            }
            set
            {
                this._checked = value;
                Invalidate();
            }
        }
        private bool _checked;

        [DisplayName("ImageLocation")]
        [Category("Appearance")]
        [Description("ImageLocation")]
        public Point ImageLocation
        {
            get
            {
                // Scaled by the form's size ratio when drawn. A negative coordinate instead shifts
                // the fill and border by that amount, so the image overlaps the frame's edge.
                return imageLocation;
            }
            set
            {
                imageLocation = value;
                Invalidate();
            }
        }
        private Point imageLocation = new Point(10, 10);

        [DisplayName("TextOffset")]
        [Category("Appearance")]
        [Description("TextOffset")]
        public Point TextOffset
        {
            get
            {
                return textOffset;
            }
            set
            {
                textOffset = value;
                Invalidate();
            }
        }
        private Point textOffset = new Point(0, 0);

        [DisplayName("ImageSize")]
        [Category("Appearance")]
        [Description("ImageSize")]
        public Size ImageSize
        {
            get
            {
                // The image is drawn at exactly this size, with no scaling by the form ratio.
                return imageSize;
            }
            set
            {
                imageSize = value;
                Invalidate();
            }
        }
        private Size imageSize = new Size(64, 64);

        #endregion

        /// <summary>
        /// Field initializers run first, so the values set here replace several of them; for
        /// example ButtonStyleInactive ends as ActiveSides. UserPaint sends drawing through the
        /// overrides below and enables the custom paint hooks.
        /// </summary>
        public MetroButtonExt()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);

            this.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            this.BackColor = Color.FromArgb(204, 204, 204);

            // An alpha of 200 makes the active color partly transparent over what the background
            // clear painted.
            BackColorActive = Color.FromArgb(200, 046, 106, 179);
            BackColorInactive = Color.FromKnownColor(KnownColor.White);

            BorderFrameRadius = 25;
            BorderFrameColor = Color.FromArgb(46, 106, 179);

            ButtonStyleChecked = MetroButtonExtPaintStyle.FillActive;
            ButtonStyleHovered = MetroButtonExtPaintStyle.ActiveCenter;
            ButtonStyleInactive = MetroButtonExtPaintStyle.ActiveSides;
            ButtonStylePressed = MetroButtonExtPaintStyle.FillActive;
            Checked = false;

            fontResize = MetroLabelResizeFontMode.ResizeFont;
            TextOffset = new Point(0, 5);
            // Anchoring left and right makes the button stretch horizontally with its container.
            Anchor = AnchorStyles.Left | AnchorStyles.Right;

            BorderWidth = 3;
        }

        #region Events

        /// <summary>
        /// Interaction state set by the input and focus overrides below and read at paint time to
        /// choose the paint style and colors.
        /// </summary>
        private bool isHovered;
        private bool isPressed;
        private bool isFocused;

        /// <summary>
        /// Draws the whole button here, not just the background: fill, border, image and text. Any
        /// exception is swallowed and another repaint is requested.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                int offsetX = 0;
                int offsetY = 0;

                // A negative image coordinate becomes a positive frame offset. With ImageLocation
                // (-10, 4) and ratio 1, the fill and border start 10 px further right and the
                // image is drawn at x = -10 + 10 = 0.
                if (Image != null)
                {
                    if (imageLocation.X < 0)
                        offsetX = -imageLocation.X;
                    if (imageLocation.Y < 0)
                        offsetY = -imageLocation.Y;
                }

                //Select ButtonStylePaint
                MetroButtonExtPaintStyle style = buttonStyleInactive;
                // Order matters: hover and press outrank Checked, and a disabled button falls back
                // to the Checked or Inactive style even while hovered.
                if (isHovered && !isPressed && Enabled) { style = buttonStyleHovered; }
                else if (isHovered && isPressed && Enabled) { style = buttonStylePressed; }
                else if (_checked) { style = buttonStyleChecked; }

                if (BackColor.A == 255) e.Graphics.Clear(BackColor); //prevents ghosting on transition from transparent background to opaque background on BackColor property set/changed

                Graphics g = e.Graphics;
                Pen borderPen = new Pen(BorderFrameColor, borderWidth);
                
                //enlarge area for actual fill to include the upper and left part of the border. this will produce a matching darker shade/tone
                var path = new GraphicsPath();
                // The ellipse reaches about 49 px past each edge, so the whole control lies inside
                // the gradient's path.
                path.AddEllipse(-49, -49, Width - 2 + 100, Height - 2 + 100);

                using (var br = new PathGradientBrush(path))
                {
                    // Bell-shaped falloff with the center color at full strength in the middle.
                    // FocusScales keeps a central core of 30% width and 80% height in the center
                    // color.
                    br.SetSigmaBellShape(1.0f, 1.0f);
                    br.FocusScales = new PointF(0.3f,0.8f);

                    //Fill orientation
                    if (style == MetroButtonExtPaintStyle.ActiveCenter || style == MetroButtonExtPaintStyle.FillActive)
                    {
                        br.CenterColor = BackColorActive;
                    }
                    else
                    {
                        br.CenterColor = backColorInactive;
                    }

                    // FillActive makes both center and surround the active color, ActiveCenter
                    // only the center, and ActiveSides only the surround. Any other style uses the
                    // inactive color for both.
                    if (style == MetroButtonExtPaintStyle.ActiveSides || style == MetroButtonExtPaintStyle.FillActive)
                    {
                        br.SurroundColors = new Color[] { backColorActive };
                    }
                    else
                    {
                        br.SurroundColors = new Color[] { backColorInactive };
                    }

                    // The fill is inset 1 px and shrunk by the image offset. Integer arguments
                    // select the int overload.
                    MetroExtension.FillRoundedRectangle(g, br,
                      1 + offsetX,
                      1 + offsetY,
                      this.Width - 2 - offsetX,
                      this.Height - 2 - offsetY,
                      BorderFrameRadius);
                }
                path.Dispose();

                // The pen is centered on the path, so the rectangle is inset by half the width.
                // BorderWidth 3 gives x = 3 / 2 = 1 (integer division) and a width of Width − 3,
                // which keeps the stroke inside the control.
                MetroExtension.DrawRoundedRectangle(g, borderPen,
                    BorderWidth / 2 + offsetX,
                    BorderWidth / 2 + offsetY,
                    this.Width - BorderWidth * 1 - offsetX,
                    this.Height - BorderWidth * 1 - offsetY,
                    BorderFrameRadius);
                borderPen.Dispose();

                //Icon
                if (Image != null)
                {
                    // Position scales with the form's size relative to 1024×768 but the image size
                    // does not; with no form the ratio is 1.
                    var ratio = CommonTools.GetScreenRatio(this.FindForm());
                    e.Graphics.DrawImage(
                        Image,
                        imageLocation.X * ratio.Horizontal + offsetX,
                        imageLocation.Y * ratio.Vertical + offsetY,
                        imageSize.Width,
                        imageSize.Height
                    );
                }

                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;

                // When resizing is on, the theme font is disposed and replaced. The resized font
                // derives from this.Font, not from FontSize or FontWeight.
                var fontToUse = MetroFonts.Button(metroButtonSize, metroButtonWeight);

                if (fontResize == MetroLabelResizeFontMode.ResizeFont)
                {
                    fontToUse.Dispose();
                    fontToUse = CommonTools.GetFontDueToScreenResolution(5, this.FindForm(), this.Font);
                }

                // The text is centered on the control's middle plus TextOffset; the constructor's
                // (0, 5) moves it 5 px down.
                using (SolidBrush textBrush = new SolidBrush(ForeColor))
                    g.DrawString(Text, fontToUse, textBrush, Width / 2 + textOffset.X, Height / 2 + textOffset.Y, sf);
                sf.Dispose();
                fontToUse.Dispose();
            }
            catch
            {
                this.Invalidate();
            }
        }
        /// <summary>
        /// Does not call the base implementation. It repeats the background drawing only when
        /// AllPaintingInWmPaint is set, which the constructor does not set itself.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (this.GetStyle(ControlStyles.AllPaintingInWmPaint))
                    OnPaintBackground(e);
            }
            catch
            {
                this.Invalidate();
            }
        }
        /// <summary>
        /// Picks border and text colors from MetroPaint by Theme and state. It then draws a 1 px
        /// frame, the text, the custom foreground hook and an optional focus rectangle.
        /// </summary>
        protected virtual void OnPaintForeground(PaintEventArgs e)
        {
            Color borderColor, foreColor;

            if (isHovered && !isPressed && Enabled)
            {
                borderColor = MetroPaint.BorderColor.Button.Hover(this.Theme);
                foreColor = MetroPaint.ForeColor.Button.Hover(this.Theme);
            }
            else if (isHovered && isPressed && Enabled)
            {
                borderColor = MetroPaint.BorderColor.Button.Press(this.Theme);
                foreColor = MetroPaint.ForeColor.Button.Press(this.Theme);
            }
            else if (!Enabled)
            {
                borderColor = MetroPaint.BorderColor.Button.Disabled(this.Theme);
                foreColor = MetroPaint.ForeColor.Button.Disabled(this.Theme);
            }
            else
            {
                // In the normal state the text color comes from ForeColor when UseCustomForeColor
                // is set, otherwise from the Style color when UseStyleColors is set, otherwise
                // from the theme.
                borderColor = MetroPaint.BorderColor.Button.Normal(this.Theme);
                if (useCustomForeColor) foreColor = this.ForeColor;
                else if (useStyleColors) foreColor = MetroPaint.GetStyleColor(this.Style);
                else foreColor = MetroPaint.ForeColor.Button.Normal(this.Theme);
            }

            //Border
            using (Pen p = new Pen(borderColor))
            {
                // Uses Width − 1 and Height − 1 because a 1 px pen draws one pixel past the
                // rectangle's width and height.
                e.Graphics.DrawRectangle(p, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
            // Highlight adds a two-pixel ring in the Style color, only while idle and enabled.
            if (Highlight && !isHovered && !isPressed && Enabled)
            {
                using (Pen p = MetroPaint.GetStylePen(Style))
                {
                    e.Graphics.DrawRectangle(p, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    e.Graphics.DrawRectangle(p, new Rectangle(1, 1, this.Width - 3, this.Height - 3));
                }
            }

            //DrawString
            var fontToUse = MetroFonts.Button(metroButtonSize, metroButtonWeight);

            if (fontResize == MetroLabelResizeFontMode.ResizeFont)
            {
                fontToUse = CommonTools.GetFontDueToScreenResolution(5, this.FindForm(), this.Font);
            }

            // Alignment here follows TextAlign, unlike the always-centered text in
            // OnPaintBackground.
            TextRenderer.DrawText(e.Graphics, this.Text, fontToUse, this.ClientRectangle, foreColor, MetroPaint.GetTextFormatFlags(this.TextAlign));
            OnCustomPaintForeground(new MetroPaintEventArgs(Color.Empty, foreColor, e.Graphics));

            //Draw focus rectangle
            if (displayFocusRectangle && isFocused)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, this.ClientRectangle);
            }
        }

        /// <summary>
        /// Focus is tracked through both GotFocus and Enter, and through LostFocus and Leave, each
        /// setting the same flag.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            isFocused = true;
            Invalidate();

            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            isFocused = false;
            Invalidate();

            base.OnLostFocus(e);
        }
        protected override void OnEnter(EventArgs e)
        {
            isFocused = true;
            Invalidate();

            base.OnEnter(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            isFocused = false;
            Invalidate();

            base.OnLeave(e);
        }
        protected override void OnResize(EventArgs e)
        {
            Invalidate();

            base.OnResize(e);
        }
        protected override void OnClientSizeChanged(EventArgs e)
        {
            Invalidate();

            base.OnClientSizeChanged(e);
        }
        protected override void OnFontChanged(EventArgs e)
        {
            Invalidate();

            base.OnFontChanged(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Space gives the same pressed look as a left mouse press.
            if (e.KeyCode == Keys.Space)
            {
                isPressed = true;
                Invalidate();
            }

            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Only Space clears the press, but every key release repaints.
            if (e.KeyCode == Keys.Space)
                isPressed = false;
            Invalidate();

            base.OnKeyUp(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            isHovered = true;
            Invalidate();

            base.OnMouseEnter(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows the pressed look, while OnMouseUp clears it for any
            // button.
            if (e.Button == MouseButtons.Left)
            {
                isPressed = true;
                Invalidate();
            }

            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            isPressed = false;
            Invalidate();

            base.OnMouseUp(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving clears hover but not press, so dragging off the button shows the Checked or
            // Inactive style until release.
            isHovered = false;
            Invalidate();

            base.OnMouseLeave(e);
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            // The base handler runs first, then a repaint picks up the styles that depend on
            // Enabled.
            base.OnEnabledChanged(e);
            Invalidate();
        }

        #endregion
    }
}
