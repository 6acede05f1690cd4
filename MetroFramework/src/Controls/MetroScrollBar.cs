using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Drawing;

namespace MetroFramework.Controls
{
    /// <summary>
    /// A flat scroll bar: a track and a thumb whose length is LargeChange's share of the range.
    /// Value runs from Minimum to Maximum - LargeChange + 1, as a native scroll bar's does. A
    /// drag of the thumb, a click on the track (one LargeChange) and the wheel (the range split
    /// into MouseWheelBarPartitions) move it and raise Scroll; setting Value in code does not.
    /// </summary>
    [DefaultEvent("Scroll")]
    public class MetroScrollBar : Control
    {
        public event ScrollEventHandler Scroll;

        private MetroScrollOrientation orientation = MetroScrollOrientation.Vertical;
        private int minimum = 0;
        private int maximum = 100;
        private int smallChange = 1;
        private int largeChange = 10;
        private int curValue = 0;
        private int mouseWheelBarPartitions = 10;
        private int scrollbarSize = 10;
        private bool useBarColor;
        private MetroColorStyle metroStyle;

        // Pointer offset inside the thumb while it is dragged, or -1.
        private int dragOffset = -1;

        public MetroScrollBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        [Category("Metro Appearance")]
        [DefaultValue(MetroColorStyle.Default)]
        public MetroColorStyle Style
        {
            get { return metroStyle; }
            set { metroStyle = value; Invalidate(); }
        }

        public MetroScrollOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; Invalidate(); }
        }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; Value = curValue; }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Value = curValue; }
        }

        public int SmallChange
        {
            get { return smallChange; }
            set { smallChange = value; }
        }

        public int LargeChange
        {
            get { return largeChange; }
            set { largeChange = value; Value = curValue; }
        }

        /// <summary>
        /// Kept within Minimum..Maximum - LargeChange + 1; raises no Scroll.
        /// </summary>
        public int Value
        {
            get { return curValue; }
            set
            {
                curValue = Math.Max(minimum, Math.Min(value, MaximumValue));
                Invalidate();
            }
        }

        public int MouseWheelBarPartitions
        {
            get { return mouseWheelBarPartitions; }
            set { mouseWheelBarPartitions = value; }
        }

        /// <summary>
        /// The thickness of the bar: its Width when vertical, its Height when horizontal.
        /// </summary>
        public int ScrollbarSize
        {
            get { return scrollbarSize; }
            set
            {
                scrollbarSize = value;
                if (orientation == MetroScrollOrientation.Vertical) Width = value;
                else Height = value;
            }
        }

        /// <summary>
        /// Paints the thumb in the style colour instead of grey.
        /// </summary>
        public bool UseBarColor
        {
            get { return useBarColor; }
            set { useBarColor = value; Invalidate(); }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool UseSelectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        private int MaximumValue
        {
            get { return Math.Max(minimum, maximum - largeChange + 1); }
        }

        private int TrackLength
        {
            get { return orientation == MetroScrollOrientation.Vertical ? Height : Width; }
        }

        private int ThumbLength
        {
            get
            {
                int range = Math.Max(1, maximum - minimum + 1);
                int length = (int)((long)TrackLength * Math.Min(largeChange, range) / range);
                return Math.Min(TrackLength, Math.Max(scrollbarSize, length));
            }
        }

        private int ThumbPosition
        {
            get
            {
                int span = MaximumValue - minimum;
                if (span <= 0) return 0;
                return (int)((long)(TrackLength - ThumbLength) * (curValue - minimum) / span);
            }
        }

        protected override Size DefaultSize
        {
            get { return new Size(10, 10); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.FromArgb(234, 234, 234));
            Color thumbColor = useBarColor ? MetroPaint.GetStyleColor(metroStyle) : Color.FromArgb(153, 153, 153);
            using (SolidBrush brush = new SolidBrush(thumbColor))
            {
                if (orientation == MetroScrollOrientation.Vertical)
                    e.Graphics.FillRectangle(brush, 0, ThumbPosition, Width, ThumbLength);
                else
                    e.Graphics.FillRectangle(brush, ThumbPosition, 0, ThumbLength, Height);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;

            int position = orientation == MetroScrollOrientation.Vertical ? e.Y : e.X;
            if (position < ThumbPosition)
                MoveTo(curValue - largeChange, ScrollEventType.LargeDecrement);
            else if (position >= ThumbPosition + ThumbLength)
                MoveTo(curValue + largeChange, ScrollEventType.LargeIncrement);
            else
                dragOffset = position - ThumbPosition;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragOffset < 0) return;

            // The thumb's new start, as a share of the free track, gives the value.
            int free = TrackLength - ThumbLength;
            if (free <= 0) return;
            int start = (orientation == MetroScrollOrientation.Vertical ? e.Y : e.X) - dragOffset;
            MoveTo(minimum + (int)((long)start * (MaximumValue - minimum) / free), ScrollEventType.ThumbTrack);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragOffset = -1;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One notch moves the range divided by MouseWheelBarPartitions, up for a positive delta.
            int step = (maximum - minimum) / Math.Max(1, mouseWheelBarPartitions);
            int notches = e.Delta / 120;
            MoveTo(curValue - notches * step, notches > 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement);
        }

        /// <summary>
        /// Sets the value as the user moved it and raises Scroll when it changed.
        /// </summary>
        private void MoveTo(int newValue, ScrollEventType type)
        {
            int oldValue = curValue;
            Value = newValue;
            if (curValue == oldValue) return;

            if (Scroll != null)
                Scroll(this, new ScrollEventArgs(type, oldValue, curValue,
                    orientation == MetroScrollOrientation.Horizontal ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll));
        }
    }
}
