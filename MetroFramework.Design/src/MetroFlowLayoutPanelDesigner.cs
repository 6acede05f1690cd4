/*
 * Windows Forms designer that lets its control accept child controls at design time.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MetroFramework.Design.Controls
{
    internal class MetroFlowLayoutPanelDesigner : ParentControlDesigner
    {
        public MetroFlowLayoutPanelDesigner() : base() { }
    }
}
