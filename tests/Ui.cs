/*
 * Helpers that run the WinForms message loop for a time or until a condition holds, render a
 * control into a bitmap, call protected input handlers, and compare colours within a tolerance.
 * The assembly attribute runs tests one at a time, since they share the screen, the pointer and
 * the global style instance.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MetroFramework.Tests
{
    /// <summary>
    /// Drives controls as the message loop would: pumps it, renders a control, and calls the
    /// protected input handlers that a pointer would reach.
    /// </summary>
    internal static class Ui
    {
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // The loop runs at least once, so even 0 milliseconds processes pending messages once.
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        public static bool PumpUntil(Func<bool> condition, int milliseconds = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // Stops as soon as the condition holds or the time is up; the default limit is 3000
            // milliseconds.
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // The condition is checked again at the end, so a state reached during the last pass
            // still counts.
            return condition();
        }

        public static Bitmap Render(Control control)
        {
            // The caller owns the returned bitmap, which has the control's full size.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        /// <summary>
        /// Calls a protected On... handler, e.g. Input(button, "OnMouseEnter", EventArgs.Empty).
        /// </summary>
        public static void Input(Control control, string handler, EventArgs e)
        {
            // Only a method whose one parameter is exactly e's runtime type matches; with no
            // match, GetMethod returns null and Invoke throws NullReferenceException.
            MethodInfo method = control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { e.GetType() }, null);
            method.Invoke(control, new object[] { e });
        }

        public static MouseEventArgs Mouse(int x, int y, int delta = 0)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, delta);
        }

        public static void AssertColor(Color expected, Color actual, int tolerance = 12)
        {
            // Alpha is ignored and each channel may differ by the tolerance: (0, 174, 219) against
            // (5, 170, 230) passes at 12 but fails at 0.
            Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance
                && Math.Abs(expected.B - actual.B) <= tolerance, "expected " + expected + " but got " + actual);
        }
    }
}
