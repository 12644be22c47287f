namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 是否可以上传理由
    /// </summary>
    public class CheckCanUploadLiCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The handler sets this to true when the user may upload reasons.
        /// </summary>
        public bool ReturnStatus { get; set; }
    }
}
