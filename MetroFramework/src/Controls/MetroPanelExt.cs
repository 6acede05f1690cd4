/*
 * Paints a Panel as a rounded box in one of two modes chosen by UseCustomForeColor. The flat mode
 * fills with BackColorTop and outlines in ForeColor. The layered mode uses anti-aliasing to draw a
 * darkened rim, a vertical gradient, a light border and a translucent shadow over the lower half.
 * Each appearance setter calls Invalidate, and OnPaint redraws from the fields. The custom paint
 * events follow the same background, paint and foreground order as the other Metro controls, and
 * they are gated on the UserPaint style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using MetroFramework.Components;
using MetroFramework.Interfaces;
using MetroFramewok.Drawing;
using MetroFramework;
using MetroFramework.Drawing;

namespace MetroFramework.Controls
{
    [ToolboxBitmap(typeof(Panel))]
    public class MetroPanelExt : Panel, IMetroControl
    {
        // Property storage
        private MetroColorStyle metroStyle;
        private MetroThemeStyle metroTheme;
        private MetroStyleManager metroStyleManager;
        private bool useCustomBackColor;
        private bool useCustomForeColor;
        private bool useStyleColors;

        // Custom rendering helpers
        [Category("Metro Appearance")]
        public event EventHandler<MetroPaintEventArgs> CustomPaintBackground;
        /// <summary>
        /// Handlers run only while UserPaint is set, which the constructor ensures.
        /// </summary>
        protected virtual void OnCustomPaintBackground(MetroPaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                if (CustomPaintBackground != null)
                    CustomPaintBackground(this, e);
            }
        }
        [Category("Metro Appearance")]
        public event EventHandler<MetroPaintEventArgs> CustomPaint;
        protected virtual void OnCustomPaint(MetroPaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                if (CustomPaint != null)
                    CustomPaint(this, e);
            }
        }
        [Category("Metro Appearance")]
        public event EventHandler<MetroPaintEventArgs> CustomPaintForeground;
        protected virtual void OnCustomPaintForeground(MetroPaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                if (CustomPaintForeground != null)
                    CustomPaintForeground(this, e);
            }
        }

        // Style properties
        [Category("Metro Appearance")]
        [DefaultValue(MetroColorStyle.Default)]
        public MetroColorStyle Style
        {
            // In design mode the raw stored value is returned; otherwise an explicit value, then
            // the manager's Style, then Blue.
            get
            {
                if (this.DesignMode)
                    return metroStyle;

                if (metroStyle != MetroColorStyle.Default)
                    return metroStyle;

                if (StyleManager != null)
                    return metroStyle == MetroColorStyle.Default ?
                        StyleManager.Style : metroStyle;

                if (StyleManager == null && metroStyle == MetroColorStyle.Default)
                    return MetroColorStyle.Blue;

                return metroStyle;

            }
            set { metroStyle = value; }
        }
        [Category("Metro Appearance")]
        [DefaultValue(MetroThemeStyle.Default)]
        public MetroThemeStyle Theme
        {
            // Same order as Style, ending in Light.
            get
            {
                if (this.DesignMode)
                    return metroTheme;

                if (metroTheme != MetroThemeStyle.Default)
                    return metroTheme;

                if (StyleManager != null)
                    return metroTheme == MetroThemeStyle.Default ?
                        StyleManager.Theme : metroTheme;

                if (StyleManager == null && metroTheme == MetroThemeStyle.Default)
                    return MetroThemeStyle.Light;

                return metroTheme;

            }
            set { metroTheme = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetroStyleManager StyleManager
        {
            get { return metroStyleManager; }
            set { metroStyleManager = value; }
        }
        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool UseCustomBackColor
        {
            get { return useCustomBackColor; }
            set { useCustomBackColor = value; }
        }
        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool UseCustomForeColor
        {
            get { return useCustomForeColor; }
            set { useCustomForeColor = value; }
        }
        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool UseStyleColors
        {
            get { return useStyleColors; }
            set { useStyleColors = value; }
        }

        // Other properties
        [Browsable(false)]
        [Category("Metro Behaviour")]
        [DefaultValue(false)]
        public bool UseSelectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        //control properties
        private int borderWidth = 1;
        [Category("Metro Appearance")]
        public int BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                borderWidth = value;
                Invalidate();
            }
        }
        private int borderFrameRadius = 8;
        [DisplayName("Border Radius"), Category("Appearance"), Description("Border Frame Radius")]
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
        /// <summary>
        /// Flat mode uses this as the whole fill. The layered mode uses it for the rim (darkened by
        /// 0.2) and for the gradient's bottom colour.
        /// </summary>
        private Color backColorTop = SystemColors.GradientActiveCaption;
        [DisplayName("BackColorTop"), Category("Appearance"), Description("BackColorTop")]
        public Color BackColorTop
        {
            get
            {
                return backColorTop;
            }
            set
            {
                backColorTop = value;
                Invalidate();
            }
        }
        /// <summary>
        /// The gradient's starting colour, at the top edge of the control.
        /// </summary>
        private Color backColorBottom = SystemColors.GradientInactiveCaption;
        [DisplayName("BackColorBottom"), Category("Appearance"), Description("BackColorBottom")]
        public Color BackColorBottom
        {
            get
            {
                return backColorBottom;
            }
            set
            {
                backColorBottom = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Only the RGB channels are used; the alpha here is replaced by BackColorShadowOpacity
        /// when the shadow is drawn.
        /// </summary>
        private Color backColorShadow = Color.FromArgb(100, 70, 130, 180);
        [DisplayName("BackColorShadow"), Category("Appearance"), Description("BackColorShadow")]
        public Color BackColorShadow
        {
            get
            {
                return backColorShadow;
            }
            set
            {
                backColorShadow = value;
                Invalidate();
            }
        }
        private int backColorShadowOpacity = 100;
        [DisplayName("BackColorShadowOpacity"), Category("Appearance"), Description("BackColorShadowOpacity")]
        public int BackColorShadowOpacity
        {
            get
            {
                return backColorShadowOpacity;
            }
            set
            {
                backColorShadowOpacity = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Darkening amount passed to ControlPaint.Dark for the gradient's bottom colour; 0 skips
        /// darkening and uses BackColorTop as is.
        /// </summary>
        private float backColorGradient = 0.5F;
        [DisplayName("BackColorShadowOpacity"), Category("Appearance"), Description("BackColorShadowOpacity")]
        public float BackColorGradient
        {
            get
            {
                return backColorGradient;
            }
            set
            {
                backColorGradient = value;
                Invalidate();
            }
        }

        // Constructor 
        public MetroPanelExt()
        {
            // ResizeRedraw matters because every shape is sized from Width and Height.
            this.SetStyle(ControlStyles.UserPaint |
                            ControlStyles.ResizeRedraw |
                            ControlStyles.SupportsTransparentBackColor |
                            ControlStyles.OptimizedDoubleBuffer, true);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // Any exception here is swallowed. No repaint is requested, since it would fail the
                // same way.
                base.OnPaintBackground(e);
                OnCustomPaintBackground(new MetroPaintEventArgs(BackColor, Color.Empty, e.Graphics));
            }
            catch
            {
            }

        }
        /// <summary>
        /// ORs an extra extended-style bit into the base creation parameters. The value only takes
        /// effect when a window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x2000000;
                return cp;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                // Raised before the panel's own drawing, so the rounded shapes cover handler
                // output.
                OnCustomPaint(new MetroPaintEventArgs(Color.Empty, Color.Empty, e.Graphics));

                Graphics g = e.Graphics;

                // This flag selects the mode; no other property is consulted.
                if (useCustomForeColor)
                {
                    // Flat fill is inset one pixel on each side, and the ForeColor outline is then
                    // drawn over its edge.
                    using (SolidBrush fillBrush = new SolidBrush(backColorTop))
                        g.FillRoundedRectangle(fillBrush, 1, 1, this.Width - 2, this.Height - 2,
                            borderFrameRadius, true, true, true, true);
                    using (Pen framePen = new Pen(ForeColor, borderWidth))
                        g.DrawRoundedRectangle(
                            framePen,
                            BorderWidth / 2, BorderWidth / 2,
                            this.Width - BorderWidth * 1, this.Height - BorderWidth * 1,
                            borderFrameRadius, true, true, true, true);

                }
                else
                {
                    // Set on the shared Graphics, so anti-aliasing also applies to foreground
                    // handlers later in this paint.
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // Rim layer: a rounded rectangle of W-2 by H-2 from the origin. The gradient
                    // drawn next is inset to 2,2 with size W-6 by H-6, which leaves this colour
                    // showing as a 2–4 px band.
                    using (SolidBrush rimBrush = new SolidBrush(ControlPaint.Dark(backColorTop, 0.2F)))
                        g.FillRoundedRectangle(rimBrush,
                            0, 0, this.Width - 2, this.Height - 2, borderFrameRadius, true, true, true, true);
                    // The gradient runs vertically along the centre line, from BackColorBottom at
                    // y 0 to the darkened BackColorTop at y Height.
                    using (LinearGradientBrush brush = new LinearGradientBrush(
                        new Point(this.Width / 2, 0), new Point(this.Width / 2, this.Height),
                        backColorBottom, backColorGradient == 0F ? backColorTop : ControlPaint.Dark(backColorTop, backColorGradient)))
                        g.FillRoundedRectangle(brush,
                            2, 2, this.Width - 4 - 2, this.Height - 4 - 2, borderFrameRadius, true, true, true, true);
                    // A light outline traced on the same rectangle as the gradient.
                    using (Pen borderPen = new Pen(ControlPaint.Light(SystemColors.InactiveBorder, 0F)))
                        g.DrawRoundedRectangle(borderPen,
                            2, 2, this.Width - 4 - 2, this.Height - 4 - 2, borderFrameRadius, true, true, true, true);
                    // The opacity replaces the shadow colour's own alpha and must lie in 0–255.
                    // Otherwise FromArgb throws and the catch below drops the shadow.
                    Color shadowColor = Color.FromArgb(
                        backColorShadowOpacity, backColorShadow.R, backColorShadow.G, backColorShadow.B);
                    // Covers the lower half of the inner area: Height 100 gives top 2 + 47 = 49
                    // and height 47.
                    using (SolidBrush shadowBrush = new SolidBrush(shadowColor))
                        g.FillRoundedRectangle(shadowBrush,
                            2, 2 + (this.Height - 6) / 2, this.Width - 4, (this.Height - 6) / 2,
                            borderFrameRadius,
                            true, true, true, true);
                }

                // Foreground handlers run last, over the finished panel.
                OnPaintForeground(e);
            }
            catch
            {
                // Any drawing exception discards the rest of this frame. No repaint is requested,
                // since it would fail the same way.
            }

        }

        protected virtual void OnPaintForeground(PaintEventArgs e)
        {
            // Foreground handlers are not run in the designer.
            if (this.DesignMode)
                return;

            OnCustomPaintForeground(new MetroPaintEventArgs(Color.Empty, Color.Empty, e.Graphics));
        }
        private void InitializeComponent()
        {
        }
    }
}
