/*
 * Bus command that loads one personal Li entity by its id into ReturnData.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class GetUserLiByIdCommand : Command
    {
        /// <summary>
        /// 个人理由的id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Its type is TemplateUserLies.Li, not the template Li returned by GetLiesByUriCommand.
        /// </summary>
        public Contract.Entities.TemplateUserLies.Li ReturnData { get; set; }
    }
}
