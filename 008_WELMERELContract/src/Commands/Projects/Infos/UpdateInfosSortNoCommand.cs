/*
 * Bus command with a database path and an id-to-sort-number map, one entry per id.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using System.Collections.Generic;
    using NY.Common.Bus;

    public class UpdateInfosSortNoCommand : Command
    {
        public string DbPath { get; set; }
        public Dictionary<string, int> IdAndSorts { get; set; }
    }
}
