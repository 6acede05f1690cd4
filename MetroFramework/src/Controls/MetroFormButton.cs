/*
 * Paints a flat owner-drawn button whose colours come from the resolved Theme and Style and whose
 * image square is sized from Zoom. The four mouse overrides keep isHovered and isPressed current
 * and invalidate, and OnPaint reads both flags on the next paint, so every state change shows with
 * no further call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Drawing;

namespace MetroFramework.Controls
{
    /// <summary>
    /// A flat button. As an action-bar item (ItemMenu) it shows its image at the left and its
    /// Text beside it; otherwise (a title-bar button) its image centred. The image takes Zoom
    /// percent of the height. Hovered it turns the style colour.
    /// </summary>
    [ToolboxItem(false)]
    public class MetroFormButton : Button
    {
        private bool isHovered;
        private bool isPressed;

        public MetroFormButton()
        {
            // With UserPaint and AllPaintingInWmPaint the base button draws nothing itself;
            // ResizeRedraw repaints on every resize, which the layout needs because it is computed
            // from Width and Height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        [Category("Metro Appearance")]
        [DefaultValue(MetroColorStyle.Default)]
        public MetroColorStyle Style
        {
            get { return MetroStyleManager.Resolve(metroStyle, StyleManager, DesignMode); }
            set { metroStyle = value; }
        }
        private MetroColorStyle metroStyle;

        [Category("Metro Appearance")]
        [DefaultValue(MetroThemeStyle.Default)]
        public MetroThemeStyle Theme
        {
            get { return MetroStyleManager.Resolve(metroTheme, StyleManager, DesignMode); }
            set { metroTheme = value; }
        }
        private MetroThemeStyle metroTheme;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetroStyleManager StyleManager
        {
            get { return metroStyleManager; }
            set { metroStyleManager = value; }
        }
        private MetroStyleManager metroStyleManager;

        /// <summary>
        /// True for an action-bar item: image at the left, Text beside it.
        /// </summary>
        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool ItemMenu
        {
            get { return itemMenu; }
            set { itemMenu = value; Invalidate(); }
        }
        private bool itemMenu;

        /// <summary>
        /// Percent of the button's height that its Image takes.
        /// </summary>
        [DefaultValue(60)]
        [Category("Metro Appearance")]
        public int Zoom
        {
            get { return zoom; }
            // Zoom is not range-checked: above 100 the image side exceeds Height and top goes
            // negative, so the image spills past the edges.
            set { zoom = value; Invalidate(); }
        }
        private int zoom = 60;

        protected override void OnPaint(PaintEventArgs e)
        {
            Color backColor = Theme == MetroThemeStyle.Dark ? Color.FromArgb(17, 17, 17) : Color.White;
            Color foreColor = MetroPaint.ForeColor.Button.Normal(Theme);
            // Disabled wins over hover: a disabled button keeps the theme background and only dims
            // its text.
            if (!Enabled)
            {
                foreColor = MetroPaint.ForeColor.Button.Disabled(Theme);
            }
            else if (isHovered)
            {
                // Pressed shows only while hovered; the fill is the style colour darkened by 10
                // percent, and the text turns black or white to stand out from that fill.
                backColor = isPressed ? ControlPaint.Dark(MetroPaint.GetStyleColor(Style), 0.1f) : MetroPaint.GetStyleColor(Style);
                foreColor = MetroPaint.ForeColor.Control.Normal(Theme, Style);
            }
            e.Graphics.Clear(backColor);

            // Example: Height 50 and Zoom 60 give side 30 and top 10; an action-bar item puts the
            // image at left 10, a 50-wide title button also at 10, a 200-wide one at 85. Integer
            // division truncates.
            int side = Height * zoom / 100;
            int top = (Height - side) / 2;
            int left = itemMenu ? top : (Width - side) / 2;
            if (Image != null)
                e.Graphics.DrawImage(Image, left, top, side, side);

            if (itemMenu)
            {
                // The text starts at x = Height, leaving a square as wide as the button is tall
                // for the image, and takes the rest of the width.
                Rectangle textArea = new Rectangle(Height, 0, Width - Height, Height);
                TextRenderer.DrawText(e.Graphics, Text, Font, textArea, foreColor,
                    MetroPaint.GetTextFormatFlags(ContentAlignment.MiddleLeft));
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            isHovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button sets isPressed, while OnMouseUp clears it for any button.
            isPressed = e.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            isPressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }
    }
}
