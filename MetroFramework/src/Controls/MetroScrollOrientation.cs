namespace MetroFramework.Controls
{
    public enum MetroScrollOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Which bars MetroPanelScroll may show.
    /// </summary>
    public enum eScrollOrientation
    {
        Both,
        HorizontalScroll,
        VerticalScroll
    }
}
