namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 打印页面设置命令
    /// </summary>
    public class PrintPageSetupCommand : NY.Common.Bus.Command
    {
    }
}
