namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 构建编写中命令
    /// </summary>
    public class BuildTestCommand : NY.Common.Bus.Command
    {
    }
}
