/*
 * Bus command carrying a database path, a sub-info Id, a bool DeleteStatus and an optional
 * DeleteDateTime.
 */
namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    using System;
    using NY.Common.Bus;

    public class UpdateSubInfoDeleteStatusCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public bool DeleteStatus { get; set; }
        public DateTime? DeleteDateTime { get; set; }
    }
}
