/*
 * Bus command with no inputs and an Example ReturnList, null until assigned.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class QueryExamplesCommand : Command
    {
        public List<Example> ReturnList { get; set; }
    }
}
