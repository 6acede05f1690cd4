namespace MetroFramework
{
    /// <summary>
    /// Accent colours. Default means "not set": a control then takes its style manager's colour,
    /// or Blue.
    /// </summary>
    public enum MetroColorStyle
    {
        Default,
        Black,
        White,
        Silver,
        Blue,
        Green,
        Lime,
        Teal,
        Orange,
        Brown,
        Pink,
        Magenta,
        Purple,
        Red,
        Yellow
    }

    /// <summary>
    /// Default means "not set": a control then takes its style manager's theme, or Light.
    /// </summary>
    public enum MetroThemeStyle
    {
        Default,
        Light,
        Dark
    }

    public enum MetroButtonSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroButtonWeight
    {
        Light,
        Regular,
        Bold
    }

    public enum MetroLabelResizeFontMode
    {
        FixedFont,
        ResizeFont
    }

    /// <summary>
    /// How MetroButtonExt fills its face: the active colour in the centre, at the sides,
    /// everywhere, or nowhere.
    /// </summary>
    public enum MetroButtonExtPaintStyle
    {
        ActiveCenter,
        ActiveSides,
        FillActive,
        FillInactive
    }
}
