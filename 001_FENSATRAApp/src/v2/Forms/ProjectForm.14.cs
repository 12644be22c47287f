using NY.Common.Bus;
using WELMEREL.AppContract.Events.ProjectManager;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm :
           System.Windows.Forms.Form,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.OpenProjectCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CloseProjectCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.GetCurrentOpenProjectFilePathCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.TurnToInfoNodeCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.InfoEnsureVisibleCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ReloadProjectListCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowCurrentNodePropertyEditCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.GetProjectInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowProjectAllSettingFormCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowProjectSettingFormCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowCreateProjectFormCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.RefreshAllTableCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowProjectManagerCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.AddTableCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CreateRelationCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CurrentProjectBatchPlanCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BuildBydForSelectedNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BuildOrinigalRecordForSelectedNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CollectionAllCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CollectionSelectedNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.UpdateCapationForCurrentXiangNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.PrintCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ExportCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BackupCurrentProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BackupProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.SearchCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ReplaceCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CopyCurrentProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.DeleteProjectFileCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.AddProjectFileCommand>,

           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ClearDeletedInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ClearDeletedSubInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.RecoverDeletedInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.RecoverDeletedSubInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.GetDeletedInfosAndSubInfosCommand>,

           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CheckTableAmountExceedCommand>,

           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.UploadToGcYunForCurrentProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.UploadToGcYunForProjectsCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.DownloadGcYunRecordCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.OpenGcYunCommand>,

           IEventHandler<OpenProjectEvent>,
           IEventHandler<CloseProjectEvent>,
           IEventHandler<WELMEREL.AppContract.Events.MainManager.LeftTabChangeEvent>  //监听左边的选项页签的改变事件
    {
    }
}
