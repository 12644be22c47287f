namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 是否编辑者
    /// </summary>
    public class CheckIsEditorCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The handler sets this to true when the current user is an editor.
        /// </summary>
        public bool ReturnStatus { get; set; }
    }
}
