using System.Drawing;

namespace MetroFramework.ControlsClass
{
    /// <summary>
    /// How a MenuManager shows its menu: the slide, the item sizes, docking, and whether it is a
    /// drop-down menu (Context) instead of the action bar.
    /// </summary>
    public class MenuInfo
    {
        public MenuInfo()
        {
            SlideMode = eSlide.Location;
            SizeMode = eSize.Fixed;
            StyleMode = eStyle.Float;
            ItemHeight = 40;
            ItemWidth = 200;
            ItemImageZoom = 60;
            Context = false;
        }

        /// <summary>
        /// Location moves the bar in from the left; Size widens it from zero.
        /// </summary>
        public enum eSlide
        {
            Location,
            Size,
        }

        /// <summary>
        /// Fixed keeps ItemWidth; Dynamic measures the item texts.
        /// </summary>
        public enum eSize
        {
            Fixed,
            Dynamic,
        }

        /// <summary>
        /// Float slides over the form and hides when closed; DockLeft stays collapsed on the left.
        /// </summary>
        public enum eStyle
        {
            Float,
            DockLeft,
        }

        private eSlide m_slideMode;
        private eSize m_sizeMode;
        private eStyle m_styleMode;
        private int m_itemHeight;
        private int m_itemWidth;
        private int m_itemImageZoom;
        private bool m_context;

        public eSlide SlideMode
        {
            get { return m_slideMode; }
            set { m_slideMode = value; }
        }

        public eSize SizeMode
        {
            get { return m_sizeMode; }
            set { m_sizeMode = value; }
        }

        public eStyle StyleMode
        {
            get { return m_styleMode; }
            set { m_styleMode = value; }
        }

        public int ItemHeight
        {
            get { return m_itemHeight; }
            set { m_itemHeight = value; }
        }

        public int ItemWidth
        {
            get { return m_itemWidth; }
            set { m_itemWidth = value; }
        }

        /// <summary>
        /// Percent of ItemHeight that an item's image takes.
        /// </summary>
        public int ItemImageZoom
        {
            get { return m_itemImageZoom; }
            set { m_itemImageZoom = value; }
        }

        public bool Context
        {
            get { return m_context; }
            set { m_context = value; }
        }

        /// <summary>
        /// The item image size: ItemHeight x ItemImageZoom / 100 each way, e.g. 40 and 60 give
        /// 24x24.
        /// </summary>
        public Size GetSizeImage()
        {
            int side = ItemHeight * ItemImageZoom / 100;
            return new Size(side, side);
        }
    }
}
