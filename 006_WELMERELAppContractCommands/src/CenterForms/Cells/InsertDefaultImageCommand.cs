namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 插入默认图片命令
    /// </summary>
    public class InsertDefaultImageCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Which built-in picture to insert.
        /// </summary>
        public ImageType Image { get; set; }

        public enum ImageType
        {
            Sjx,
            Yx,
            Fx,
            Sign1,
            Sign2,
            Sign3,
            箭头,
            一箭射日,
            铁道部公章
        }
    }
}
