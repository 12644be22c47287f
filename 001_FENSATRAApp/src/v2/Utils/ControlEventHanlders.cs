using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 控件通用事件处理
    /// </summary>
    public static class ControlEventHanlders
    {
        /// <summary>
        /// System 风格的工具栏不画底部边线
        /// </summary>
        public static void ToolStrip_Paint(object sender, PaintEventArgs e)
        {
            var toolStrip = (ToolStrip)sender;
            if (toolStrip.RenderMode == ToolStripRenderMode.System)
            {
                // Clipping the bottom 2 pixels hides the line the System renderer draws there. A
                // 25-high strip paints only rows 0–22.
                e.Graphics.SetClip(new Rectangle(0, 0, toolStrip.Width, toolStrip.Height - 2));
            }
        }
    }
}
