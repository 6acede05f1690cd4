/*
 * Draws a horizontal gauge in two rounded bands, an upper band and a lower band, each h pixels
 * tall with a gap between them. The upper band holds evenly spaced tick lines and a solid pointer
 * whose position comes from PointerValue as a percentage. The lower band is split into label
 * segments whose widths follow their weights, and inverted segments are filled. Every drawing
 * property setter calls Invalidate, and OnPaint rebuilds the whole picture from the fields on each
 * pass. The custom paint events fire in the order background, paint, foreground, and they fire
 * only while the UserPaint style is set.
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
    public class MetroLinearGauge : Panel, IMetroControl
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
        /// Fires only while the UserPaint style is set, and the constructor sets it, so a subclass
        /// that clears UserPaint silences this event and both others.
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
        /// <summary>
        /// Same UserPaint gate as the background event; OnPaint raises this before the gauge is
        /// drawn, so handler output ends up underneath the frame, ticks and pointer.
        /// </summary>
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
        /// <summary>
        /// Raised by OnPaintForeground after all gauge drawing, so anything drawn here sits on top
        /// of the pointer.
        /// </summary>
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
            // Resolution order: in design mode the raw stored value is returned, even Default;
            // otherwise an explicit value wins, then the style manager's Style, then Blue when no
            // manager is attached.
            get
            {
                if (this.DesignMode)
                    return metroStyle ;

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
            // Resolves like Style: the raw value in design mode, then an explicit value, then the
            // manager's Theme, and finally Light.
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
            // Has no backing field; it reads and writes the Selectable control style directly.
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
                // Strokes are offset by BorderWidth / 2 because a GDI+ pen is centred on its path;
                // without the offset, half the frame would fall outside the control.
                borderWidth = value;
                Invalidate();
            }
        }
        private int tickWidth = 1;
        [Category("Metro Appearance")]
        public int TickWidth
        {
            get
            {
                return tickWidth;
            }
            set
            {
                tickWidth = value;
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
        private Color backColorInactive = SystemColors.GradientInactiveCaption;
        [DisplayName("BackColorInactive"), Category("Appearance"), Description("BackColorInactive")]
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
        /// <summary>
        /// Ratio of the gap between the bands to one band's height: h = Height / (2 + rate). Height
        /// 100 with rate 0.5 gives h = 40, so the bands are 0–40 and 60–100 with a 20 px gap.
        /// </summary>
        private float gaugeHeightRate = 0.5F;
        [DisplayName("GaugeHeight"), Category("Appearance"), Description("GaugeHeight")]
        public float GaugeHeightRate
        {
            get
            {
                return gaugeHeightRate;
            }
            set
            {
                gaugeHeightRate = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Splits the inner width into this many equal cells, so ticksQty - 1 interior lines are
        /// drawn; 1 or less draws no ticks.
        /// </summary>
        private int ticksQty = 10;
        [DisplayName("TicksQty"), Category("Appearance"), Description("TicksQty")]
        public int TicksQty
        {
            get
            {
                return ticksQty;
            }
            set
            {
                ticksQty = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Null or empty skips the segment labels, but the lower frame is still drawn.
        /// </summary>
        private MetroLinearGaugeLabel[] labelList;
        [Category("Metro Appearance")]
        public MetroLinearGaugeLabel[] LabelList
        {
            get
            {
                return labelList;
            }
            set
            {
                labelList = value;
                Invalidate();
            }
        }
        private int pointerWidth = 0;
        [Category("Metro Appearance")]
        public int PointerWidth
        {
            get
            {
                return pointerWidth;
            }
            set
            {
                pointerWidth = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Treated as a percentage of the pointer's travel; it is not clamped, so values outside
        /// 0–100 move the pointer past the band ends.
        /// </summary>
        private int pointerValue = 0;
        [Category("Metro Appearance")]
        public int PointerValue
        {
            get
            {
                return pointerValue;
            }
            set
            {
                pointerValue = value;
                Invalidate();
            }
        }

        // Constructor 
        public MetroLinearGauge()
        {
            // UserPaint routes drawing through OnPaint and enables the custom events; ResizeRedraw
            // repaints on resize, which matters because every size is derived from Width and
            // Height.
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
                // Background handlers receive BackColor as the back colour and no fore colour.
                OnCustomPaintBackground(new MetroPaintEventArgs(BackColor, Color.Empty, e.Graphics));
            }
            catch
            {
            }

        }
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                // Raised before any gauge drawing, so the gauge draws over whatever the handler
                // paints.
                OnCustomPaint(new MetroPaintEventArgs(Color.Empty, Color.Empty, e.Graphics));

                Graphics g = e.Graphics;
                // The integer cast truncates: Height 101 with rate 0.5 gives 40.4, which becomes
                // 40.
                int h = (int)(this.Height / (2F + gaugeHeightRate));

                // Upper frame, from the top edge down to h.
                using (Pen framePen = new Pen(ForeColor, borderWidth))
                    g.DrawRoundedRectangle(
                        framePen,
                        BorderWidth / 2, BorderWidth / 2,
                        this.Width - BorderWidth * 1, h - BorderWidth * 1,
                        borderFrameRadius, true, true, true, true);
                // Width 201, BorderWidth 1 and 10 ticks give 199 / 10 = 19.9 px per cell, so tick
                // i sits at x = 19.9 * i + 1.
                float spacing = (float)(this.Width - BorderWidth * 2) / ticksQty;
                using (Pen tickPen = new Pen(ForeColor, tickWidth))
                    for (int i = 1; i < ticksQty; i++)
                    {
                        // Each tick is vertical and runs the full height of the upper band's
                        // interior.
                        g.DrawLine(
                            tickPen,
                            i * spacing + BorderWidth, BorderWidth / 2,
                            i * spacing + BorderWidth, h - BorderWidth * 1);
                    }
                if (labelList != null && labelList.Length > 0)
                {
                    // A total weight of zero makes the width division below throw
                    // DivideByZeroException, and the catch then drops the rest of the frame.
                    int totalWeight = 0;
                    for (int i = 0; i < labelList.Length; i++)
                    {
                        totalWeight += labelList[i].Weight;
                    }
                    var drawFormat = new StringFormat();
                    drawFormat.LineAlignment = StringAlignment.Center;
                    drawFormat.Alignment = StringAlignment.Center;
                    int segmentLeft = 0;
                    for (int i = 0; i < labelList.Length; i++)
                    {
                        // Integer division: Width 201, BorderWidth 1 and weights 1 and 3 give 200
                        // * 1 / 4 = 50 and 200 * 3 / 4 = 150. Remainders are lost, so the segments
                        // can fall a few pixels short of the band.
                        int w = (this.Width - BorderWidth) * labelList[i].Weight / totalWeight;
                        if (labelList[i].Inverted)
                        {
                            // Width w + 1 lets each fill run one pixel into the next segment. The
                            // corner flags are true only for the first segment (first and fourth
                            // flags) or the last segment (second and third flags).
                            using (SolidBrush fillBrush = new SolidBrush(ForeColor))
                                g.FillRoundedRectangle(fillBrush,
                                    BorderWidth / 2 + segmentLeft, this.Height - h + BorderWidth / 2, w + 1, h - BorderWidth * 1,
                                    borderFrameRadius,
                                    i == 0, i == labelList.Length - 1, i == labelList.Length - 1, i == 0);
                            // Text on an inverted segment uses BackColor so it contrasts with the
                            // ForeColor fill.
                            using (SolidBrush textBrush = new SolidBrush(BackColor))
                                g.DrawString(labelList[i].Text, this.Font,
                                    textBrush,
                                    BorderWidth / 2 + segmentLeft + (w + 1) / 2,
                                    this.Height - h / 2 + BorderWidth / 2 - 1, drawFormat);
                        }
                        else
                        {
                            // Text is centred horizontally on the segment and vertically on the
                            // lower band's midline.
                            using (SolidBrush textBrush = new SolidBrush(ForeColor))
                                g.DrawString(labelList[i].Text, this.Font,
                                    textBrush,
                                    BorderWidth / 2 + segmentLeft + (w + 1) / 2,
                                    this.Height - h / 2 + BorderWidth / 2 - 1, drawFormat);
                        }
                        // Running left edge; segment i starts at the sum of the earlier widths.
                        segmentLeft = segmentLeft + w;


                    }
                    // The format is disposed only on the normal path; an exception in the loop
                    // skips this call.
                    drawFormat.Dispose();
                }
                // Lower frame is drawn after the segment fills so its outline stays visible over
                // them.
                using (Pen framePen = new Pen(ForeColor, borderWidth))
                    g.DrawRoundedRectangle(
                        framePen,
                        BorderWidth / 2, this.Height - h + BorderWidth / 2,
                        this.Width - BorderWidth * 1, h - BorderWidth * 1,
                        borderFrameRadius, true, true, true, true);

                // The pointer keeps borderFrameRadius pixels clear of each end, so it stays out of
                // the rounded corners.
                int pointerInset = borderFrameRadius;
                // Width 200, radius 8 and pointerWidth 10 give travel 174; PointerValue 50 puts
                // the left edge at 8 + 174 * 50 / 100 = 95.
                int pointerTravel = this.Width - pointerInset * 2 - pointerWidth;
                // Pointer fill covers the upper band below its top border line.
                using (SolidBrush pointerBrush = new SolidBrush(this.ForeColor))
                    g.FillRectangle(
                        pointerBrush,
                        pointerInset + pointerTravel * pointerValue / 100, BorderWidth, pointerWidth, h - BorderWidth);
                // A one-pixel BackColor outline inset inside the pointer separates it from the
                // ticks it overlaps.
                using (Pen outlinePen = new Pen(this.BackColor, 1F))
                    g.DrawRectangle(
                        outlinePen,
                        pointerInset + pointerTravel * pointerValue / 100 + 1, BorderWidth / 2 + 1, pointerWidth - 2, h - BorderWidth - 2);

                // Foreground handlers run last, on top of the finished gauge.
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
            // Foreground handlers are skipped in the designer, unlike the background and paint
            // events.
            if (this.DesignMode)
                return;

            OnCustomPaintForeground(new MetroPaintEventArgs(Color.Empty, Color.Empty, e.Graphics));
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // MetroLinearGauge
            this.ResumeLayout(false);

        }
    }
}
