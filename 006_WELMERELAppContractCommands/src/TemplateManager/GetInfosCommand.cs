/*
 * Bus command with no input; ReturnData holds the list of template infos.
 */
using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class GetInfosCommand : Command
    {
        public List<Contract.Entities.Templates.Info> ReturnData { get; set; }
    }
}
