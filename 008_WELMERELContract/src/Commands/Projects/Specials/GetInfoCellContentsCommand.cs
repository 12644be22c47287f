/*
 * Bus command taking a database path, with a dictionary of byte arrays keyed by unique strings,
 * null until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Specials
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class GetInfoCellContentsCommand : Command
    {
        public string DbPath { get; set; }
        public Dictionary<string, byte[]> ReturnContents { get; set; }
    }
}
