/*
 * Draws a separator as a solid bar filled with the current style color; MetroActionBar sets its
 * height from the bar's right padding.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using MetroFramework.Components;
using MetroFramework.Drawing;
using system = System.Windows.Forms;

namespace MetroFramework.Controls
{
	[ToolboxItem(false)]
	public class MetroSeparator : MetroPanel
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.Clear(MetroPaint.GetStyleColor(this.Style));
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// Invalidating after a resize makes the whole new area repaint in the style color.
			this.Invalidate();
		}
	}
}
