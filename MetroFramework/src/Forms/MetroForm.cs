using System;
using System.ComponentModel;
using System.Windows.Forms;
using MetroFramework.Components;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetroStyleManager StyleManager
        {
            get { return metroStyleManager; }
            set { metroStyleManager = value; }
        }
        private MetroStyleManager metroStyleManager;

        /// <summary>
        /// Raises the Click of a control of this form, as a click on it would (MenuManager passes
        /// the clicks of its right-hand buttons on through this).
        /// </summary>
        public void OnInvokeOnClick(Control control, EventArgs e)
        {
            InvokeOnClick(control, e);
        }
    }
}
