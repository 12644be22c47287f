/*
 * Bus command mapping info ids to integer sort numbers; dictionary keys keep each id unique.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Infos
{
    using System.Collections.Generic;
    using NY.Common.Bus;

    public class UpdateInfosSortNoCommand : Command
    {
        public Dictionary<string, int> IdAndSorts { get; set; }
    }
}
