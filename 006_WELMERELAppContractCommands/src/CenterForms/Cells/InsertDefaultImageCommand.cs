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
            Fx
        }
    }
}
