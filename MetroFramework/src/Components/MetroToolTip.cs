/*
 * A tooltip that only carries a MetroStyleManager reference, kept out of the property grid and out
 * of designer-generated code; nothing here reads it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MetroFramework.Components
{
    public class MetroToolTip : ToolTip
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetroStyleManager StyleManager
        {
            get { return metroStyleManager; }
            set { metroStyleManager = value; }
        }
        private MetroStyleManager metroStyleManager;
    }
}
