namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 当前工程批量计划
    /// </summary>
    public class CurrentProjectBatchPlanCommand : NY.Common.Bus.Command
    {
    }
}
