using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.ControlsClass;
using MetroFramework.Drawing;

namespace MetroFramework.Controls
{
	/// <summary>
	/// Side bar that mirrors a ContextMenuStrip as a top-down column of buttons and separators. It
	/// starts hidden, and SetLocation/Info decide how it slides in.
	/// </summary>
	[ToolboxItem(false)]
	public class MetroActionBar : MetroFlowLayoutPanel
	{
		public event EventHandler ItemClick;
		private MetroToolTip ToolTip;
		private ContextMenuStrip m_menu = null;
		private MenuInfo m_info = new MenuInfo();

		private bool m_manual = false;

		private void OnItemClick(object sender)
		{
			// With no subscribers nothing is raised.
			if (ItemClick == null) return;
			ItemClick(sender, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			ToolTip = new MetroToolTip();
			this.ToolTip.StyleManager = this.StyleManager;
		}

		protected override void OnStyleChanged(EventArgs e)
		{
			this.ToolTip.StyleManager = this.StyleManager;
			base.OnStyleChanged(e);
		}

		/// <summary>
		/// Initialized a new instance of the <see cref="MetroActionBar" /> class.
		/// </summary>
		public MetroActionBar()
		{
			InitializeComponent();
			Padding = new Padding(0, 3, 2, 0);
			this.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.WrapContents = false;
			this.Visible = false;
		}

		/// <summary>
		/// Gets or sets the Info to the related menu.
		/// </summary>
		public MenuInfo Info
		{
			get { return m_info; }
			set
			{
				m_info = value;
			}
		}

		/// <summary>
		/// Gets or sets the menu to display.
		/// </summary>
		public ContextMenuStrip Menu
		{
			get { return m_menu; }
			set
			{
				// Assigning a menu rebuilds every child control at once. Menu must not be null,
				// because Initialize enumerates Menu.Items. The old menu's items stop updating it.
				if (m_menu != null)
					foreach (ToolStripItem item in m_menu.Items)
					{
						item.TextChanged -= Item_TextChanged;
						item.EnabledChanged -= Item_EnabledChanged;
						item.VisibleChanged -= Item_VisibleChanged;
					}
				m_menu = value;
				Initialize();
			}
		}

		private void Initialize()
		{
			// In Location mode the bar keeps its full width and moves into view. In Size mode it
			// starts at zero width and is widened to show.
			if (Info.SlideMode == MenuInfo.eSlide.Location)
				this.Width = GetWidth();
			else this.Width = 0;

			// Disposing each old child also removes it from Controls.
			while (this.Controls.Count > 0)
				this.Controls[0].Dispose();

			// Only menu items and separators are mirrored; any other ToolStrip item type is
			// skipped.
			foreach (object obj in Menu.Items)
			{
				if (obj is ToolStripMenuItem)
				{
					AddItem(obj as ToolStripMenuItem);
				}
				else if (obj is ToolStripSeparator)
				{
					AddItem(obj as ToolStripSeparator);
				}
			}
		}

		private void AddItem(ToolStripSeparator item)
		{
			MetroSeparator separator = new MetroSeparator();
			// Separator thickness equals Padding.Right, the same as the edge line in OnPaint; with
			// the default Padding (0,3,2,0) that is 2 px.
			separator.Height = Padding.Right;
			separator.Margin = this.Padding;
			separator.StyleManager = this.StyleManager;
			separator.Width = GetWidthItem();

			this.Controls.Add(separator);
		}

		private void AddItem(ToolStripMenuItem item)
		{
			MetroFormButton button = new MetroFormButton();
			button.Height = Info.ItemHeight;
			button.Image = item.Image;
			button.Enabled = item.Enabled;
			button.Margin = this.Padding;
			button.ItemMenu = true;
			button.StyleManager = this.StyleManager;
			button.Text = item.Text;
			button.Width = GetWidthItem() - 1;
			button.Zoom = Info.ItemImageZoom;
			button.Tag = item;
			button.Click += new EventHandler(Control_Click);
			this.ToolTip.SetToolTip(button, item.Text);

			// The menu item's Tag is overwritten with its button so the change handlers below can
			// reach it.
			item.Tag = button;
			item.TextChanged += Item_TextChanged;
			item.EnabledChanged += Item_EnabledChanged;
			item.VisibleChanged += Item_VisibleChanged;
			this.Controls.Add(button);
		}

		private void Control_Click(object sender, EventArgs e)
		{
			// ItemClick is raised before the menu item's own Click runs.
			OnItemClick(sender);
			Control button = sender as Control;
			(button.Tag as ToolStripMenuItem).PerformClick();
		}

		//Propagate TEXT property to the targeted item
		private void Item_TextChanged(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			(item.Tag as Control).Text = item.Text;
			this.ToolTip.SetToolTip(item.Tag as Control, item.Text);

			// Fixed mode keeps the width; otherwise the bar is re-measured for the new text.
			if (Info.SizeMode == MenuInfo.eSize.Fixed)
				return;
			else m_manual = true;

			this.Width = GetWidth();

			m_manual = false;
		}

		//Propagate ENABLED property to the targeted item
		private void Item_EnabledChanged(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			(item.Tag as Control).Enabled = item.Enabled;
		}

		//Propagate VISIBLE property to the targeted item
		private void Item_VisibleChanged(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			(item.Tag as Control).Visible = item.Available;
		}

		private int GetWidth()
		{
			switch (Info.SizeMode)
			{
				case MenuInfo.eSize.Dynamic:
					Graphics g = this.CreateGraphics();
					// Starting from ItemHeight keeps the bar at least one square item wide.
					int value = Info.ItemHeight;

					foreach (object obj in Menu.Items)
					{
						if (obj is ToolStripMenuItem)
						{
							ToolStripMenuItem item = obj as ToolStripMenuItem;
							// Example: text measured at 80 px with ItemHeight 30 gives 110. The
							// widest item wins, and ItemWidth = 110 + Padding.Right 2 + 3 = 115.
							int width = (int)g.MeasureString(item.Text, DefaultFont).Width + Info.ItemHeight;

							if (width > value) value = width;
						}
					}
					g.Dispose();
					// Dynamic mode writes the result back into Info.ItemWidth, so later Fixed
					// reads see it.
					Info.ItemWidth = value + Padding.Right + 3;
					return Info.ItemWidth;
				case MenuInfo.eSize.Fixed:
					return Info.ItemWidth;
			}
			// Any other size mode keeps the current width.
			return this.Width;
		}

		private int GetWidthItem()
		{
			// Example: 115 - 0 - 2 = 113 for each child.
			return GetWidth() - Padding.Left - Padding.Right;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (SolidBrush brush = MetroPaint.GetStyleBrush(this.Style))
			using (Pen p = new Pen(brush, Padding.Right))
			{
				// The style-colored line along the right edge is Padding.Right thick.
				float x = this.Width - p.Width;

				//Draw a line to easily distinguish the Action with the Body of the form
				e.Graphics.DrawLine(p, x, 0, x, this.Height);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			this.Invalidate();

			//Force control in the menu to same with
			foreach (Control c in this.Controls)
			{
				// Keeps every mirrored control one pixel narrower than the inner width whenever
				// the bar resizes, for example while sliding in Size mode.
				c.Width = this.Width - Padding.Left - Padding.Right - 1;
			}
		}

		/// <summary>
		/// Set the position of control in the MetroActionBar according to the Info.SlideMode
		/// </summary>
		public void SetLocation()
		{
			switch (Info.SlideMode)
			{
				case MenuInfo.eSlide.Location:
					// A hidden bar is parked one full width left of x = 0, so moving it right
					// reveals it.
					if (!this.Visible)
						this.Left = -this.Width;
					break;
				case MenuInfo.eSlide.Size:
					this.Left = 0;
					break;
			}
		}

		public void ShowToolTip(bool visible)
		{
			this.ToolTip.Active = visible;
		}

		public int GetWidthClose()
		{
			// DockLeft keeps one item width plus the edge line visible when closed; for example,
			// 30 + 2 = 32.
			if (Info.StyleMode == MenuInfo.eStyle.DockLeft)
				return Info.ItemHeight + Padding.Right;

			return 0;
		}
	}
}
