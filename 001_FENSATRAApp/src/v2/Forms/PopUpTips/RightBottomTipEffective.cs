/*
 * Enumerates the right-bottom tip effect choices: Style1, Style2 and None.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.PopUpTips
{
    public enum RightBottomTipEffective
    {
        Style1,
        Style2,
        None
    }
}
