/*
 * A tab control whose tab strip is never shown: the settings dialog draws its own page buttons and
 * switches pages through SelectedTab. The strip is shrunk to nothing and the pages get the whole
 * client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AV
{
    public class TablessControl : TabControl
    {
        public TablessControl()
        {
            Appearance = TabAppearance.FlatButtons;
            ItemSize = new Size(0, 1);
            SizeMode = TabSizeMode.Fixed;
        }

        public override Rectangle DisplayRectangle
        {
            get { return ClientRectangle; }
        }
    }
}
