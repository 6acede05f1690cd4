/*
 * Declares the members shared by styled controls: three custom paint events, which the control
 * tests expect in background, paint, foreground order, the style settings, and four Use flags.
 */
using System;
using MetroFramework.Components;
using MetroFramework.Drawing;

namespace MetroFramework.Interfaces
{
    /// <summary>
    /// The members that every styled control shares.
    /// </summary>
    public interface IMetroControl
    {
        event EventHandler<MetroPaintEventArgs> CustomPaintBackground;
        event EventHandler<MetroPaintEventArgs> CustomPaint;
        event EventHandler<MetroPaintEventArgs> CustomPaintForeground;

        MetroColorStyle Style { get; set; }
        MetroThemeStyle Theme { get; set; }
        MetroStyleManager StyleManager { get; set; }

        bool UseCustomBackColor { get; set; }
        bool UseCustomForeColor { get; set; }
        bool UseStyleColors { get; set; }
        bool UseSelectable { get; set; }
    }
}
