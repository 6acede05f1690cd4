/*
 * Drives a form's menu button so that it opens either a context menu or a sliding action bar, and
 * mirrors a list of right-hand title buttons onto the controls or tool-strip items stored in their
 * Tag. Setting Parent and ButtonMenu wires the form's resize and the button's click, hover and
 * leave events; SetContextMenuStrip then picks the mode from MenuInfo.Context, so Parent and
 * MenuInfo must be set before it. Three WinForms timers share the state: hover opens the bar,
 * leave closes a hover-opened bar once the cursor is off both bar and button, and the slide timer
 * moves or resizes the bar by Speed pixels per tick until it reaches its end state. m_show holds
 * the target state and m_automatic records whether the hover path opened the bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;
using MetroFramework.Drawing;


namespace MetroFramework.ControlsClass
{
    public class MenuManager
    {
        #region Control
        /// <summary>
        /// Buttons whose Tag holds a Control or ToolStripItem; InitializeButtonListRight links each
        /// one to its tagged source, and GetItem finds the button again from that source.
        /// </summary>
        private List<MetroFormButton> m_buttonListRight = new List<MetroFormButton>();
        private MetroFormButton m_buttonMenu;
        private MetroForm m_parent;
        #endregion

        #region Menu Info
        /// <summary>
        /// The action bar receives this instance as its Info when it is created and keeps it, so
        /// assigning a new MenuInfo later does not reach an existing bar.
        /// </summary>
        private MenuInfo m_menuInfo = new MenuInfo();
        /// <summary>
        /// Pixels moved or resized per slide tick; with the default 10 ms interval the bar moves 10
        /// px every tick.
        /// </summary>
        private int m_speed = 10;
        #endregion
        #region Field Slide
        /// <summary>
        /// True only when the hover timer opened the bar; only then do the leave timer and an item
        /// click close it again.
        /// </summary>
        private bool m_automatic;
        private Timer m_timerLeave;
        private Timer m_timerHover;
        private Timer m_timerSlide;
        /// <summary>
        /// Target state of the slide: true while opening or open, false while closing or closed.
        /// </summary>
        private bool m_show = false;
        #endregion
        #region Field ActionBar
        private MetroActionBar m_actionBar;
        #endregion
        #region Field ContextMenu
        private ContextMenuStrip m_contextMenuStrip;
        #endregion
        #region Field
        private int m_paddingLeft;
        #endregion
        #region Field ToolTip
        private MetroToolTip m_toolTip;
        #endregion

        #region List Button Right
        public List<MetroFormButton> ButtonListRight
        {
            get { return m_buttonListRight; }
        }
        #endregion

        #region ButtonMenu
        public MetroFormButton ButtonMenu
        {
            get { return m_buttonMenu; }
            set
            {
                m_buttonMenu = value;
                // Each assignment subscribes the click, hover and leave handlers on the new
                // button.
                InitializeEventButtonMenu();
            }
        }
        #endregion

        #region MetroForm
        public MetroForm Parent
        {
            get { return m_parent; }
            set
            {
                // The left padding is read once, at assignment; Parent_SizeChanged is subscribed
                // each time a form is assigned.
                m_parent = value;
                m_parent.SizeChanged += new EventHandler(Parent_SizeChanged);
                m_paddingLeft = m_parent.Padding.Left;
            }
        }
        #endregion

        #region MenuInfo
        public MenuInfo MenuInfo
        {
            get { return m_menuInfo; }
            set { m_menuInfo = value; }
        }
        #endregion

        #region Slide

        /// <summary>
        /// Size Parent Changed
        /// </summary>
        private void Parent_SizeChanged(object sender, EventArgs e)
        {
            #region License Manager
            // In the designer the menus are not resized.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            #endregion

            if (Parent == null) return;
            if (ContextMenuStrip == null) return;

            // Example: a form 600 px high with top padding 30 gives menus 570 px high, filling the
            // area below the title bar.
            Int32 _height = Parent.Height - Parent.Padding.Top;

            ContextMenuStrip.Height = _height;

            if (ActionBar == null) return;
            ActionBar.Height = _height;
        }

        /// <summary>
        /// Speed
        /// </summary>
        public int Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }

        /// <summary>
        /// Slide Interval
        /// </summary>
        public int Interval
        {
            // Milliseconds between slide steps; with Speed it sets the slide's duration, e.g. a
            // 200 px bar at 10 px per tick takes 20 ticks.
            get { return m_timerSlide.Interval; }
            set
            {
                m_timerSlide.Interval = value;
            }
        }
        #endregion


        public MenuManager()
        {
            // Both delay timers wait 800 ms, so the bar opens 800 ms after MouseHover and a
            // hover-opened bar closes no sooner than 800 ms after the cursor leaves.
            m_timerLeave = new Timer();
            m_timerLeave.Interval = 800;
            m_timerLeave.Tick += new EventHandler(TimerLeave_Tick);

            m_timerHover = new Timer();
            m_timerHover.Interval = 800;
            m_timerHover.Tick += new EventHandler(TimerHover_Tick);

            m_timerSlide = new Timer();
            m_timerSlide.Interval = 10;
            m_timerSlide.Tick += new EventHandler(TimerSlide_Tick);
        }
        private MetroActionBar ActionBar
        {
            get { return m_actionBar; }
        }
        private ContextMenuStrip ContextMenuStrip
        {
            get { return m_contextMenuStrip; }
            set { m_contextMenuStrip = value; }
        }

        #region SetContextMenuStrip
        public void SetContextMenuStrip(ContextMenuStrip control)
        {
            // Stored in both modes, because Parent_SizeChanged resizes it and ShowContext opens
            // it.
            ContextMenuStrip = control;
            if (this.MenuInfo.Context == false)
            {
                // The bar is created and added to Parent only on the first call; later calls
                // reinitialise and reuse it, so Parent must be set before the first call.
                if (m_actionBar == null)
                {
                    //Control Action Bar
                    m_actionBar = new MetroActionBar();
                    m_actionBar.Info = this.MenuInfo;
                    m_actionBar.ItemClick += new EventHandler(ActionBar_ItemClick);
                    Parent.Controls.Add(m_actionBar);
                }

                //Initialize ActionBar
                InitializeActionBar(ActionBar);

                //Menu In Action Bar
                ActionBar.Menu = control;

                //Initialize Event ActionBar
                InitializeEventActionBar(ActionBar);
            }
            else
            {
                //Initialize Context Menu
                InitializeContextMenuStrip(ContextMenuStrip);
            }
        }
        private void ActionBar_ItemClick(object sender, EventArgs e)
        {
            // A docked-left bar stays in place; otherwise an item click closes only a bar that
            // hover opened, while a bar opened by a click stays open.
            if (this.MenuInfo.StyleMode != MenuInfo.eStyle.DockLeft)
            {
                if (m_automatic == true)
                {
                    //Reset Timer
                    ResetTimer();

                    //Close Action Bar
                    HideActionBar(ActionBar);
                    m_automatic = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Event ButtonMenu
        /// </summary>
        private void InitializeEventButtonMenu()
        {
            ButtonMenu.Click += new EventHandler(ButtonMenu_Click);

            ButtonMenu.MouseHover += new EventHandler(ButtonMenu_MouseHover);
            ButtonMenu.MouseLeave += new EventHandler(ButtonMenu_MouseLeave);
        }
        private void ButtonMenu_Click(object sender, EventArgs e)
        {
            // In context mode the click opens the strip below the button; ActionBar is then null
            // unless an earlier call in bar mode created it, so the method returns.
            if (this.MenuInfo.Context == true)
            {
                ShowContext(ButtonMenu);
            }
            if (ActionBar == null) return;
            //Reset Timer
            ResetTimer();
            // A click takes manual control: pending hover and leave timers are stopped and the
            // leave timer will not close this bar.
            m_automatic = false;

            if (m_show == true)
            {
                //Close Action Bar
                HideActionBar(ActionBar);
            }
            else
            {
                //Show Action Bar
                ShowActionBar(ActionBar);
            }

        }
        private void ShowContext(Control control)
        {
            // Opens the strip at the button's bottom-left corner, in the button's client
            // coordinates.
            ContextMenuStrip.Show(control, new Point(0, control.Height));
        }
        private void ButtonMenu_MouseHover(object sender, EventArgs e)
        {
            m_timerHover.Start();
        }
        private void ButtonMenu_MouseLeave(object sender, EventArgs e)
        {
            // Leaving cancels a pending hover open and starts the close check; the leave tick
            // itself decides whether anything closes.
            m_timerHover.Stop();
            m_timerLeave.Start();
        }
        private bool IsMouseLeave(Control control)
        {
            // The cursor counts as inside when it is over either the given control or ButtonMenu,
            // so moving from the button onto the bar keeps the bar open.
            Point _locationMouse = control.PointToClient(Cursor.Position);
            Rectangle _clientRectangle = control.ClientRectangle;

            if (_clientRectangle.Contains(_locationMouse) == true) return false;

            _locationMouse = ButtonMenu.PointToClient(Cursor.Position);

            if (ButtonMenu.ClientRectangle.Contains(_locationMouse) == true) return false;

            return true;
        }

        /// <summary>
        /// ContextMenuStrip
        /// </summary>
        private void InitializeContextMenuStrip(ContextMenuStrip control)
        {
            control.ImageScalingSize = MenuInfo.GetSizeImage();

            // Dynamic size lets the strip size itself; otherwise it is fixed at the form's inner
            // height and ItemWidth.
            control.AutoSize = (this.MenuInfo.SizeMode == MenuInfo.eSize.Dynamic ? true : false);
            control.Height = Parent.Height - Parent.Padding.Top;
            control.Width = MenuInfo.ItemWidth;

            //Initialize Menu Item
            InitializeContextMenuStripItems(control.Items, this.MenuInfo.SizeMode == MenuInfo.eSize.Dynamic ? true : false);
        }

        /// <summary>
        /// ContextMenuStrip Item
        /// </summary>
        private void InitializeContextMenuStripItems(ToolStripItemCollection itemList, bool AutoSize)
        {
            // Only ToolStripMenuItem entries are styled; separators and other item types are left
            // as they are.
            foreach (Object DropDownItem in itemList)
            {
                if (DropDownItem is ToolStripMenuItem == true)
                {
                    ToolStripMenuItem _toolStripMenuItem = DropDownItem as ToolStripMenuItem;

                    _toolStripMenuItem.AutoSize = AutoSize;
                    _toolStripMenuItem.Size = new Size(MenuInfo.ItemWidth, MenuInfo.ItemHeight);

                    // Text-only items become section headers: 20 px high instead of ItemHeight,
                    // disabled so they do not act as commands, and drawn by MenuItem_Paint. Other
                    // items have their submenus styled recursively with AutoSize off.
                    if (_toolStripMenuItem.DisplayStyle == ToolStripItemDisplayStyle.Text)
                    {
                        //Item Text
                        _toolStripMenuItem.Size = new Size(MenuInfo.ItemWidth, 20);

                        _toolStripMenuItem.Enabled = false;
                        // Only MenuItem_Paint's text shows, not the item's own disabled text.
                        _toolStripMenuItem.ForeColor = Color.Transparent;

                        _toolStripMenuItem.Paint += new PaintEventHandler(MenuItem_Paint);
                    }
                    else
                    {
                        //Initialize DropDown
                        InitializeContextMenuStripItems(_toolStripMenuItem.DropDownItems, false);
                    }
                }
            }
        }
        private void MenuItem_Paint(object sender, PaintEventArgs e)
        {
            // The strip passed to SetContextMenuStrip must be a MetroContextMenu here, since its
            // Theme and Style pick the fill and text colours.
            MetroContextMenu _metroContextMenu = ContextMenuStrip as MetroContextMenu;
            ToolStripMenuItem _ToolStripMenuItem = sender as ToolStripMenuItem;
            // The item's own row, not e.ClipRectangle: Mono passes the whole strip's clip. Mono
            // also keeps Size at the value set while the laid-out row is larger, hence Bounds.Size.
            Rectangle _clipRectangle = new Rectangle(Point.Empty, _ToolStripMenuItem.Bounds.Size);

            Color _color = MetroPaint.GetStyleColor(_metroContextMenu.Style);
            SolidBrush _SolidBrush = new SolidBrush(MetroPaint.ForeColor.Control.Normal(_metroContextMenu.Theme,
                                                                                        _metroContextMenu.Style));
            StringFormat _StringFormat = new StringFormat();

            _StringFormat.Alignment = StringAlignment.Near;
            _StringFormat.LineAlignment = StringAlignment.Center;

            // The row is filled with the style colour before the text is drawn.
            using (SolidBrush _fillBrush = new SolidBrush(_color))
                e.Graphics.FillRectangle(_fillBrush, _clipRectangle);

            // Example: a row of (0,0,100,20) becomes (5,0,100,20) after Offset and then
            // (7,0,96,20) after Inflate. The text is indented 7 px and narrowed by 4 px.
            _clipRectangle.Offset(5, 0);
            _clipRectangle.Inflate(-2, 0);

            e.Graphics.DrawString(_ToolStripMenuItem.Text, _ToolStripMenuItem.Font, _SolidBrush,
                                 _clipRectangle, _StringFormat);
            // Brush and format are created on every paint and disposed here.
            _SolidBrush.Dispose();
            _StringFormat.Dispose();
        }
        /// <summary>
        /// Initialize Action Bar
        /// </summary>

        private void InitializeActionBar(MetroActionBar control)
        {
            // The bar starts just below the top padding and spans the rest of the form's height.
            control.StyleManager = Parent.StyleManager;

            control.Top = Parent.Padding.Top;
            control.Height = Parent.Height - Parent.Padding.Top;

            // A docked-left bar is never fully hidden: the slide timer collapses it while it stays
            // visible at the left edge.
            if (this.MenuInfo.StyleMode == MenuInfo.eStyle.DockLeft)
            {
                //Close Action Bar
                HideActionBar(control);
                control.Visible = true;
                control.BringToFront();
            }
        }
        /// <summary>
        /// Event ActionBar
        /// </summary>
        private void InitializeEventActionBar(Control control)
        {
            control.MouseLeave += new EventHandler(ActionBar_MouseLeave);
        }
        private void ActionBar_MouseLeave(object sender, EventArgs e)
        {
            m_timerLeave.Start();
        }
        private void ShowActionBar(MetroActionBar control)
        {
            // The target is set before the timer starts, since each tick reads m_show to pick the
            // direction.
            m_show = true;
            control.SetLocation();
            control.Visible = true;
            control.BringToFront();
            m_timerSlide.Start();
        }
        private void HideActionBar(MetroActionBar control)
        {
            // Hiding only changes the target; the tick that finishes the slide sets Visible to
            // false.
            m_show = false;
            m_timerSlide.Start();
        }
        private void SlideActionBarLocation(MetroActionBar control)
        {
            try
            {
                // If called off the UI thread, the method re-runs itself through Parent.Invoke.
                if (Parent.InvokeRequired == false)
                {
                    Int32 _Left = 0;
                    // Example with Speed 10 and a 200 px bar at Left -200: each tick adds 10, and
                    // the tick that reaches 0 falls through to the final step with Left 0.
                    if (m_show == true)
                    {
                        _Left = control.Left;
                        _Left += Speed;

                        if (_Left < 0)
                        {
                            control.Left = _Left;
                            return;
                        }
                        _Left = 0;
                    }
                    else
                    {
                        // Closing works from the right edge: Right 200 becomes 190, giving Left
                        // -10; once the edge would drop below 0 the bar is parked at Left -Width.
                        _Left = control.Right;
                        _Left -= Speed;

                        if (_Left >= 0)
                        {
                            control.Left = _Left - control.Width;
                            return;
                        }
                        _Left = -control.Width;
                    }
                    control.ShowToolTip(false);

                    // Visibility is assigned from m_show and the branch follows it: the button
                    // shows the back image while the bar is open and the menu image while it is
                    // closed.
                    if (control.Visible = m_show)
                    {
                        ButtonMenu.Image = Properties.Resources.Back_50;
                    }
                    else
                    {
                        ButtonMenu.Image = Properties.Resources.MenuW_50;
                    }
                    
                    control.Left = _Left;

                    // The slide timer is stopped here, after the final position is set, or by the
                    // catch below when a step fails, so a failing slide does not tick forever.
                    m_timerSlide.Stop();
                }
                else
                {
                    Parent.Invoke((MethodInvoker)delegate
                    {
                        SlideActionBarLocation(control);
                    });
                }
            }catch{ m_timerSlide.Stop(); }
        }
        private void SlideActionBarSize(MetroActionBar control)
        {
            try
            {
                if (Parent.InvokeRequired == false)
                {
                    Int32 _Width = 0;
                    if (m_show == true)
                    {
                        _Width = control.Width;
                        _Width += Speed;

                        // Example with ItemWidth 200 and Speed 10: the width grows 10 per tick,
                        // and the step that would reach 200 sets exactly 200 and stops the timer;
                        // closing shrinks the same way down to GetWidthClose().
                        if (_Width < MenuInfo.ItemWidth)
                        {
                            control.Width = _Width;
                            return;
                        }
                        _Width = MenuInfo.ItemWidth;
                    }
                    else
                    {
                        _Width = control.Width;
                        _Width -= Speed;

                        if (_Width >= ActionBar.GetWidthClose())
                        {
                            control.Width = _Width;
                            return;
                        }
                        _Width = ActionBar.GetWidthClose();
                    }

                    control.Width = _Width;
                    m_timerSlide.Stop();

                    // Outside DockLeft the bar ends hidden or shown, as in the location slide.
                    if (this.MenuInfo.StyleMode != MenuInfo.eStyle.DockLeft)
                    {
                        control.ShowToolTip(false);

                        if (control.Visible = m_show)
                        {
                            ButtonMenu.Image = Properties.Resources.Back_50;
                        }
                        else
                        {
                            ButtonMenu.Image = Properties.Resources.MenuW_50;
                        }
                    }
                    else
                    {
                        // Docked left, the form's left padding follows the bar's final width, so
                        // the form's layout starts to the right of the bar.
                        Parent.Padding = new Padding(_Width, Parent.Padding.Top, Parent.Padding.Right, Parent.Padding.Bottom);

                        // ShowToolTip is passed true only when the bar ends collapsed.
                        control.ShowToolTip(!m_show);
                    }
                }
                else
                {
                    Parent.Invoke((MethodInvoker)delegate
                    {
                        SlideActionBarSize(control);
                    });
                }
            }catch{ }
        }

        /// <summary>
        /// ResetTimer
        /// </summary>
        private void ResetTimer()
        {
            // Stops all three timers; a slide in progress freezes at its current position until
            // the next show or hide restarts it.
            m_timerHover.Stop();
            m_timerSlide.Stop();
            m_timerLeave.Stop();
        }

        /// <summary>
        /// Tick Event
        /// </summary>
        private void TimerSlide_Tick(object sender, EventArgs e)
        {
            // SlideMode is read on every tick.
            switch (this.MenuInfo.SlideMode)
            {
                case MenuInfo.eSlide.Location:
                    SlideActionBarLocation(ActionBar);
                    break;
                case MenuInfo.eSlide.Size:
                    SlideActionBarSize(ActionBar);
                    break;
            }
        }
        private void TimerHover_Tick(object sender, EventArgs e)
        {
            // Stopped first, so a hover opens the menu only once.
            m_timerHover.Stop();

            if (this.MenuInfo.Context == true)
            {
                ShowContext(ButtonMenu);
            }
            if (ActionBar == null) return;

            if (m_show == false)
            {
                //Show action bar
                ShowActionBar(ActionBar);
                // Marked automatic only when hover actually opened the bar, so a bar opened by a
                // click is not closed by the leave timer.
                m_automatic = true;
            }
        }
        private void TimerLeave_Tick(object sender, EventArgs e)
        {
            if (ActionBar == null)
            {
                return;
            }
            // The leave timer stops itself when the bar was not opened by hover.
            if (m_automatic == false)
            {
                m_timerLeave.Stop();
                return;
            }
            // While the cursor is still over the bar or the button, the timer keeps ticking every
            // 800 ms and checks again.
            if (IsMouseLeave(ActionBar) == false)
            {
                return;
            }
            
            m_timerLeave.Stop();

            if (m_show == true)
            {
                //Hide Action Bar
                HideActionBar(ActionBar);
                m_automatic = false;
            }
        }

        #region Button List Right
        /// <summary>
        /// Initialize ButtonListRight
        /// </summary>
        public void InitializeButtonListRight()
        {
            // SetToolTip must be called first, because each button's tooltip is set here; each
            // call subscribes the handlers again.
            foreach (MetroFormButton _button in ButtonListRight)
            {
                String _text = string.Empty;
                Image _image = null;

                if (_button.Tag is Control == true)
                {
                    Control _control = _button.Tag as Control;
                    _control.TextChanged += new EventHandler(ControlRif_TextChanged);
                    _control.EnabledChanged += new EventHandler(ControlRif_EnabledChanged);
                    _control.VisibleChanged += new EventHandler(ControlRif_VisibleChanged);

                    _text = _control.Text;
                    _image = _control.BackgroundImage;
                }
                // A Tag of neither type leaves the button with an empty tooltip and no image.
                if (_button.Tag is ToolStripItem == true)
                {
                    ToolStripItem _toolStripItem = _button.Tag as ToolStripItem;
                    _toolStripItem.TextChanged += new EventHandler(ControlRif_TextChanged);
                    _toolStripItem.EnabledChanged += new EventHandler(ControlRif_EnabledChanged);
                    _toolStripItem.VisibleChanged += new EventHandler(ControlRif_VisibleChanged);

                    _text = _toolStripItem.Text;
                    _image = _toolStripItem.Image;
                }
                //ToolTip
                m_toolTip.SetToolTip(_button, _text);
                //Button Image
                _button.Image = _image;
                //Event Button Click
                _button.Click += new EventHandler(Item_Click);
            }
        }
        private void Item_Click(object sender, EventArgs e)
        {
            // Button tags are passed to Parent.OnInvokeOnClick, and ToolStripItem tags are clicked
            // through PerformClick.
            Control _control = sender as Control;

            if (_control.Tag is Button == true)
            {
                Button _button = _control.Tag as Button;
                Parent.OnInvokeOnClick(_button, EventArgs.Empty);
            }
            if (_control.Tag is ToolStripItem == true)
            {
                ToolStripItem _ToolStripItem = _control.Tag as ToolStripItem;
                _ToolStripItem.PerformClick();
            }

        }
        /// <summary>
        /// This handler and the two below keep the linked title button's tooltip, Enabled and
        /// Visible in step with its source.
        /// </summary>
        private void ControlRif_TextChanged(object sender, EventArgs e)
        {
            if (sender is Control == true)
            {
                Control _control = sender as Control;
                Control _item = GetItem(_control);
                m_toolTip.SetToolTip(_item, _control.Text);
            }
            if (sender is ToolStripItem == true)
            {
                ToolStripItem _itemControl = sender as ToolStripItem;
                Control _item = GetItem(_itemControl);
                m_toolTip.SetToolTip(_item, _itemControl.Text);
            }
        }
        private void ControlRif_EnabledChanged(object sender, EventArgs e)
        {
            if (sender is Control == true)
            {
                Control _control = sender as Control;
                Control _item = GetItem(_control);
                _item.Enabled = _control.Enabled;
            }
            if (sender is ToolStripItem == true)
            {
                ToolStripItem _itemControl = sender as ToolStripItem;
                Control _item = GetItem(_itemControl);
                _item.Enabled = _itemControl.Enabled;
            }
        }
        private void ControlRif_VisibleChanged(object sender, EventArgs e)
        {
            if (sender is Control == true)
            {
                Control _control = sender as Control;
                Control _item = GetItem(_control);
                _item.Visible = _control.Visible;
            }
            if (sender is ToolStripItem == true)
            {
                ToolStripItem _itemControl = sender as ToolStripItem;
                Control _item = GetItem(_itemControl);
                // Available is used rather than Visible, because a ToolStripItem's Visible reads
                // false whenever its owner is hidden, while Available is the item's own setting.
                _item.Visible = _itemControl.Available;
            }
        }
        /// <summary>
        /// Returns the first button whose Tag is the same object reference, or null when none
        /// matches.
        /// </summary>
        private Control GetItem(Object control)
        {
            foreach (MetroFormButton _button in ButtonListRight)
            {
                if (_button.Tag == control)
                {
                    return _button;
                }
            }
            return null;
        }
        #endregion

        #region ToolTip
        public void SetToolTip(MetroToolTip toolTip)
        {
            // Stored for InitializeButtonListRight and the text-change handler.
            m_toolTip = toolTip;
        }
        #endregion
    }
}
