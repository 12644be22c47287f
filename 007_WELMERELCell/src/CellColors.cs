/*
 * Defines shared System.Drawing colors for cell backgrounds and tags as static readonly fields, so
 * callers read one fixed value for each role instead of building colors themselves.
 */
namespace WELMEREL.Cell
{
    /// <summary>
    /// 单元格颜色定义。
    /// </summary>
    public class CellColors
    {
        // ---- 单元格背景色：默认值（白色）。
        public static readonly System.Drawing.Color DefaultBackgroundColor = System.Drawing.Color.White;

        // ---- 单元格背景色。
        public static readonly System.Drawing.Color MultiplePingdingCellBackgroundColor = System.Drawing.Color.FromArgb(103, 203, 51);  // Green
        /// <summary>
        /// FromArgb with three arguments sets alpha to 255, so every color here is fully opaque;
        /// the trailing hex notes give the same red, green and blue values.
        /// </summary>
        public static readonly System.Drawing.Color SinglePingDingBackgroundColor = System.Drawing.Color.FromArgb(204, 255, 255);  // #ccffff
        public static readonly System.Drawing.Color JianCapacityBackgroundColor = System.Drawing.Color.FromArgb(165, 203, 247);  // #a5cbf7
        /// <summary>
        /// The five fields from JianProjectBackgroundColor to FormulaLinkBackgroundColor share one
        /// value, so cells of these kinds cannot be told apart by color alone.
        /// </summary>
        public static readonly System.Drawing.Color JianProjectBackgroundColor = System.Drawing.Color.FromArgb(254, 245, 241);  //Peachpuff #fef5f1
        public static readonly System.Drawing.Color SpecialBackgroundColor = System.Drawing.Color.FromArgb(254, 245, 241);  //Peachpuff #fef5f1
        public static readonly System.Drawing.Color CellLinkBackgroundColor = System.Drawing.Color.FromArgb(254, 245, 241);  //Peachpuff #fef5f1
        public static readonly System.Drawing.Color AreaLinkBackgroundColor = System.Drawing.Color.FromArgb(254, 245, 241);  //Peachpuff #fef5f1
        public static readonly System.Drawing.Color FormulaLinkBackgroundColor = System.Drawing.Color.FromArgb(254, 245, 241);  //Peachpuff #fef5f1
        public static readonly System.Drawing.Color PingDingBackgroundColor = System.Drawing.Color.FromArgb(255, 200, 150);  //Peach-orange #ffc896
        /// <summary>
        /// OtherDefaultBackgroundColor and TagColor repeat the value of
        /// JianCapacityBackgroundColor.
        /// </summary>
        public static readonly System.Drawing.Color OtherDefaultBackgroundColor = System.Drawing.Color.FromArgb(165, 203, 247);  // #a5cbf7
        public static readonly System.Drawing.Color TagColor = System.Drawing.Color.FromArgb(165, 203, 247);  // #a5cbf7
    }
}
