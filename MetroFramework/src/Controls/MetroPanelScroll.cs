/*
 * Hosts a MetroPanel whose native scroll bars are hidden and puts styled MetroScrollBars beside
 * and below it. CheckScrollBar runs whenever this control or the inner panel is resized, and
 * whenever the orientation changes. It shows each styled bar only where the panel would scroll and
 * copies that axis's range. Dragging a bar writes AutoScrollPosition to the panel. The panel's own
 * Scroll and MouseWheel events copy its positions back into the bars, so both sides stay in step.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace MetroFramework.Controls
{
	[Designer("MetroFramework.Design.Controls.MetroScrollablePanelDesigner, MetroFramework.Design")]
	[ToolboxBitmap(typeof(Panel))]
	public class MetroPanelScroll : MetroUserControl
	{
		private IContainer components;
		private MetroTableLayoutPanel metroTableLayoutPanel;
		private MetroPanel scrollablePanel;
		public MetroScrollBar horizontalScrollbar;
		public MetroScrollBar verticalScrollbar;

		/// <summary>
		/// Both lets either bar appear; the other values each suppress one axis in CheckScrollBar.
		/// </summary>
		private eScrollOrientation m_ScrollOrientationType = eScrollOrientation.Both;
		/// <summary>
		/// True only while a styled bar's Scroll handler is moving the panel.
		/// </summary>
		private bool m_manual = false;
		private bool m_invalidateScrolling = false;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The panel fills cell (0,0), the vertical bar sits in column 1 and the horizontal bar in
		/// row 1. That column and row use default auto-size styles, so a hidden bar takes no space.
		/// </summary>
		private void InitializeComponent()
		{
			this.metroTableLayoutPanel = new MetroFramework.Controls.MetroTableLayoutPanel();
			this.horizontalScrollbar = new MetroFramework.Controls.MetroScrollBar();
			this.verticalScrollbar = new MetroFramework.Controls.MetroScrollBar();
			this.scrollablePanel = new MetroFramework.Controls.MetroPanel();
			this.metroTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// metroTableLayoutPanel
			// 
			this.metroTableLayoutPanel.ColumnCount = 2;
			this.metroTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.metroTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.metroTableLayoutPanel.Controls.Add(this.horizontalScrollbar, 0, 1);
			this.metroTableLayoutPanel.Controls.Add(this.verticalScrollbar, 1, 0);
			this.metroTableLayoutPanel.Controls.Add(this.scrollablePanel, 0, 0);
			this.metroTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.metroTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.metroTableLayoutPanel.Name = "metroTableLayoutPanel";
			this.metroTableLayoutPanel.RowCount = 2;
			this.metroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.metroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.metroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.metroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.metroTableLayoutPanel.Size = new System.Drawing.Size(476, 231);
			this.metroTableLayoutPanel.TabIndex = 0;
			// 
			// horizontalScrollbar
			// 
			this.horizontalScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.horizontalScrollbar.LargeChange = 10;
			this.horizontalScrollbar.Location = new System.Drawing.Point(0, 221);
			this.horizontalScrollbar.Margin = new System.Windows.Forms.Padding(0);
			this.horizontalScrollbar.Maximum = 100;
			this.horizontalScrollbar.Minimum = 0;
			this.horizontalScrollbar.MouseWheelBarPartitions = 10;
			this.horizontalScrollbar.Name = "horizontalScrollbar";
			this.horizontalScrollbar.Orientation = MetroFramework.Controls.MetroScrollOrientation.Horizontal;
			this.horizontalScrollbar.ScrollbarSize = 10;
			this.horizontalScrollbar.Size = new System.Drawing.Size(476, 10);
			this.horizontalScrollbar.TabIndex = 6;
			this.horizontalScrollbar.UseBarColor = true;
			this.horizontalScrollbar.UseSelectable = true;
			this.horizontalScrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HorizontalScrollbarScroll);
			// 
			// verticalScrollbar
			// 
			this.verticalScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.verticalScrollbar.LargeChange = 10;
			this.verticalScrollbar.Location = new System.Drawing.Point(466, 0);
			this.verticalScrollbar.Margin = new System.Windows.Forms.Padding(0);
			this.verticalScrollbar.Maximum = 100;
			this.verticalScrollbar.Minimum = 0;
			this.verticalScrollbar.MouseWheelBarPartitions = 10;
			this.verticalScrollbar.Name = "verticalScrollbar";
			this.verticalScrollbar.Orientation = MetroFramework.Controls.MetroScrollOrientation.Vertical;
			this.verticalScrollbar.ScrollbarSize = 10;
			this.verticalScrollbar.Size = new System.Drawing.Size(10, 221);
			this.verticalScrollbar.TabIndex = 7;
			this.verticalScrollbar.UseBarColor = true;
			this.verticalScrollbar.UseSelectable = true;
			this.verticalScrollbar.Visible = false;
			this.verticalScrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VerticalScrollbarScroll);
			// 
			// scrollablePanel
			// 
			this.scrollablePanel.AutoScroll = true;
			this.scrollablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollablePanel.HideScrollBar = true;
			this.scrollablePanel.Location = new System.Drawing.Point(0, 0);
			this.scrollablePanel.Margin = new System.Windows.Forms.Padding(0);
			this.scrollablePanel.Name = "scrollablePanel";
			this.scrollablePanel.Size = new System.Drawing.Size(476, 221);
			this.scrollablePanel.TabIndex = 8;
			this.scrollablePanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollablePanel_Scroll);
			// 
			// MetroPanelScroll
			// 
			this.Controls.Add(this.metroTableLayoutPanel);
			this.Name = "MetroPanelScroll";
			this.Size = new System.Drawing.Size(476, 231);
			this.metroTableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Content serialization lets the designer persist the controls placed inside the inner
		/// panel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MetroPanel ScrollablePanel
		{
			get
			{
				return this.scrollablePanel;
			}
		}
		#endregion
		#region Ctor
		public MetroPanelScroll()
		{
			InitializeComponent();
			scrollablePanel.MouseWheel += new MouseEventHandler(scrollablePanel_MouseWheel);
			// A new inner panel size can change whether it needs to scroll, so the bars are
			// rechecked.
			this.scrollablePanel.SizeChanged += new System.EventHandler(this.scrollablePanel_SizeChanged);
		}
		#endregion

		private void scrollablePanel_SizeChanged(object sender, System.EventArgs e)
		{
			CheckScrollBar();
		}

		/// <summary>
		/// The wheel scrolls the inner panel natively; the styled bars are then moved to match.
		/// </summary>
		private void scrollablePanel_MouseWheel(object sender, MouseEventArgs e)
		{
			// An axis the panel cannot scroll is skipped, so that bar keeps its Value.
			if (scrollablePanel.VerticalScroll.Visible)
			{
				this.verticalScrollbar.Value = scrollablePanel.VerticalScroll.Value;
			}
			if (scrollablePanel.HorizontalScroll.Visible)
			{
				this.horizontalScrollbar.Value = scrollablePanel.HorizontalScroll.Value;
			}
		}
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			CheckScrollBar();
		}
		public void CheckScrollBar()
		{
			// Skipped at design time so the designer keeps the laid-out bars.
			if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime || this.DesignMode)
				return;
			// A styled bar shows only when the inner panel would scroll that way and the
			// orientation allows it. Its range is copied so its Value maps one-to-one onto
			// AutoScrollPosition.
			horizontalScrollbar.Visible = ((this.scrollablePanel.HorizontalScroll.Visible) && (ScrollOrientationType != eScrollOrientation.VerticalScroll));
			if (horizontalScrollbar.Visible)
			{
				this.horizontalScrollbar.Minimum = this.scrollablePanel.HorizontalScroll.Minimum;
				this.horizontalScrollbar.Maximum = this.scrollablePanel.HorizontalScroll.Maximum;
				this.horizontalScrollbar.SmallChange = this.scrollablePanel.HorizontalScroll.SmallChange;
				this.horizontalScrollbar.LargeChange = this.scrollablePanel.HorizontalScroll.LargeChange;
			}
			// Example: with ScrollOrientationType VerticalScroll and a panel overflowing both
			// ways, the horizontal bar is hidden and only the vertical bar shows.
			verticalScrollbar.Visible = ((this.scrollablePanel.VerticalScroll.Visible) && (ScrollOrientationType != eScrollOrientation.HorizontalScroll));
			if (verticalScrollbar.Visible)
			{
				this.verticalScrollbar.Minimum = this.scrollablePanel.VerticalScroll.Minimum;
				this.verticalScrollbar.Maximum = this.scrollablePanel.VerticalScroll.Maximum;
				this.verticalScrollbar.SmallChange = this.scrollablePanel.VerticalScroll.SmallChange;
				this.verticalScrollbar.LargeChange = this.scrollablePanel.VerticalScroll.LargeChange;
			}
		}

		private void HorizontalScrollbarScroll(object sender, ScrollEventArgs e)
		{
			// m_manual stops scrollablePanel_Scroll from writing the resulting panel scroll back
			// into the bars.
			m_manual = true;
			// The other axis is taken from the other bar, so only this axis moves.
			scrollablePanel.AutoScrollPosition = new Point(e.NewValue, verticalScrollbar.Value);
			// Off by default; when set, the panel is repainted after every bar-driven move.
			if (InvalidateScrolling)
				scrollablePanel.Invalidate();
			m_manual = false;
		}

		private void VerticalScrollbarScroll(object sender, ScrollEventArgs e)
		{
			m_manual = true;
			scrollablePanel.AutoScrollPosition = new Point(horizontalScrollbar.Value, e.NewValue);
			if (InvalidateScrolling)
				scrollablePanel.Invalidate();
			m_manual = false;
		}

		private void scrollablePanel_Scroll(object sender, ScrollEventArgs e)
		{
			// Ignores scrolls caused by the styled bars themselves.
			if (m_manual)
				return;

			// Example: a vertical panel scroll to 40 sets verticalScrollbar.Value to 40, keeping
			// the thumb aligned.
			switch (e.ScrollOrientation)
			{
				case ScrollOrientation.HorizontalScroll:
					horizontalScrollbar.Value = e.NewValue;
					break;
				case ScrollOrientation.VerticalScroll:
					verticalScrollbar.Value = e.NewValue;
					break;
			}
		}

		/// <summary>
		/// Indicates whether the scrollable panel is invalidated while scrolling with the scrollbars.
		/// Default false here.
		/// </summary>
		public bool InvalidateScrolling
		{
			get { return this.m_invalidateScrolling; }
			set { m_invalidateScrolling = value; }
		}
		/// <summary>
		/// Changing this property rechecks which bars are shown.
		/// </summary>
		public eScrollOrientation ScrollOrientationType
		{
			get { return m_ScrollOrientationType; }
			set
			{
				m_ScrollOrientationType = value;
				// Visibility is re-evaluated as soon as the orientation changes.
				CheckScrollBar();
			}
		}

	}
}
