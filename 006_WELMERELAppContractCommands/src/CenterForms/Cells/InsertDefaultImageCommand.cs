/*
 * Request to insert a built-in image; every ImageType name resolves to one of three values, 0 to
 * 2.
 */
namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 插入默认图片命令
    /// </summary>
    public class InsertDefaultImageCommand : NY.Common.Bus.Command
    {
        public ImageType Image { get; set; }

        public enum ImageType
        {
            /// <summary>
            /// Value 0, so an Image that is never set means this one.
            /// </summary>
            Sjx,
            Yx,
            Fx,
            // 菜单（△○□）和中间区域处理者对这三个图形的别名
            Sign1 = Sjx,
            Sign2 = Yx,
            Sign3 = Fx,
            箭头 = Sjx,
            一箭射日 = Yx,
            铁道部公章 = Fx
        }
    }
}
