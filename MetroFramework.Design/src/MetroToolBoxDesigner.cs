/*
 * Keeps Font out of the control's design-time property list in the Windows Forms designer.
 */
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.Design;

namespace MetroFramework.Design.Controls
{
    public class MetroToolBoxDesigner : ControlDesigner
    {
        protected override void PreFilterProperties(IDictionary properties)
        {
            // Font is removed before the base designer filters the remaining properties.
            properties.Remove("Font");
            base.PreFilterProperties(properties);
        }
    }
}
