namespace WELMEREL.AppContract.Commands.MainManager
{
    /// <summary>
    /// 为表格新增或更新子表内容；成功时 ReturnStatus 为 true
    /// </summary>
    public class AddOrUpdateSubInfoCommand : NY.Common.Bus.Command
    {
        public string InfoId { get; set; }

        public Contract.Entities.Projects.SubInfoType SubInfoType { get; set; }

        public byte[] Content { get; set; }

        /// <summary>
        /// 是否切换到该子表页
        /// </summary>
        public bool ChangePage { get; set; }

        /// <summary>
        /// False by default, so a command that was never handled reads as a failure.
        /// </summary>
        public bool ReturnStatus { get; set; }
    }
}
