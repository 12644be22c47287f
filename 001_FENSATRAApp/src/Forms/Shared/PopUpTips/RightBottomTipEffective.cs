/*
 * Lists the style choices for a bottom-right pop-up tip: two named styles and None.
 */
namespace FENSATRA.App.Forms.Shared.PopUpTips
{
    public enum RightBottomTipEffective
    {
        Style1,
        Style2,
        None
    }
}
