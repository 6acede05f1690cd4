/*
 * A TableLayoutPanel subclass that adds no members or behaviour.
 */
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroTableLayoutPanel : TableLayoutPanel
    {
    }
}
